using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.RealtimeManager.ReplayData
{
    #region class ReplayDataManagerSaver

    /// <summary>
    /// Creates, fills and reads the replay database files, one file per replay item, and reads them
    /// back by time range for playback.
    /// </summary>
    internal class ReplayDataManagerSaver
    {
        private readonly ReplayDataManager _replayDataManager;
        private readonly ICore core;

        #region Constructor

        public ReplayDataManagerSaver(ReplayDataManager replayDataManager)
        {
            this._replayDataManager = replayDataManager;
            this.core = replayDataManager.Core;
        }

        #endregion

        #region Save

        /// <summary> Creates the database with the table structure </summary>
        public string CreateDbForReplayData(ReplayDataItem dataItem,
                                            IList<IInstrument> instruments,
                                            out Dictionary<IInstrument, int> instrument2Id)
        {
            string backtestDbFileName;

            // The wait cursor stays up only while the file is created; the comment file and the id
            // map are written after it is restored.
            using (new CursorChanger(Cursors.WaitCursor))
            {
                backtestDbFileName = this.CreateDbFileName(dataItem);

                var sqlCeEngine = new SqlCeEngine(CreateDbConnectionStringForWrite(backtestDbFileName));
                // CreateDatabase creates a new file and fails if one already exists at that path,
                // so a replay with the same date, name and id cannot be created twice.
                sqlCeEngine.CreateDatabase();

                using (var connection = CreateConnectionForWrite(backtestDbFileName))
                using (var command = connection.CreateCommand())
                {
                    foreach (var create in new[] { sql.QUOTES_CREATE, sql.QUOTES_INDEX, sql.ONE_SEC_BAR_CREATE, sql.ASK_BID_CREATE })
                    {
                        command.CommandText = create;
                        command.ExecuteNonQuery();
                    }
                }
            }

            this.SaveComment(dataItem);

            instrument2Id = new Dictionary<IInstrument, int>();
            // Internal instrument ids are the list positions, 0 to Count - 1; a duplicate
            // instrument keeps the id of its last position.
            for (int instId = 0; instId < instruments.Count; ++instId)
            {
                var inst = instruments[instId];
                instrument2Id[inst] = instId;
            }
            return backtestDbFileName;
        }

        public void SaveComment(ReplayDataItem dataItem)
        {
            // Writes a sidecar text file next to the database, named like the database file with
            // ".com" appended, holding id, name and the time of saving.
            var comment = string.Format("{0} - {1} - {2}", dataItem.Id, dataItem.Name, DateTime.Now);
            var path = this.CreateDbFileName(dataItem);
            var comPath = path + ".com";
            File.WriteAllText(comPath, comment);
        }

        public string CreateDbFileName(ReplayDataItem dataItem)
        {
            return GetDbPath(dataItem);
        }

        /// <summary>
        /// The item's database file in the replay folder (Backtests) of the data directory.
        /// </summary>
        public string GetDbPath(IReplayDataItem dataItem)
        {
            var folder = Path.Combine(this.core.GetDataDirectory() ?? "", "Backtests");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, CreateDbFileName(dataItem.Id, dataItem.Name, dataItem.TimeFrom));
        }

        public static string CreateDbFileName(Guid id, string name, DateTime dateTime)
        {
            // Example: a start of 5 March 2021 and name "Demo" give
            // "ValbeZa.ReplayData.2021-03-05.Demo.<guid>.sdf"; the name goes in unescaped, so it
            // must be a valid file name part.
            var dbFileName = String.Format("ValbeZa.ReplayData.{0}.{1}.{2}.sdf",
                dateTime.ToString("yyyy-MM-dd"),
                name,
                id.ToString());
            return dbFileName;
        }

        /// <summary>
        /// Creates the connection string for reading.
        /// </summary>
        public static string CreateDbConnectionStringForRead(string filePath)
        {
            // Connection Lifetime is given in seconds, so 600 is ten minutes.
            string cnn = "DataSource=\"" + filePath + "\"; Connection Lifetime=600;";
            return cnn;
        }

        public static string GetTickDataBaseFileName(string masterDataPath)
        {
            var files = Directory.GetFiles(masterDataPath, "TickData.*.sdf");
            // First throws when the folder has no tick file other than the index file; when
            // several match, the order of GetFiles decides which one is returned.
            var result = files.Where(f => !f.EndsWith("TickData.Index.sdf")).First();
            return result;
        }

        /// <summary> Creates the connection string for creating the database. </summary>
        public static string CreateDbConnectionStringForWrite(string filePath)
        {
            // Max Database Size is in megabytes, so 4091 is just under the 4 GB ceiling of a SQL
            // Server Compact file; the buffer size is in kilobytes.
            string cnn = "DataSource=\"" + filePath + "\"; Connection Lifetime=600; Max Buffer Size=300000; Max Database Size=4091";
            return cnn;
        }

        #endregion

        #region Load

#if UNRESOLVED_API
        // Left out of the build with the one-second bars above (Bar.VolumeLast/FeedName) and the repair of locked replay files that calls no one here.
        // Left out of the build: the replay bar database (ReplayBarDatabase, BarDatabaseProxy, GenericDatabaseProxy), tick and ask/bid history imports (DatafeedTicksData, AskBidHistoryData, ExtValSD) and one-second bars (Bar.VolumeLast/FeedName, InstrumentBarData.SetBar) stand nowhere; the quotes are recorded and read back by the members outside these blocks.
        public IEnumerable<ReplayDataItem> GetReplaysFromFileSystem()
        {
            var replaysPath = this.core.GetDataPath(Const.FolderReplay);
            var files = Directory.GetFiles(replaysPath, TableConstants.ReplayDatabase + ".*.*.sdf");
            var items = new List<ReplayDataItem>();

            foreach (var file in files)
                AddOrRepairReplayItem(file, null);

            return items;
        }
#endif

#if UNRESOLVED_API
        private void AddOrRepairReplayItem(string file, ReplayDataItem item)
        {
            this.UpdateReplayDataItemFromDb(item);
        }
#endif

#if UNRESOLVED_API
        public void UpdateReplayDataItemFromDb(ReplayDataItem replayDataItem)
        {
            // Only fills in an item that has no instruments yet; bar intervals are looked up only
            // as part of that same fill.
            if (replayDataItem != null && (replayDataItem.Instruments == null || replayDataItem.Instruments.Count == 0))
            {
                var instruments = GetInstrumentsByItem(replayDataItem);
                replayDataItem.Instruments = instruments.ToList();

                if (replayDataItem.BarIntervals == null || replayDataItem.BarIntervals.Length == 0)
                {
                    var repBarDb = new ReplayBarDatabase(replayDataItem.GetDbFileName());
                    replayDataItem.BarIntervals = repBarDb.GetAllBarIntervals();
                }
            }
        }
#endif

        public IEnumerable<IInstrument> GetInstrumentsByItem(ReplayDataItem dataItem)
        {
            // A cached instrument list is returned as it is, without opening the database.
            if (dataItem.Instruments != null && dataItem.Instruments.Any())
                return dataItem.Instruments;

            var instruments = new Dictionary<IInstrument, int>();
            GetInstrumentsByItem(dataItem, instruments);
            return instruments.Keys;
        }

        /// <summary>
        /// Sets the item's AskBidExists: whether its recorded quotes hold a bid and an ask.
        /// </summary>
        public static void CheckAskBidAvailability(IReplayDataItem dataItem)
        {
            string connectionString = CreateDbConnectionStringForWrite(dataItem.DbName);
            using (var conn = new SqlCeConnection(connectionString))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql.QUOTES_ASK_BID_SELECT_TOP_1;
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The flag is reset first, so it ends up true only when the ask/bid query
                        // yields at least one row.
                        dataItem.AskBidExists = false;
                        while (reader.Read())
                        {
                            dataItem.AskBidExists = true;
                            break;
                        }
                    }
                }
                conn.Close();
            }
        }

        public void GetInstrumentsByItem(IReplayDataItem dataItem, Dictionary<IInstrument, int> instruments)
        {
            string connectionString = CreateDbConnectionStringForWrite(GetDbPath(dataItem));
            using (var conn = new SqlCeConnection(connectionString))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql.QUOTES_SELECT_DISTINCT;
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var internalId = reader.GetInt32(0);
                            var inst = _replayDataManager.GetInstrumentFromInternalId(internalId);
                            // Add throws on a repeated key, so the distinct query must yield each
                            // internal id only once, and each id must map to a different
                            // instrument.
                            instruments.Add(inst, internalId);
                        }
                    }
                }
                conn.Close();
            }
        }

        public SqlCeConnection CreateConnectionForRead(string dbName)
        {
            var connection = new SqlCeConnection(CreateDbConnectionStringForRead(dbName));
            connection.Open();
            return connection;
        }

        public SqlCeConnection CreateConnection4QuotesForRead(string dbName)
        {
            var connection = new SqlCeConnection(CreateDbConnectionStringForRead(dbName));
            connection.Open();
            return connection;
        }

        public SqlCeConnection CreateConnectionForWrite(string dbName)
        {
            var connection = new SqlCeConnection(CreateDbConnectionStringForWrite(dbName));
            connection.Open();
            return connection;
        }

        public SqlCeConnection CreateConnection4QuotesForWrite(string dbName)
        {
            var connection = new SqlCeConnection(CreateDbConnectionStringForWrite(dbName));
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Parameter names and types must match the placeholders in QUOTES_INSERT; the command is
        /// built once and reused for every row.
        /// </summary>
        public void CreateCommand4Quotes(SqlCeConnection connection, 
                                         out SqlCeCommand writeQuotesCommand)
        {
            writeQuotesCommand = connection.CreateCommand();
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.InstId,                SqlDbType.Int);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.Timestamp,             SqlDbType.DateTime);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.Bid,                   SqlDbType.Float);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.Ask,                   SqlDbType.Float);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.Volume,                SqlDbType.Int);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.Last,                  SqlDbType.Float);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.FeedName,              SqlDbType.NVarChar);
            writeQuotesCommand.Parameters.Add(TableConstants.Replay.VolumeLast,            SqlDbType.Int);
            writeQuotesCommand.CommandText = sql.QUOTES_INSERT;
        }

        public void CreateCommand4OneSecBars(SqlCeConnection connection,
                                         out SqlCeCommand writeOneSecBarsCommand)
        {
            writeOneSecBarsCommand = connection.CreateCommand();
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.Instrument_Id,       SqlDbType.Int);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.Date,                SqlDbType.DateTime);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.Open,                SqlDbType.Float);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.High,                SqlDbType.Float);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.Low,                 SqlDbType.Float);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.Close,               SqlDbType.Float);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.Volume,              SqlDbType.Int);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.VolumeLast,          SqlDbType.Int);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.ONE_SEC_BAR.FeedName,            SqlDbType.NVarChar);
            writeOneSecBarsCommand.CommandText = sql.ONE_SEC_BAR_INSERT;
        }

        /// <summary>
        /// The out parameter holds the ask/bid insert command, despite its name.
        /// </summary>
        public void CreateCommand4AskBid(SqlCeConnection connection,
                                        out SqlCeCommand writeOneSecBarsCommand)
        {
            writeOneSecBarsCommand = connection.CreateCommand();
            writeOneSecBarsCommand.Parameters.Add(TableConstants.AskBid.InstrumentId,       SqlDbType.Int);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.AskBid.Timestamp,          SqlDbType.DateTime);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.AskBid.Bid,                SqlDbType.Float);
            writeOneSecBarsCommand.Parameters.Add(TableConstants.AskBid.Ask,                SqlDbType.Float);
            writeOneSecBarsCommand.CommandText = sql.ASK_BID_INSERT;
        }

        public SqlCeConnection CreateConnection4OneSecBarsForRead(string dbName)
        {
            var connection = new SqlCeConnection(CreateDbConnectionStringForRead(dbName));
            connection.Open();
            return connection;
        }

        public SqlCeConnection CreateConnection4OneSecBarsForWrite(string dbName)
        {
            var connection = new SqlCeConnection(CreateDbConnectionStringForWrite(dbName));
            connection.Open();
            return connection;
        }

        public void DisposeConnectionAndCommand(SqlCeConnection connection, SqlCeCommand writeQuotesCommand)
        {
            // The connection is disposed before the command that belongs to it.
            connection.Dispose();
            writeQuotesCommand.Dispose();
        }

        /// <summary>
        /// Runs one insert per quote on a command prepared by CreateCommand4Quotes; an empty list
        /// writes nothing.
        /// </summary>
        public void AddQuotes2ReplayStore(SqlCeCommand writeQuotesCommand, List<Quote4Save> quotes)
        {
            foreach (var quote in quotes)
            {
                var level1Quote = quote.Level1Quote;
                var instId      = quote.InstId;

                writeQuotesCommand.Parameters[TableConstants.Replay.InstId   ].Value = instId;
                writeQuotesCommand.Parameters[TableConstants.Replay.Timestamp].Value = level1Quote.Timestamp;
                writeQuotesCommand.Parameters[TableConstants.Replay.Bid      ].Value = level1Quote.BidPrice;
                writeQuotesCommand.Parameters[TableConstants.Replay.Ask      ].Value = level1Quote.AskPrice;
                writeQuotesCommand.Parameters[TableConstants.Replay.Volume   ].Value = level1Quote.Volume;
                writeQuotesCommand.Parameters[TableConstants.Replay.Last     ].Value = level1Quote.LastPrice;
                writeQuotesCommand.Parameters[TableConstants.Replay.FeedName ].Value = level1Quote.FeedName;
                writeQuotesCommand.Parameters[TableConstants.Replay.VolumeLast].Value = level1Quote.VolumeLast;

                writeQuotesCommand.ExecuteNonQuery();
            }
        }

