/*
 * One node of the jsTree widget's JSON data: its title and icon, its id attribute, its open or
 * closed state and its children.
 */
using System.Collections.Generic;

namespace Welrevio.Web.Framework.Models {
    public class jsTree {
        public jsTreeData data { get; set; }
        public jsTreeAttr attr { get; set; }
        public string state { get; set; }
        public IEnumerable<jsTree> children { get; set; }

        public class jsTreeData {
            public string title { get; set; }
            public string icon { get; set; }
        }

        public class jsTreeAttr {
            public string id { get; set; }
        }
    }
}
