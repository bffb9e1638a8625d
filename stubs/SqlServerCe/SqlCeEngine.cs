// Stand-in for SQL Server Compact's SqlCeEngine: CreateDatabase makes a new, empty SQLite database file at the
// connection string's Data Source. A password in the connection string is kept in the string but not applied
// (the plain SQLite build has no encryption).
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Fails, as SQL Server Compact does, when a file already stands at the path.
        /// </summary>
        public void CreateDatabase()
        {
            var path = SqlCeConnection.GetFilePath(this.connectionString);
            if (IO.File.Exists(path))
                throw new SqlCeException("The database file already exists: " + path);

            var builder = new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false };
            try
            {
                using (var connection = new SqliteConnection(builder.ToString()))
                    connection.Open();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }
    }
}