#if UNRESOLVED_API
        public void AddQuotes2ReplayStore(ReplayDataItem dataItem, 
                                          DatafeedTicksData ticks,
                                          int instrumentId)
        {
            using (var conn = CreateConnection4QuotesForWrite(@"Backtests\" + TableConstants.ReplayDatabase + "." + dataItem.Name))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Parameters.Add(TableConstants.Replay.InstId,                SqlDbType.Int);
                    cmd.Parameters.Add(TableConstants.Replay.Timestamp,             SqlDbType.DateTime);
                    cmd.Parameters.Add(TableConstants.Replay.Bid,                   SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.Replay.Ask,                   SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.Replay.Volume,                SqlDbType.Int);
                    cmd.Parameters.Add(TableConstants.Replay.Last,                  SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.Replay.FeedName,              SqlDbType.NVarChar);
                    cmd.Parameters.Add(TableConstants.Replay.VolumeLast,            SqlDbType.Int);
                    cmd.CommandText = sql.QUOTES_INSERT;

                    // Every tick gets the same instrument id and the feed id of the replay item,
                    // not a feed value from the tick itself.
                    foreach (var tick in ticks)
                    {
                        cmd.Parameters[TableConstants.Replay.InstId   ].Value = instrumentId;
                        cmd.Parameters[TableConstants.Replay.Timestamp].Value = tick.Time;
                        cmd.Parameters[TableConstants.Replay.Bid      ].Value = tick.Bid                .ExtValSD();
                        cmd.Parameters[TableConstants.Replay.Ask      ].Value = tick.Ask                .ExtValSD();
                        cmd.Parameters[TableConstants.Replay.Volume   ].Value = tick.Volume             .ExtValSD();
                        cmd.Parameters[TableConstants.Replay.Last     ].Value = tick.Last               .ExtValSD();
                        cmd.Parameters[TableConstants.Replay.FeedName ].Value = dataItem.DataFeedReplay .Id;
                        cmd.Parameters[TableConstants.Replay.VolumeLast].Value = tick.VolumeLast        .ExtValSD();

                        cmd.ExecuteNonQuery();
                    }
                }
                conn.Close();
            }
        }
