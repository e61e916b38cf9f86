/*
 * Answers whether a table, or a column of a table, exists in an Access database by opening a new
 * OLE DB connection for each call and reading its schema rowsets.
 */
using System.Data;
using System.Data.OleDb;

namespace Welrevio.DAL
{
    /// <summary>Schema checks on the project's Access databases.</summary>
    public class BaseDAL
    {
        public static bool TablesExist(string table, string connectionString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                // The restrictions are catalog, schema, table name and table type: the nulls leave
                // the first two open, and "TABLE" leaves out views and system tables.
                DataTable tables = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, table, "TABLE" });
                return tables != null && tables.Rows.Count > 0;
            }
        }

        public static bool ColumnExist(string table, string column, string connectionString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                // A missing table or column gives zero rows, and so false.
                DataTable columns = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, table, column });
                return columns != null && columns.Rows.Count > 0;
            }
        }
    }
}
