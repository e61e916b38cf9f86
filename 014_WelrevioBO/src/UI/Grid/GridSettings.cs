using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.UI.Grid
{
    /// <summary>
    /// Paging, sorting and search settings of a grid request. PageIndex starts at 1; a PageSize of 0
    /// returns every record. Where holds the search rules, applied when IsSearch is set.
    /// </summary>
    [DataContract]
    public class GridSettings
    {
        [DataMember]
        public int PageIndex { get; set; }

        [DataMember]
        public int PageSize { get; set; }

        [DataMember]
        public string SortColumn { get; set; }

        [DataMember]
        public string SortOrder { get; set; }

        [DataMember]
        public bool IsSearch { get; set; }

        /// <summary>
        /// Number of records kept at most before paging; 0 keeps all.
        /// </summary>
        [DataMember]
        public int MaxNumberRecords { get; set; }

        [DataMember]
        public Filter Where { get; set; }

        /// <summary>
        /// Adds a rule to the search and turns the search on.
        /// </summary>
        public void AppendRule(string data, string field, string op, string groupOp)
        {
            if (Where == null)
            {
                Where = new Filter { groupOp = groupOp, rules = new Rule[0] };
            }
            List<Rule> rules = new List<Rule>(Where.rules ?? new Rule[0]);
            rules.Add(new Rule { field = field, op = op, data = data });
            Where.rules = rules.ToArray();
            IsSearch = true;
        }

        public static GridSettings CreateSearchByFieldValue(string field, string value, string groupOp = "and")
        {
            GridSettings settings = new GridSettings();
            settings.AppendRule(value, field, "eq", groupOp);
            return settings;
        }
    }

    [DataContract]
    public class Filter
    {
        /// <summary>
        /// "and" or "or".
        /// </summary>
        [DataMember]
        public string groupOp { get; set; }

        [DataMember]
        public Rule[] rules { get; set; }
    }

    [DataContract]
    public class Rule
    {
        [DataMember]
        public string field { get; set; }

        /// <summary>
        /// eq, ne, lt, le, gt, ge, bw, ew or cn.
        /// </summary>
        [DataMember]
        public string op { get; set; }

        [DataMember]
        public string data { get; set; }
    }
}