#endif

#if UNRESOLVED_API
        public void Add1SecBars2ReplayStore(ReplayDataItem dataItem,
                                          List<Bar> secBars,
                                          int instrumentId)
        {
            using (var conn = CreateConnection4QuotesForWrite(@"Backtests\" + TableConstants.ReplayDatabase + "." + dataItem.Name))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.Instrument_Id,       SqlDbType.Int);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.Date,                SqlDbType.DateTime);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.Open,                SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.High,                SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.Low,                 SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.Close,               SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.Volume,              SqlDbType.Int);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.VolumeLast,          SqlDbType.Int);
                    cmd.Parameters.Add(TableConstants.ONE_SEC_BAR.FeedName,            SqlDbType.NVarChar);
                    cmd.CommandText = sql.ONE_SEC_BAR_INSERT;

                    // Each bar opens and uses its own connection; every bar in the list is stored
                    // under the given instrument id.
                    foreach (var tick in secBars)
                    {
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.Instrument_Id   ].Value = instrumentId;
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.Date            ].Value = tick                    .   Time;
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.Open            ].Value = tick.Open               .ExtValSD();
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.High            ].Value = tick.High               .ExtValSD();
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.Low             ].Value = tick.Low                .ExtValSD();
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.Close           ].Value = tick.Close              .ExtValSD();
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.Volume          ].Value = tick.Volume             .ExtValSD();
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.VolumeLast      ].Value = tick.VolumeLast         .ExtValSD();
                        cmd.Parameters[TableConstants.ONE_SEC_BAR.FeedName        ].Value = dataItem.DataFeedReplay .Id;

                        cmd.ExecuteNonQuery();
                    }
                }
                conn.Close();
            }
        }
