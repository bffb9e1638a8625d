// Stand-in for SQL Server Compact's SqlCeConnection: a DbConnection (so Dapper and IDbConnection callers work)
// that opens the SQLite file named by the connection string's "Data Source" (or "DataSource"). The other
// SQL Server Compact keywords (Password, Connection Lifetime, Max Buffer Size, Max Database Size...) stay in
// the connection string and are ignored: the plain SQLite build has no encryption, so a password is not applied.
// As in SQL Server Compact, opening a file that does not exist fails; SqlCeEngine.CreateDatabase creates it.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString;
        private SqliteConnection connection;
        private SqliteTransaction transaction;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return this.connectionString; }
            set { this.connectionString = value; }
        }

        public override string Database
        {
            get { return this.DataSource; }
        }

        public override string DataSource
        {
            get { return GetFilePath(this.connectionString); }
        }

        public override string ServerVersion
        {
            get { return this.Sqlite.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return this.connection == null ? ConnectionState.Closed : this.connection.State; }
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (this.connection == null || this.connection.State != ConnectionState.Open)
                    throw new InvalidOperationException("The connection is not open.");
                return this.connection;
            }
        }

        /// <summary>
        /// The transaction begun on this connection while it is not yet committed or rolled back.
        /// </summary>
        internal SqliteTransaction PendingTransaction
        {
            get { return this.transaction != null && this.transaction.Connection != null ? this.transaction : null; }
        }

        /// <summary>
        /// The file path of the connection string's data source, with Windows separators turned to this system's.
        /// </summary>
        internal static string GetFilePath(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? String.Empty };
            object value;
            if (!builder.TryGetValue("Data Source", out value) && !builder.TryGetValue("DataSource", out value))
                throw new ArgumentException("The connection string names no Data Source.");
            return Convert.ToString(value).Trim().Replace('\\', IO.Path.DirectorySeparatorChar);
        }

        public override void Open()
        {
            if (this.State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");

            var path = this.DataSource;
            if (!IO.File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Path = " + path);

            var builder = new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWrite, Pooling = false };
            var sqlite = new SqliteConnection(builder.ToString());
            try
            {
                sqlite.Open();
            }
            catch (SqliteException ex)
            {
                sqlite.Dispose();
                throw new SqlCeException(ex.Message, ex);
            }
            this.connection = sqlite;
        }

        public override void Close()
        {
            if (this.connection == null)
                return;
            this.connection.Dispose();
            this.connection = null;
            this.transaction = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return this.CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            this.transaction = this.Sqlite.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.Serializable : isolationLevel);
            return this.transaction;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Close();
            base.Dispose(disposing);
        }
    }
}
