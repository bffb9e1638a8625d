// Stand-in for SQL Server Compact's SqlCeCommand: each execution runs the command text, passed through
// SqlCeDialect (the few SQL Server Compact constructs that SQLite lacks), as a SQLite command on the
// connection, binding the parameters by name. SQLite errors reach the caller as SqlCeException.
using System.Collections.Generic;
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
                return this.AlterColumn();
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

        /// <summary>
        /// "ALTER TABLE t ALTER COLUMN c type ..." on SQLite, which can't change a column: the table is built anew
        /// with the column's new type, its rows and indexes copied over.
        /// </summary>
        private int AlterColumn()
        {
            var alter = SqlCeDialect.ParseAlterColumn(this.CommandText);
            var columns = new List<string>();
            var keys = new List<string>();
            using (var info = this.CreateSqliteCommand("select name, type, \"notnull\", dflt_value, pk from pragma_table_info(@table) order by cid"))
            {
                info.Parameters.AddWithValue("@table", alter.Table);
                using (var reader = Run(info.ExecuteReader))
                    while (reader.Read())
                    {
                        var name = reader.GetString(0);
                        var type = String.Equals(name, alter.Column, StringComparison.OrdinalIgnoreCase) ? alter.Type : reader.GetString(1);
                        columns.Add("[" + name + "] " + type + (reader.GetInt64(2) != 0 ? " NOT NULL" : "") + (reader.IsDBNull(3) ? "" : " DEFAULT " + reader.GetString(3)));
                        if (reader.GetInt64(4) > 0)
                            keys.Add("[" + name + "]");
                    }
            }
            if (columns.Count == 0)
                throw new SqlCeException("The table " + alter.Table + " does not exist.", null);

            var indexes = new List<string>();
            using (var list = this.CreateSqliteCommand("select sql from sqlite_master where type = 'index' and tbl_name = @table and sql is not null"))
            {
                list.Parameters.AddWithValue("@table", alter.Table);
                using (var reader = Run(list.ExecuteReader))
                    while (reader.Read())
                        indexes.Add(reader.GetString(0));
            }

            var rebuild = new List<string>
            {
                "create table [" + alter.Table + "_altered] (" + String.Join(", ", columns) + (keys.Count > 0 ? ", primary key (" + String.Join(", ", keys) + ")" : "") + ")",
                "insert into [" + alter.Table + "_altered] select * from [" + alter.Table + "]",
                "drop table [" + alter.Table + "]",
                "alter table [" + alter.Table + "_altered] rename to [" + alter.Table + "]",
            };
            rebuild.AddRange(indexes);
            foreach (var statement in rebuild)
                using (var command = this.CreateSqliteCommand(statement))
                    Run(command.ExecuteNonQuery);
            return 0;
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