#endif

#if UNRESOLVED_API
        public void Add1SecBars2ReplayStore(SqlCeCommand writeOneSecBarsCommand,
                                          List<OneSecBar4Save> oneSecBars)
        {
            foreach (var oneSecBar in oneSecBars)
            {
                var bar = oneSecBar.Bar;
                var instId = oneSecBar.InstId;

                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.Instrument_Id].Value = instId;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.Date].Value = bar.Time;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.Open].Value = bar.Open;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.High].Value = bar.High;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.Low].Value = bar.Low;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.Close].Value = bar.Close;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.Volume].Value = bar.Volume;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.VolumeLast].Value = bar.VolumeLast;
                writeOneSecBarsCommand.Parameters[TableConstants.ONE_SEC_BAR.FeedName].Value = bar.FeedName;

                writeOneSecBarsCommand.ExecuteNonQuery();
            }
        }
#endif

#if UNRESOLVED_API
        public void AddAskBid2ReplayStore(ReplayDataItem dataItem,
                                          AskBidHistoryData history,
                                          int instrumentId)
        {
            using (var conn = CreateConnection4QuotesForWrite(@"Backtests\" + TableConstants.ReplayDatabase + "." + dataItem.Name))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Parameters.Add(TableConstants.AskBid.InstrumentId,          SqlDbType.Int);
                    cmd.Parameters.Add(TableConstants.AskBid.Timestamp,             SqlDbType.DateTime);
                    cmd.Parameters.Add(TableConstants.AskBid.Bid,                   SqlDbType.Float);
                    cmd.Parameters.Add(TableConstants.AskBid.Ask,                   SqlDbType.Float);
                    cmd.CommandText = sql.ASK_BID_INSERT;

                    foreach (var tick in history)
                    {
                        cmd.Parameters[TableConstants.AskBid.InstrumentId].Value = instrumentId;
                        cmd.Parameters[TableConstants.AskBid.Timestamp].Value = tick.Time;
                        cmd.Parameters[TableConstants.AskBid.Bid].Value = tick.Bid.ExtValSD();
                        cmd.Parameters[TableConstants.AskBid.Ask].Value = tick.Ask.ExtValSD();

                        cmd.ExecuteNonQuery();
                    }
                }
                conn.Close();
            }
        }
