/*
 * Holds one grid column's settings: its name, a type code, a hidden flag and its display order.
 */
namespace Welrevio.Apps.Core.Mvc
{
    public class GridColumnOption
    {
        public virtual string ColumnName { get; set; }
        public virtual int TypeColumn { get; set; }
        public virtual bool Hidden { get; set; }
        public virtual int Order { get; set; }
    }
}
