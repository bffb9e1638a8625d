using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

// The tests reach the main-service session's callback and message store.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValbeZa.Tests")]

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// A row of the message store's UserMessage table.
    /// </summary>
    [Table(UserMessageTableHelper.UserMessageTableName)]
    internal sealed class MessagePersist
    {
        public long _id;
        public DateTime timestamp;
        public MessagePriority priority;
        public string name;
        public string html;
        public string url;
        public bool pending_readed;
        public bool pending_delete;
        public bool done;
        public bool up_to_date;
    }

    /// <summary>
    /// The message store's connection. System.Data.SQLite's native part doesn't load here (and encrypts only on
    /// Windows), so the store hands on to Microsoft.Data.Sqlite on the system's SQLite: the connection string's
    /// file, password and pooling are taken; the password encrypts only where SQLite is built with a cipher.
    /// </summary>
    internal sealed class SQLiteConnection : SqliteConnection
    {
        public SQLiteConnection(string connectionString)
            : base(Translate(connectionString))
        {
        }

        private static string Translate(string connectionString)
        {
            var given = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var builder = new SqliteConnectionStringBuilder { DataSource = (string)given["Data Source"] };
            if (given.TryGetValue("Password", out var password))
                builder.Password = (string)password;
            if (given.TryGetValue("Pooling", out var pooling))
                builder.Pooling = bool.Parse((string)pooling);
            return builder.ToString();
        }
    }

    /// <summary>
    /// A row reader of the message store over Microsoft.Data.Sqlite's.
    /// </summary>
    internal sealed class SQLiteDataReader
    {
        private readonly SqliteDataReader _reader;

        public SQLiteDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public long GetInt64(int i) { return _reader.GetInt64(i); }
        public int GetInt32(int i) { return _reader.GetInt32(i); }
        public bool GetBoolean(int i) { return _reader.GetBoolean(i); }
        public DateTime GetDateTime(int i) { return _reader.GetDateTime(i); }
        public object GetValue(int i) { return _reader.GetValue(i); }
    }

    /// <summary>
    /// Names of the message store's file, table and columns.
    /// </summary>
    internal static class UserMessageTableHelper
    {
        public const string MyMessages = "MyMessages";
        public const string UserMessageTableName = "UserMessage";
        public const string ColnameId = "_id";
        public const string ColnameTimestamp = "timestamp";
        public const string ColnamePriority = "priority";
        public const string ColnameName = "name";
        public const string ColnameHtml = "html";
        public const string ColnameUrl = "url";
        public const string ColnamePendingReaded = "pending_readed";
        public const string ColnamePendingDeleted = "pending_delete";
        public const string ColnameDone = "done";
    }

    /// <summary>
    /// The SQLite calls of the message store: each opens its connection when it is closed; the
    /// caller closes it. Tables map a class's public fields to columns; a field "_id" is the key.
    /// </summary>
    internal static class SQLiteConnectionExtensions
    {
        private static SQLiteConnection Opened(SQLiteConnection conn)
        {
            if (conn.State != System.Data.ConnectionState.Open)
                conn.Open();
            return conn;
        }

        private static string TableName(Type type)
        {
            return type.GetCustomAttribute<TableAttribute>()?.Name ?? type.Name;
        }

        private static string ColumnType(Type type)
        {
            if (type == typeof(string)) return "TEXT";
            if (type == typeof(DateTime)) return "DATETIME";
            if (type == typeof(bool)) return "BOOLEAN";
            return "INTEGER";
        }

        /// <summary>
        /// Creates the table of T; false when it was there already.
        /// </summary>
        public static bool CreateTableIfNotExists<T>(this SQLiteConnection conn)
        {
            var table = TableName(typeof(T));
            using (var command = new SqliteCommand("SELECT count(*) FROM sqlite_master WHERE type='table' AND name=@name", Opened(conn)))
            {
                command.Parameters.AddWithValue("@name", table);
                if (Convert.ToInt32(command.ExecuteScalar()) > 0)
                    return false;
            }

            var columns = typeof(T).GetFields().Select(f => f.Name + " " + ColumnType(f.FieldType) + (f.Name == UserMessageTableHelper.ColnameId ? " PRIMARY KEY" : f.FieldType == typeof(string) ? "" : " NOT NULL DEFAULT 0"));
            conn.ExecuteSingleNoneQuery("CREATE TABLE " + table + " (" + string.Join(", ", columns) + ")");
            return true;
        }

        /// <summary>
        /// Inserts the object's fields as a row of its table; a row whose key is there already is left
        /// as it is. Gives the number of rows inserted.
        /// </summary>
        public static int Insert<T>(this SQLiteConnection conn, T row)
        {
            var fields = typeof(T).GetFields();
            var sql = "INSERT OR IGNORE INTO " + TableName(typeof(T)) + " (" + string.Join(", ", fields.Select(f => f.Name)) + ") VALUES (" + string.Join(", ", fields.Select(f => "@" + f.Name)) + ")";
            using (var command = new SqliteCommand(sql, Opened(conn)))
            {
                foreach (var field in fields)
                    command.Parameters.AddWithValue("@" + field.Name, field.FieldType.IsEnum ? Convert.ToInt32(field.GetValue(row)) : field.GetValue(row) ?? DBNull.Value);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a statement; the properties of parameters are its @-parameters.
        /// </summary>
        public static int ExecuteSingleNoneQuery(this SQLiteConnection conn, string sql, object parameters = null)
        {
            using (var command = new SqliteCommand(sql, Opened(conn)))
            {
                if (parameters != null)
                {
                    foreach (var property in parameters.GetType().GetProperties())
                        command.Parameters.AddWithValue("@" + property.Name, property.GetValue(parameters) ?? DBNull.Value);
                }
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the query's rows while onRow gives true.
        /// </summary>
        public static void ExecuteDataReader(this SQLiteConnection conn, string sql, Func<SQLiteDataReader, bool> onRow)
        {
            using (var command = new SqliteCommand(sql, Opened(conn)))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read() && onRow(new SQLiteDataReader(reader)))
                {
                }
            }
        }

        public static T ExecuteScalar<T>(this SQLiteConnection conn, string sql)
        {
            using (var command = new SqliteCommand(sql, Opened(conn)))
                return (T)Convert.ChangeType(command.ExecuteScalar(), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A value written into the store's SQL as a literal: numbers and booleans as they are, dates
        /// (quoted) as SQLite keeps them.
        /// </summary>
        public static string EncodeParam(this ICore core, object value, bool quoted = false)
        {
            var text = value is DateTime dt
                ? dt.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            return quoted ? "'" + text.Replace("'", "''") + "'" : text;
        }
    }

    /// <summary>
    /// XML texts of the server's message bodies and payload actions.
    /// </summary>
    internal static class SerializationHelper
    {
        /// <summary>
        /// The object the XML text holds; null for an empty text or one of another type.
        /// </summary>
        public static T XmlDeserialize<T>(string xml) where T : class
        {
            if (string.IsNullOrEmpty(xml))
                return null;

            try
            {
                using (var reader = new StringReader(xml))
                    return new XmlSerializer(typeof(T)).Deserialize(reader) as T;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