#endif

        public void DeleteReplayDataItem(ReplayDataItem replayDataItem)
        {
            File.Delete(replayDataItem.GetDbFileName());
        }

#if UNRESOLVED_API
        public void SaveBarsToReplayDataItemStore(ReplayDataItem dataItem, 
                                                  IInstrument instrument, 
                                                  ITimeFrame timeFrame, 
                                                  IList<Bar> bars)
        {
            var connectionString = ReplayDataManagerSaver.CreateDbConnectionStringForWrite(@"Backtests/" + TableConstants.ReplayDatabase + "." + dataItem.Name);
            var proxy = ReplayBarDatabaseProxy.Split(BarDatabaseProxy.CreateReplayToWrite(connectionString));
            // Prepare4Save must run before Open, with the instrument's trading hours.
            proxy.ReplayBars.Prepare4Save(instrument.TradingHours, false);
            proxy.Open();
            GenericDatabaseProxy.SaveHistoryStore(proxy.ReplayBars, instrument, timeFrame, bars);
            proxy.Close();
        }
#endif

        public QuotesReaderState CreateQuotesReaderState(IReplayDataItem replayDataItem, DateTime replayStart,
            ref DateTime realStartTimestamp)
        {
            var state = new QuotesReaderState();
            var dbName = GetDbPath(replayDataItem);

            state.Connection = CreateConnectionForRead(dbName);

            state.Command = state.Connection.CreateCommand();
            state.Command.CommandText = sql.QUOTES_SELECT_FROM_TIME;
            // Rows come back from replayStart onward; the first row read also fixes the real start
            // time.
            state.Command.Parameters.AddWithValue("timestamp", replayStart);

            state.Reader = state.Command.ExecuteReader();

            this.ReadRealStartTimestamp(state, dbName, replayStart, ref realStartTimestamp);
            return state;
        }

#if UNRESOLVED_API
        public AskBidReaderState CreateAskBidReaderState(IReplayDataItem replayDataItem, DateTime replayStart,
            ref DateTime realStartTimestamp)
        {
            var state = new AskBidReaderState();
            var dbName = GetDbPath(replayDataItem);

            state.Connection = CreateConnectionForRead(dbName);

            state.Command = state.Connection.CreateCommand();
            state.Command.CommandText = sql.ASK_BID_SELECT_FROM_TIME;
            state.Command.Parameters.AddWithValue("timestamp", replayStart);

            state.Reader = state.Command.ExecuteReader();

            this.ReadRealStartTimestamp(state, dbName, replayStart, ref realStartTimestamp);
            return state;
        }
