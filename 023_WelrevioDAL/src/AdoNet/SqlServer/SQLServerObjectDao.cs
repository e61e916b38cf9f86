/*
 * Holds a connection string passed at construction and exposes it read-only; an empty argument
 * keeps it empty, and null is stored.
 */
namespace Welrevio.DAL.AdoNet.SqlServer
{
	class SQLServerObjectDao
	{
		public SQLServerObjectDao()
			: this(string.Empty)
		{
		}

		private string _connectionString = string.Empty;
		public SQLServerObjectDao(string connectionString)
		{
			if (connectionString != string.Empty)
			{
				_connectionString = connectionString;
			}
		}

		public string ConnectionSring
		{
			get
			{
				return _connectionString;
			}
		}
	}
}
