/*
 * Finds the SQLite history database for a datafeed, instrument and timeframe and builds a
 * connection string to it. The three Build4 factories all go through GetConnectionString, which
 * lists the instrument folder under the data directory's History_V2 and keeps the newest file that
 * matches the data kind and timeframe. Only that file's name is carried on: the data source is a
 * file of the same name under the OEM home path, or under the local datafeed-server path when that
 * copy exists. When nothing matches, the shared Empty instance is returned, and IsEmpty and
 * IsValid let callers test the outcome.
 */
using System;
using System.IO;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Microsoft.Data.Sqlite;

namespace ValbeZa.HistoryManager
{
    internal partial class HistoryDbConnString
    {
        internal const string DbWithUpdatesSearchPattern = "Updates *.sqlite3";
        internal const string SymbolFileName = "Symbol.txt";
        private readonly IDatafeedManager _datafeedManager;

        /// <summary>
        /// The null request here is only read when datafeedId.IsEmpty() is false in the
        /// constructor.
        /// </summary>
        public static readonly HistoryDbConnString Empty = new HistoryDbConnString(
            string.Empty,
            string.Empty,
            null,
            DbDataKind.Bars,
            Guid.Empty);

        public readonly string ConnectionString;
        public readonly string DbFilePath;
        public readonly string SymbolFilePath;
        public readonly DbDataKind DataKind;
        public bool IsEmpty => string.IsNullOrEmpty(ConnectionString);

        private HistoryDbConnString(
            string connectionString,
            string dbFilePath,
            DatafeedHistoryRequest request,
            DbDataKind dataKind,
            Guid datafeedId)
        {
            ConnectionString = connectionString;
            DbFilePath = dbFilePath;
            // The suffix is swapped for the symbol file name, so "Bars_r_x_.sqlite3" gives
            // "Bars_r_x_Symbol.txt" in the same folder.
            SymbolFilePath = DbFilePath?.ReplaceIgnoreCase(".sqlite3", SymbolFileName);
            DataKind = dataKind;

            // Stays null when the request has no instrument or core, because of the
            // null-conditional chain.
            _datafeedManager = datafeedId.IsEmpty()
                ? null
                : request.Instrument?.Core?.GetDatafeedManagerById(datafeedId);
        }

        public bool IsValid
        {
            get
            {
                // Valid only when both the database file and its symbol file exist on disk, which
                // Empty never satisfies.
                return !string.IsNullOrEmpty(ConnectionString)
                    && File.Exists(DbFilePath)
                    && (SymbolFilePath != null && File.Exists(SymbolFilePath));
            }
        }

        public string DatabasePassword
        {
            get
            {
                if (UsePassword)
                {
                    var connect = new SqliteConnectionStringBuilder(ConnectionString);
                    return connect.Password;
                }

                return null;
            }
        }

        public bool UsePassword
        {
            get
            {
                // The connection string is parsed again on each read, and a whitespace-only
                // password counts as none.
                var connect = new SqliteConnectionStringBuilder(ConnectionString);
                return !string.IsNullOrWhiteSpace(connect.Password);
            }
        }

        public static HistoryDbConnString Build4Bars(ICore core, Guid datafeedId, DatafeedHistoryRequest request)
        {
            return GetConnectionString(core, datafeedId, request, design: false, updates: false, ticks: false);
        }

        public static HistoryDbConnString Build4BarUpdates(
            ICore core,
            Guid datafeedId,
            DatafeedHistoryRequest request)
        {
            // Bar updates match static periodicities against "Design" rather than the request's
            // own periodicity.
            return GetConnectionString(core, datafeedId, request, design: true, updates: true, ticks: false);
        }

        public static HistoryDbConnString Build4Ticks(
            ICore core,
            Guid datafeedId,
            DatafeedHistoryRequest request)
        {
            return GetConnectionString(core, datafeedId, request, design: false, updates: false, ticks: true);
        }

        public static string GetRootFolder(ICore core, Guid datafeedId)
        {
            // This folder is separate from the History_V2 tree that holds the databases.
            return Path.Combine(core.GetDataDirectory(), "Datafeed", datafeedId.ToString());
        }

        /// <summary>
        /// This resolves to a folder under "History_V2". GetConnectionString creates it before
        /// listing it.
        /// </summary>
        private static string GetDbFilePath(ICore core, Guid datafeedId, DatafeedHistoryRequest request)
        {
            var rootFolder = core.GetDataDirectory();
            var datafolder = Path.Combine(rootFolder, "History_V2");
            return GetDbDir(datafeedId, request.Instrument, datafolder);
        }

