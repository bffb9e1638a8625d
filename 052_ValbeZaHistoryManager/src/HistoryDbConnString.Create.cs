using System;
using System.IO;
using System.Linq;
using ValbeZa.Plugins;
using Microsoft.Data.Sqlite;

namespace ValbeZa.HistoryManager
{
    internal partial class HistoryDbConnString
    {
        /// <summary>
        /// The broker's file naming, when the installation belongs to a broker.
        /// </summary>
        private static TradinghubBrokerInfo? BrokerInfo => ATHelper.Instance.BrokerInfo;

        /// <summary>
        /// Creates the database file of the given kind for the request, with its symbol file beside
        /// it, and returns its connection string.
        /// </summary>
        public static HistoryDbConnString Create(ICore core, Guid datafeedId, DatafeedHistoryRequest request, DbDataKind dataKind)
        {
            var dir = GetDbFilePath(core, datafeedId, request);
            Directory.CreateDirectory(dir);

            var prefix = dataKind == DbDataKind.Ticks ? "Ticks" : dataKind == DbDataKind.BarUpdates ? "Updates" : "Bars";
            var path = Path.Combine(dir, $"{prefix} {QuoteFormatter4Path(request.Instrument.Symbol)}_r_{PeriodicityToString(request.TimeFrame)}_.sqlite3");
            File.WriteAllText(path.ReplaceIgnoreCase(".sqlite3", SymbolFileName), request.Instrument.Symbol);
            using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ConnectionString))
                connection.Open();

            var updates = dataKind == DbDataKind.BarUpdates;
            return GetConnectionString(core, datafeedId, request, updates, updates, dataKind == DbDataKind.Ticks);
        }

        /// <summary>
        /// The periodicity as it stands in the file names: its kind and its size, e.g. "Minute5".
        /// </summary>
        internal static string PeriodicityToString(ITimeFrame timeFrame)
        {
            return timeFrame.RootTimeFrame.Periodicity.ToString() + timeFrame.Value;
        }

        /// <summary>
        /// Replaces the characters a file name can't hold.
        /// </summary>
        private static string QuoteFormatter4Path(string text)
        {
            return Path.GetInvalidFileNameChars().Aggregate(text ?? string.Empty, (current, c) => current.Replace(c, '_'));
        }
    }

    internal enum ETradinghubFileNamingCase
    {
        AsIs,
        LowerCase
    }

    internal struct TradinghubBrokerInfo
    {
        public ETradinghubFileNamingCase IsFileNamingCaseSensitive;
    }
}
