// Stand-in for SQL Server Compact's SQL dialect on SQLite: the callers' SQL stays as written, and a command's
// text is translated here only where a SQL Server Compact construct that they use does not run on SQLite:
//  - the "dbo" schema prefix ([dbo].[Table]) is dropped: SQLite has one schema per file;
//  - INFORMATION_SCHEMA.TABLES, .COLUMNS and .INDEXES become queries on sqlite_master and the table_info,
//    index_list and index_info pragmas, with the SQL Server Compact column names (UNIQUE_ and PRIMARY_KEY
//    as 'true'/'false', IS_NULLABLE as 'YES'/'NO');
//  - @@IDENTITY and @@ROWCOUNT become last_insert_rowid() and changes();
//  - "IF [NOT] EXISTS (query) DELETE/UPDATE ..." becomes the DELETE/UPDATE with "[NOT] EXISTS (query)" added
//    to its WHERE clause;
//  - "SELECT TOP n ..." becomes "SELECT ... LIMIT n";
//  - "ALTER TABLE t ALTER COLUMN c type" has no SQLite text: SqlCeCommand builds the table anew with the
//    column's new type.
// Types such as [ntext], nvarchar(n) or decimal(p, s), and casts to them, run on SQLite as they are.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly Regex DboSchema = new Regex(@"(\[dbo\]|\bdbo)\.", Options);
        private static readonly Regex SchemaView = new Regex(@"\bINFORMATION_SCHEMA\.(\w+)", Options);
        private static readonly Regex GlobalVariable = new Regex(@"@@(IDENTITY|ROWCOUNT)\b", Options);
        private static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+\[?(\w+)\]?\s+ALTER\s+COLUMN\s+\[?(\w+)\]?\s+(\w+(?:\s*\([^)]*\))?)[^;]*;?\s*$", Options);
        private static readonly Regex IfExists = new Regex(@"^\s*IF\s+(NOT\s+)?EXISTS\s*\(", Options);
        private static readonly Regex DeleteOrUpdate = new Regex(@"^\s*(DELETE|UPDATE)\b", Options);
        private static readonly Regex Where = new Regex(@"\bWHERE\b", Options);
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s", Options);

        private static readonly Dictionary<string, string> SchemaViews = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {
                "TABLES",
                "(select name as TABLE_NAME, 'TABLE' as TABLE_TYPE from sqlite_master where type = 'table' and name not like 'sqlite%')"
            },
            {
                "COLUMNS",
                "(select m.name as TABLE_NAME, c.name as COLUMN_NAME, c.cid + 1 as ORDINAL_POSITION, c.dflt_value as COLUMN_DEFAULT," +
                " case when c.\"notnull\" then 'NO' else 'YES' end as IS_NULLABLE," +
                " lower(trim(case when instr(c.type, '(') > 0 then substr(c.type, 1, instr(c.type, '(') - 1) else c.type end, ' []')) as DATA_TYPE," +
                " case when instr(c.type, '(') > 0 then cast(substr(c.type, instr(c.type, '(') + 1) as integer) end as CHARACTER_MAXIMUM_LENGTH" +
                " from sqlite_master m, pragma_table_info(m.name) c where m.type = 'table')"
            },
            {
                "INDEXES",
                "(select m.name as TABLE_NAME, i.name as INDEX_NAME, case when i.\"unique\" then 'true' else 'false' end as UNIQUE_," +
                " case when i.origin = 'pk' then 'true' else 'false' end as PRIMARY_KEY, k.name as COLUMN_NAME, k.seqno + 1 as ORDINAL_POSITION" +
                " from sqlite_master m, pragma_index_list(m.name) i, pragma_index_info(i.name) k where m.type = 'table')"
            },
        };

        /// <summary>
        /// The table, column and new type of an "ALTER TABLE t ALTER COLUMN c type" command.
        /// </summary>
        public static (string Table, string Column, string Type) ParseAlterColumn(string sql)
        {
            var match = AlterColumn.Match(DboSchema.Replace(sql, String.Empty));
            return (match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value);
        }

        /// <summary>
        /// The SQLite text of a SQL Server Compact command, or null for an "ALTER TABLE t ALTER COLUMN" command,
        /// which SqlCeCommand runs as a rebuild of the table.
        /// </summary>
        public static string Translate(string sql)
        {
            if (String.IsNullOrWhiteSpace(sql))
                throw new InvalidOperationException("The command text is not set.");
            if (AlterColumn.IsMatch(DboSchema.Replace(sql, String.Empty)))
                return null;

            sql = DboSchema.Replace(sql, String.Empty);
            sql = SchemaView.Replace(sql, m => SchemaViews.TryGetValue(m.Groups[1].Value, out var view) ? view : m.Value);
            sql = GlobalVariable.Replace(sql, m => String.Equals(m.Groups[1].Value, "IDENTITY", StringComparison.OrdinalIgnoreCase) ? "last_insert_rowid()" : "changes()");
            sql = TranslateIfExists(sql);

            var top = Top.Match(sql);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + (top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value);

            return sql;
        }

        private static string TranslateIfExists(string sql)
        {
            var match = IfExists.Match(sql);
            if (!match.Success)
                return sql;

            // The condition's query runs from its opening parenthesis to the one that closes it.
            int open = match.Index + match.Length - 1, depth = 0, close = open;
            for (; close < sql.Length; close++)
            {
                if (sql[close] == '(')
                    depth++;
                else if (sql[close] == ')' && --depth == 0)
                    break;
            }
            if (close >= sql.Length)
                return sql;

            var condition = match.Groups[1].Value.ToUpperInvariant() + "EXISTS " + sql.Substring(open, close - open + 1);
            var statement = sql.Substring(close + 1).Trim().TrimEnd(';');
            if (!DeleteOrUpdate.IsMatch(statement))
                return sql;

            var where = Where.Match(statement);
            if (!where.Success)
                return statement + " WHERE " + condition;
            return statement.Substring(0, where.Index) + "WHERE (" + statement.Substring(where.Index + where.Length) + ") AND " + condition;
        }
    }
}
