using System;
using System.Data.SqlServerCe;
using System.IO;
using ValbeZa.Plugins;

namespace ValmeTor.Shared
{
    /// <summary>
    /// An open connection to the ValmeTor database of the user directory (ValmeTor.sdf), which keeps the
    /// trading journal's trade states, strategy tags, ratings and notes. The database and its tables are
    /// created at the first connection.
    /// </summary>
    internal sealed class SharedDbConnection : IDisposable
    {
        private static readonly object Sync = new object();
        private static string _createdPath;

        private static readonly string[] Schema =
        {
            "CREATE TABLE [ValmeTor.TradingJournal.StrategyTag] (Id INTEGER PRIMARY KEY, Tag NTEXT)",
            "CREATE TABLE [ValmeTor.TradingJournal.TradeRating] (Id INTEGER PRIMARY KEY, Rating FLOAT, RatingClass NVARCHAR(50), RatingDescription NTEXT)",
            "CREATE TABLE [ValmeTor.TradingJournal.TradeState] (Id INT PRIMARY KEY, TradeId INT, AccountName NVARCHAR(255), Instrument NVARCHAR(100), " +
            "PositionType INT, Size INT, EntryPrice FLOAT, ExitPrice FLOAT, EntryTime DATETIME, ExitTime DATETIME, ProfitValue FLOAT, ProfitPercent FLOAT, " +
            "Commission FLOAT, EntryOrderTypeName NVARCHAR(50), ExitOrderTypeName NVARCHAR(50), Timeframe NVARCHAR(50), RiskUnitName NVARCHAR(50), " +
            "IsFake BIT NOT NULL DEFAULT 0, StrategyTagId INT NOT NULL DEFAULT 0, EntryRatingId INT NOT NULL DEFAULT 0, ExitRatingId INT NOT NULL DEFAULT 0, " +
            "TradeManagementRatingId INT NOT NULL DEFAULT 0, EntryTimeFrame NVARCHAR(50) NOT NULL DEFAULT '', Notes NTEXT, HighestHigh FLOAT, LowestLow FLOAT)",
            "CREATE TABLE [ValmeTor.Shared.RiskUnit] (Id INTEGER PRIMARY KEY, Name NVARCHAR(50))",
            "CREATE VIEW [ValmeTor.TradingJournal.View] AS SELECT Id AS TradeStateId, Notes, EntryRatingId, ExitRatingId, TradeManagementRatingId, " +
            "EntryTimeFrame, StrategyTagId FROM [ValmeTor.TradingJournal.TradeState]",
        };

        private readonly SqlCeConnection _connection;

        public SharedDbConnection()
        {
            var path = DatabasePath;
            var connectionString = "Data Source=" + path;
            lock (Sync)
            {
                if (_createdPath != path && !File.Exists(path))
                {
                    new SqlCeEngine(connectionString).CreateDatabase();
                    using (var connection = new SqlCeConnection(connectionString))
                    {
                        connection.Open();
                        foreach (var statement in Schema)
                            using (var command = new SqlCeCommand { Connection = connection, CommandText = statement })
                                command.ExecuteNonQuery();
                    }
                }
                _createdPath = path;
            }
            _connection = new SqlCeConnection(connectionString);
            _connection.Open();
        }

        /// <summary>
        /// The database file, in the running core's user directory.
        /// </summary>
        public static string DatabasePath
        {
            get { return Path.Combine(CoreInstanse.Current.GetUserDirectory(), "ValmeTor.sdf"); }
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand { Connection = _connection };
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
