/*
 * Stand-in for the MvcJqGrid library (not served by the package registry here): its grid column
 * type, as far as the Event Summary model uses it (a list of columns).
 */
namespace MvcJqGrid
{
    public class Column
    {
        public Column(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }
    }
}