#endif

        /// <summary> For quotes and asks  </summary>
        private void ReadRealStartTimestamp(ReaderState state, string dbName, DateTime replayStart, 
            ref DateTime realStartTimestamp)
        {
            // With no rows, the real start falls back to the requested replay start.
            if (state.Reader.Read())
            {
                var firstQuote = state.Reader.GetDateTime(0);

                if (firstQuote >= replayStart)
                {
                    realStartTimestamp = firstQuote;
                }
                else
                {
                    // When the first row is earlier than replayStart, the reader is rebuilt with a
                    // start one tick (100 ns) after that row and moves to the first row of the new
                    // result; a missing row there makes GetDateTime throw.
                    var commandText = state.Command.CommandText;

                    state.Reader.Close();
                    state.Reader.Dispose();
                    state.Command.Dispose();
                    state.Connection.Close();
                    state.Connection.Dispose();

                    state.Connection = CreateConnectionForRead(dbName);

                    state.Command = state.Connection.CreateCommand();
                    state.Command.CommandText = commandText;
                    // The value is the row's own time plus one tick, not replayStart.
                    state.Command.Parameters.AddWithValue("timestamp", new DateTime(firstQuote.Ticks + 1));

                    state.Reader = state.Command.ExecuteReader();
                    state.Reader.Read();

                    realStartTimestamp = state.Reader.GetDateTime(0);
                }
            }
            else
                realStartTimestamp = replayStart;
        }

        public void DisposeQuotesReaderState(ReaderState state)
        {
            state.Connection.Close();
            state.Connection.Dispose();
            state.Command.Dispose();
            state.Reader.Close();
            state.Reader.Dispose();
        }

        public List<PersistentLevel1Quote> GetQuotes2DateTime(
            QuotesReaderState state,
            DateTime lastTimestamp,
            Dictionary<IInstrument, int> excludedInstruments,
            out PersistentLevel1Quote lastNotSendedQuote)
        {
            // Returns the quote held back by the previous call; it is cleared once a row in this
            // call is sent.
            lastNotSendedQuote = state.LastNotSendedQuote;

            var result = new List<PersistentLevel1Quote>();
            // Expects the reader to be already on a row, as left by ReadRealStartTimestamp or by a
            // previous break.
            do
            {
                var internalInstId           = state.Reader         .GetInt32(1);
                var instrument               = state.InstrumentId2Instrument[internalInstId];

                // An excluded instrument's row is skipped; continue goes to the while condition,
                // which reads the next row.
                if (excludedInstruments.ContainsKey(instrument))
                    continue;

                var quoteTimestamp           = state.Reader         .GetDateTime(0);
                var quote                    = new PersistentLevel1Quote(new Level1Quote(instrument));
                var bid                      = state.Reader         .GetDouble(2);
                var ask                      = state.Reader         .GetDouble(3);
                var volume                   = state.Reader         .GetInt32(4);
                var last                     = state.Reader         .GetDouble(5);
                var feedName                 = state.Reader.GetString(6);
                var volumeLast               = state.Reader         .GetInt32(7);
                quote.SetTimestamp(quoteTimestamp);
                quote.RateUpdateHistoryQuote = DateTime.Now;
                quote.SetBidPrice(bid);
                quote.SetAskPrice(ask);
                quote.SetVolume(volume);
                quote.SetLastPrice(last);
                quote.FeedName               = feedName;
                quote.VolumeLast             = volumeLast;
                
                // Rows up to and including lastTimestamp are sent; the first later row is kept in
                // the state and the reader stays on it, so the next call begins with that row.
                if (quoteTimestamp <= lastTimestamp)
                    result.Add(quote);
                else
                {
                    state.LastNotSendedQuote = quote;
                    break;
                }
                lastNotSendedQuote = null;
            } while (state.Reader.Read());

            return result;
        }

#if UNRESOLVED_API
        /// <summary>
        /// Works like GetQuotes2DateTime on the ask/bid rows and keeps the same hand-over rule at
        /// lastTimestamp.
        /// </summary>
        public List<TimeAndSalesData> GetAskBid2DateTime(
            AskBidReaderState state,
            DateTime lastTimestamp,
            Dictionary<IInstrument, int> excludedInstruments,
            out TimeAndSalesData lastNotSendedTimeSales)
        {
            lastNotSendedTimeSales = state.LastNotSendedTimeSales;

            var result = new List<TimeAndSalesData>();

            do
            {
                var internalInstId = state.Reader.GetInt32(1);
                var instrument = state.InstrumentId2Instrument[internalInstId];

                if (excludedInstruments.ContainsKey(instrument))
                    continue;

                var timestamp = state.Reader   .GetDateTime(0);
                var tickData = new TimeAndSalesData(instrument, null);
                var bid      = state.Reader    .GetDouble(2);
                var ask      = state.Reader    .GetDouble(3);
                tickData.Time   = timestamp;
                tickData.RateUpdateTimeAndSales = DateTime.Now;
                tickData.Bid = bid;
                tickData.Ask = ask;

                if (timestamp <= lastTimestamp)
                    result.Add(tickData);
                else
                {
                    state.LastNotSendedTimeSales = tickData;
                    break;
                }
                lastNotSendedTimeSales = null;
            } while (state.Reader.Read());

            return result;
        }
#endif

#if UNRESOLVED_API
        public IBarStore GetBars(IReplayDataItem dataItem,
                                 IInstrument instrument,
                                 ITimeFrame tf)
        {
            var dbName = @"Backtests\" + TableConstants.ReplayDatabase + "." + dataItem.Name;
            IBarStore result = null;
            // The load runs inside ExecInDbProcess for this item, and result holds whatever was
            // set within it when the call returns.
            this.core.ReplayData.ExecInDbProcess(dataItem, () =>
            {
                 var proxy = BarDatabaseProxy
                    .CreateReplayToWrite(CreateDbConnectionStringForRead(dbName));
                var store = ReplayBarDatabaseProxy.Split(proxy);
                proxy.Open();
                result = store.ReplayBars.Load(instrument, tf);
                proxy.Close();
                
            });
            return result;
        }
