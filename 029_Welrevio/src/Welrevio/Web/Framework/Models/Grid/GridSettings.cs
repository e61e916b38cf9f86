/*
 * The grid paging, sorting and search settings as posted by the jqGrid client; controllers map
 * them to Welrevio.BO.UI.Grid.GridSettings.
 */
namespace Welrevio.Web.Framework.Models.Grid {
    public class GridSettings {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SortColumn { get; set; }
        public string SortOrder { get; set; }
        public bool IsSearch { get; set; }
        public Filter Where { get; set; }
    }

    public class Filter {
        public string groupOp { get; set; }
        public Rule[] rules { get; set; }
    }

    public class Rule {
        public string field { get; set; }
        public string op { get; set; }
        public string data { get; set; }
    }
}