        public static string GetDbDir(Guid datafeedId, IInstrument instrument, string dbDir)
        {
            if (instrument != null)
            {
                var datafeedIdString = datafeedId.ToString();
                return Path.Combine(
                    dbDir,
                    datafeedIdString,
                    GetDbFolder(instrument.Symbol, instrument.InstrumentType.ToDisplayString()));
            }

            // Without an instrument, the given base directory is returned unchanged.
            return dbDir;
        }

        private static string GetDbFolder(string symbolName, string instrumentType)
        {
            var folder = Path.Combine(ATHelper.Instance.OEMFolder, "Historydata_v2", instrumentType, symbolName);
            // Lowercasing applies to the whole folder built here, OEM folder included, but not to
            // the base directory or datafeed id that GetDbDir puts in front of it.
            if (BrokerInfo.HasValue && BrokerInfo.Value.IsFileNamingCaseSensitive == ETradinghubFileNamingCase.LowerCase)
                folder = folder.ToLower();

            return folder;
        }

        /// <summary>
        /// False only when the user name is "devops", compared case-insensitively through ToLower.
        /// </summary>
        public bool UsePrimaryKey => Environment.UserName.ToLower() != "devops";

        private static HistoryDbConnString GetConnectionString(
            ICore core,
            Guid datafeedId,
            DatafeedHistoryRequest request,
            bool design,
            bool updates,
            bool ticks)
        {
            var dbFile = GetDbFilePath(core, datafeedId, request);
            // The folder is created first so that listing a fresh instrument folder cannot fail
            // because it is missing.
            Directory.CreateDirectory(dbFile);
            // Ticks take precedence over updates, and bars are the fallback; the data kind below
            // follows the same order.
            var searchPattern = ticks
                ? "Ticks *.sqlite3"
                : updates
                    ? DbWithUpdatesSearchPattern
                    : "Bars *.sqlite3";
            var symbolFolder = Directory.GetFiles(dbFile, searchPattern, SearchOption.TopDirectoryOnly);

            var ourSymbolPattern = QuoteFormatter4Path(
                design
                    ? "Design"
                    : Convert.ToString(request.TimeFrame.Periodicity));
            // A file is kept only if its name has the "_r_" timeframe marker; for static
            // periodicities it must also contain the formatted pattern.
            symbolFolder = symbolFolder.Where(
                    p =>
                    {
                        var dbName = Path.GetFileName(p);
                        return dbName.ContainsIgnoreCase(
                            "_r_" + PeriodicityToString(request.TimeFrame) + "_")
                            && (!request.IsStaticPeriodicity() || dbName.Contains(ourSymbolPattern));
                    })
                .ToArray();

            if (symbolFolder.Length == 0)
                return Empty;

            // When several files match, the one written last wins.
            var file = symbolFolder.OrderByDescending(f => new FileInfo(f).LastWriteTimeUtc).First();
            var fileName = Path.GetFileName(file);
            var rootPath = request.Instrument.IsSingleCharacterExchange()
                ? ATHelper.Instance.OEMHomePathWoData
                : ATHelper.Instance.OEMHomePath;

            var oemDbPath = Path.Combine(
                rootPath,
                "Historydata_v2",
                request.Instrument.InstrumentType.ToDisplayString(),
                request.Instrument.Symbol,
                fileName);

            var datafeedDbPath = Path.Combine(
                ATHelper.LocalDataPath,
                "ATDataFeeds-Server",
                "HistoryData",
                request.Instrument.InstrumentType.ToDisplayString() + "Historydata_v2",
                request.Instrument.Symbol,
                fileName);

            // The local datafeed-server copy replaces the OEM path whenever it exists.
            if (File.Exists(datafeedDbPath))
                oemDbPath = datafeedDbPath;

            // The password is read through the listed History_V2 file, not through the path chosen
            // as data source.
            var password = file.LoadEncryptedConfigFile();

            var connectionStringBuilder = new SqliteConnectionStringBuilder
            {
                DataSource = oemDbPath
            };

            // An empty password leaves the key unset, so UsePassword reports false.
            if (password.Length > 0)
                connectionStringBuilder.Password = password;

            var dataKind = ticks
                ? DbDataKind.Ticks
                : updates
                    ? DbDataKind.BarUpdates
                    : DbDataKind.Bars;

            // DbFilePath is the chosen data source, so IsValid checks that file rather than the
            // one listed.
            return new HistoryDbConnString(
                connectionStringBuilder.ConnectionString,
                oemDbPath,
                request,
                dataKind,
                datafeedId);
        }
    }
}
