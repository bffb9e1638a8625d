// Stand-in for SQL Server Compact's SqlCeCommand: each execution runs the command text, passed through
// SqlCeDialect (the few SQL Server Compact constructs that SQLite lacks), as a SQLite command on the
// connection, binding the parameters by name. SQLite errors reach the caller as SqlCeException.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection { get; set; }

        public new SqlCeParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        protected override DbConnection DbConnection
        {
            get { return this.Connection; }
            set { this.Connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return this.parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override int ExecuteNonQuery()
        {
            var text = SqlCeDialect.Translate(this.CommandText);
            if (text == null)
                return -1;
            using (var command = this.CreateSqliteCommand(text))
                return Run(command.ExecuteNonQuery);
        }

        public override object ExecuteScalar()
        {
            var text = SqlCeDialect.Translate(this.CommandText);
            if (text == null)
                return null;
            using (var command = this.CreateSqliteCommand(text))
                return Run(command.ExecuteScalar);
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return this.ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var command = this.CreateSqliteCommand(SqlCeDialect.Translate(this.CommandText) ?? String.Empty);
            try
            {
                return new SqlCeDataReader(Run(() => command.ExecuteReader(behavior)), command);
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return this.ExecuteReader(behavior);
        }

        private SqliteCommand CreateSqliteCommand(string text)
        {
            if (this.Connection == null)
                throw new InvalidOperationException("The command has no connection.");

            var command = this.Connection.Sqlite.CreateCommand();
            command.CommandText = text;
            command.CommandTimeout = this.CommandTimeout;
            // SQL Server Compact runs a command inside the connection's pending transaction even when the caller
            // does not hand it on; SQLite needs it named.
            command.Transaction = this.DbTransaction as SqliteTransaction ?? this.Connection.PendingTransaction;
            foreach (SqlCeParameter parameter in this.parameters)
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            return command;
        }

        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }
    }
}