#endif

#if UNRESOLVED_API
        public bool HasOneSecBars(IReplayDataItem replayDataItem)
        {
            var path = ReplayDataManagerSaver.CreateDbFileName(replayDataItem.Id, replayDataItem.Name, replayDataItem.Start);
            var conn = this.CreateConnection4OneSecBarsForRead("Backtests/" + path);
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql.ONE_SEC_BAR_SELECT_TOP_ONE;
            using (var rdr = cmd.ExecuteReader())
            {
                if (rdr.Read())
                    return true;
            }
            return false;
        }
#endif

#if UNRESOLVED_API
        public List<Bar> GetOneSecBars(
            IReplayDataItem replayDataItem,
            Instrument instrument,
            int internalInstId,
            DateTime fromDt,
            DateTime toDt)
        {
            var result = new List<Bar>();
            List<int> ids;
            // With no instrument, the first instrument of the item is used to build the bars; the
            // query always filters by internalInstId, not by the ids list.
            if (instrument == null)
            {
                instrument = (Instrument)replayDataItem.Instruments.First();
                ids = new List<int> { internalInstId };
            }
            else
            {
                var insts = this._replayDataManager.GetInstrumentFromSymbol(instrument);
                ids = insts.Select(i => this._replayDataManager.LookupInternalIdFromInstrument(i)).ToList();
            }

            var path = ReplayDataManagerSaver.CreateDbFileName(replayDataItem.Id, replayDataItem.Name, replayDataItem.Start);
            var conn = this.CreateConnection4OneSecBarsForRead("Backtests/" + path);
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql.ONE_SEC_BAR_SELECT;
            cmd.Parameters.AddWithValue("$InstrumentID", internalInstId);
            cmd.Parameters.AddWithValue("$fromDate", fromDt);
            cmd.Parameters.AddWithValue("$toDate", toDt);

            using (var rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    var bar = new Bar(instrument);
                    bar.Time = rdr.GetDateTime(ONE_SEC_BAR_POSITION.Date);
                    bar.Open = rdr.GetDouble(ONE_SEC_BAR_POSITION.Open);
                    bar.High = rdr.GetDouble(ONE_SEC_BAR_POSITION.High);
                    bar.Low = rdr.GetDouble(ONE_SEC_BAR_POSITION.Low);
                    bar.Close = rdr.GetDouble(ONE_SEC_BAR_POSITION.Close);
                    bar.Volume = rdr.GetInt32(ONE_SEC_BAR_POSITION.Volume);
                    bar.VolumeLast = rdr.GetInt32(ONE_SEC_BAR_POSITION.VolumeLast);
                    bar.FeedName = rdr.GetString(ONE_SEC_BAR_POSITION.FeedName);

                    result.Add(bar);
                }
            }

            return result;
        }
#endif

#if UNRESOLVED_API
        public List<InstrumentBarData> GetOneSecBars(IReplayDataItem replayDataItem, IInstrument[] instruments)
        {
            var instrumentBarDataList = new List<InstrumentBarData>();
            List<int> internalInstIdList;

            var path = ReplayDataManagerSaver.CreateDbFileName(replayDataItem.Id, replayDataItem.Name, replayDataItem.Start);
            using (var conn = CreateConnection4OneSecBarsForRead("Backtests/" + path))
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql.ONE_SEC_BAR_SELECT_BY_INSTRUMENT;

                    foreach (var instrumentEntry in instruments)
                    {
                        var instrumentItem = instrumentEntry;
                        var resultByInstrument = new InstrumentBarData(instrumentItem);

                        // A null entry stands for the item's first instrument; otherwise every
                        // instrument that shares the symbol is queried, and its bars are merged
                        // into one result.
                        if (instrumentItem == null)
                        {
                            instrumentItem = replayDataItem.Instruments.First();
                            internalInstIdList = new List<int> { this._replayDataManager.LookupInternalIdFromInstrument(instrumentItem) };
                        }
                        else
                        {
                            var instrumentList = this._replayDataManager.GetInstrumentFromSymbol(instrumentItem);
                            internalInstIdList = instrumentList.Select(i => this._replayDataManager.LookupInternalIdFromInstrument(i)).ToList();
                        }

                        foreach (var internalInstIdItem in internalInstIdList)
                        {
                            // The parameters are cleared and set again because one command is
                            // reused for each internal id.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("$InstrumentID", internalInstIdItem);

                            using (var rdr = cmd.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    var bar = new Bar(instrumentItem);
                                    bar.Time = rdr.GetDateTime(ONE_SEC_BAR_POSITION.Date);
                                    bar.Open = rdr.GetDouble(ONE_SEC_BAR_POSITION.Open);
                                    bar.High = rdr.GetDouble(ONE_SEC_BAR_POSITION.High);
                                    bar.Low = rdr.GetDouble(ONE_SEC_BAR_POSITION.Low);
                                    bar.Close = rdr.GetDouble(ONE_SEC_BAR_POSITION.Close);
                                    bar.Volume = rdr.GetInt32(ONE_SEC_BAR_POSITION.Volume);
                                    bar.VolumeLast = rdr.GetInt32(ONE_SEC_BAR_POSITION.VolumeLast);
                                    bar.FeedName = rdr.GetString(ONE_SEC_BAR_POSITION.FeedName);
                                    resultByInstrument.SetBar(bar);
                                }
                            }
                        }
                        instrumentBarDataList.Add(resultByInstrument);
                    }
                }
            }
            return instrumentBarDataList;
        }
