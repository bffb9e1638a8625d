using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using NLog;
using NLog.Targets;
using ValbeZa.Plugins;

namespace ValbeZa.Log
{
    /// <summary>
    /// NLog target keeping the info log in an SQLite database, one row per message.
    /// </summary>
    [Target("SQLiteDatabase")]
    public sealed class SqliteDatabaseTarget : Target
    {
        public const string SourceProperty = "Source";
        public const string InfoLogLevelProperty = "InfoLogLevel";

        private const string CreateTableSql =
            "CREATE TABLE IF NOT EXISTS InfoLog (Id INTEGER PRIMARY KEY AUTOINCREMENT, DataTime TEXT NOT NULL, " +
            "LogLevel INTEGER NOT NULL, Source TEXT, Message TEXT, Exception TEXT)";

        private readonly object _sync = new object();
        private bool _isCreated;

        public string DatabasePath { get; set; }

        protected override void Write(LogEventInfo logEvent)
        {
            var level = logEvent.Properties.TryGetValue(InfoLogLevelProperty, out var value) && value is InfoLogLevel infoLevel
                ? infoLevel
                : InfoLogLevel.Message;
            logEvent.Properties.TryGetValue(SourceProperty, out var source);

            Execute(command =>
            {
                command.CommandText = "INSERT INTO InfoLog (DataTime, LogLevel, Source, Message, Exception) " +
                                      "VALUES ($dataTime, $logLevel, $source, $message, $exception)";
                command.Parameters.AddWithValue("$dataTime", ToText(logEvent.TimeStamp));
                command.Parameters.AddWithValue("$logLevel", (int)level);
                command.Parameters.AddWithValue("$source", (object)source?.ToString() ?? DBNull.Value);
                command.Parameters.AddWithValue("$message", (object)logEvent.FormattedMessage ?? DBNull.Value);
                command.Parameters.AddWithValue("$exception", (object)logEvent.Exception?.ToString() ?? DBNull.Value);
                command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// The messages from startDate to endDate of the given levels, newest first; at most
        /// count of them when count is given.
        /// </summary>
        public List<InfoLogMessage> Select(DateTime startDate, DateTime endDate, IEnumerable<InfoLogLevel> levels, int? count)
        {
            var result = new List<InfoLogMessage>();

            Execute(command =>
            {
                command.CommandText = "SELECT DataTime, LogLevel, Source, Message, Exception FROM InfoLog " +
                                      "WHERE DataTime >= $start AND DataTime <= $end AND LogLevel IN (" +
                                      AddLevels(command, levels) + ") ORDER BY DataTime DESC, Id DESC" +
                                      (count.HasValue ? " LIMIT $count" : string.Empty);
                command.Parameters.AddWithValue("$start", ToText(startDate));
                command.Parameters.AddWithValue("$end", ToText(endDate));
                if (count.HasValue)
                    command.Parameters.AddWithValue("$count", count.Value);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(new InfoLogMessage
                        {
                            DataTime = DateTime.ParseExact(reader.GetString(0), "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                            LogLevel = (InfoLogLevel)reader.GetInt32(1),
                            Source = reader.IsDBNull(2) ? null : reader.GetString(2),
                            Message = reader.IsDBNull(3) ? null : reader.GetString(3),
                            Exception = reader.IsDBNull(4) ? null : reader.GetString(4)
                        });
                    }
                }
            });

            return result;
        }

        public void Delete(IEnumerable<InfoLogLevel> levels)
        {
            Execute(command =>
            {
                command.CommandText = "DELETE FROM InfoLog WHERE LogLevel IN (" + AddLevels(command, levels) + ")";
                command.ExecuteNonQuery();
            });
        }

        private static string AddLevels(SqliteCommand command, IEnumerable<InfoLogLevel> levels)
        {
            var names = new List<string>();

            foreach (var level in (levels ?? Enumerable.Empty<InfoLogLevel>()).Distinct())
            {
                var name = "$level" + names.Count;
                command.Parameters.AddWithValue(name, (int)level);
                names.Add(name);
            }

            return names.Count == 0 ? "NULL" : string.Join(", ", names);
        }

        private static string ToText(DateTime dateTime)
        {
            return dateTime.ToString("o", CultureInfo.InvariantCulture);
        }

        private void Execute(Action<SqliteCommand> action)
        {
            lock (_sync)
            {
                var directory = Path.GetDirectoryName(DatabasePath);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);

                using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DatabasePath }.ToString()))
                {
                    connection.Open();

                    if (!_isCreated)
                    {
                        using (var create = connection.CreateCommand())
                        {
                            create.CommandText = CreateTableSql;
                            create.ExecuteNonQuery();
                        }

                        _isCreated = true;
                    }

                    using (var command = connection.CreateCommand())
                        action(command);
                }
            }
        }
    }
}