#endif

        /// <summary>
        /// The returned reader owns the connection and closes it when disposed.
        /// </summary>
        public QuotesReader GetQuotes(
            IReplayDataItem replayDataItem,
            IInstrument instrument,
            int internalInstId,
            DateTime fromDateTime,
            DateTime toDateTime)
        {
            var conn = this.CreateConnection4QuotesForRead(GetDbPath(replayDataItem));
            var result = new QuotesReader(
                conn, instrument, internalInstId, fromDateTime, toDateTime);

            return result;
        }

#if UNRESOLVED_API
        private void LogLockedDatabase(string msg)
        {
            Log.Warn($"{msg} is locked by an other process, and will probably be repaired again");
        }
#endif
        #endregion

        #region Helpers

#if UNRESOLVED_API
        private static string CreateStoreKey(IInstrument instrument, ITimeFrame timeFrame)
        {
            return instrument.Symbol + "|" + timeFrame.BarsPeriodType + "|" + timeFrame.BarsPeriodValue;
        }
#endif

        /// <summary> Iterator of persistent quotes form the database </summary>
        public class QuotesReader : IEnumerator<Level1Quote>
        {
            readonly IInstrument instrument;

            SqlCeConnection sqlCeConnection;
            SqlCeCommand sqlCeCommand;
            SqlCeDataReader sqlCeDataReader;

            PersistentLevel1Quote lastQuote;

            #region Constructor

            public QuotesReader(SqlCeConnection connection,
                                IInstrument instrument,
                                int internalInstId,
                                DateTime fromDateTime,
                                DateTime toDateTime)
            {
                this.instrument = instrument;

                sqlCeConnection = connection;
                sqlCeCommand = sqlCeConnection.CreateCommand();
                sqlCeCommand.CommandText = sql.QUOTES_SELECT;
                sqlCeCommand.Parameters.AddWithValue("$InstrumentID", internalInstId);
                sqlCeCommand.Parameters.AddWithValue("$fromDate", fromDateTime);
                sqlCeCommand.Parameters.AddWithValue("$toDate", toDateTime);
                sqlCeDataReader = sqlCeCommand.ExecuteReader();
            }

            #endregion

            #region IEnumerator<Quote>

            public Level1Quote Current { get { return this.lastQuote; } }

            #endregion

            public void Dispose()
            {
                // The command is disposed before the reader it opened.
                sqlCeCommand.Dispose();
                sqlCeDataReader.Dispose();
                sqlCeConnection.Dispose();
            }

            object System.Collections.IEnumerator.Current { get { return this.lastQuote; } }

            public bool MoveNext()
            {
                while (true)
                {
                    if (!sqlCeDataReader.Read())
                        return false;

                    this.lastQuote = new PersistentLevel1Quote(new Level1Quote(instrument));

                    this.lastQuote.SetTimestamp(sqlCeDataReader.GetDateTime(0));
                    this.lastQuote.SetBidPrice(sqlCeDataReader.GetDouble(1));
                    this.lastQuote.SetAskPrice(sqlCeDataReader.GetDouble(2));
                    this.lastQuote.SetVolume(sqlCeDataReader.GetInt32(3));
                    this.lastQuote.SetLastPrice(sqlCeDataReader.GetDouble(4));
                    this.lastQuote.FeedName = sqlCeDataReader.GetString(5);
                    this.lastQuote.VolumeLast = sqlCeDataReader.GetInt32(6);

                    // A row whose bid, ask, last and both volumes are all negative is skipped; one
                    // non-negative field is enough to return the row.
                    if (this.lastQuote.BidPrice < 0 &&
                        this.lastQuote.AskPrice < 0 &&
                        this.lastQuote.LastPrice < 0 &&
                        this.lastQuote.Volume < 0 &&
                        this.lastQuote.VolumeLast < 0)
                        continue;

                    return true;
                }
            }

            public void Reset()
            {
                throw new NotSupportedException();
            }
        }
        #endregion
    }

    #endregion
}
