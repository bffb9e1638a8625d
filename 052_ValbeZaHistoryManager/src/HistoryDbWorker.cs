/*
 * Keeps bar, bar-update and tick history in SQLite files and reads it back, with a key/value Info
 * table in each file that holds metadata such as requested ranges, the NTB start date and a
 * datafeed tag. Each call first builds a HistoryDbConnString from Core, the datafeed id and the
 * request. Readers, and some writers, return early with an empty, null or default result when that
 * string is not valid. AddBars2DB, AddTicksPerDay2DB, SetNtbStartDate and UpdateBar make a new one
 * with Create instead. Opening a connection for writing first creates any missing tables and
 * switches the file to WAL. Times are stored as integer milliseconds after 1970-01-01, so stored
 * rows and query bounds are compared as those integers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using Microsoft.Data.Sqlite;

namespace ValbeZa.HistoryManager
{
    internal class HistoryDbWorker
    {
        private static readonly Regex JournalModeRegex =
            new Regex("PRAGMA journal_mode\\s+=\\s+(\\w+)", RegexOptions.Compiled);

        /// <summary>
        /// Zero point of stored time. The Kind of the DateTime plays no part, because subtraction
        /// and AddTicks ignore it.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1);

        /// <summary>
        /// Used to build connection strings, to find the data directory and to reach the history
        /// manager for the current datafeed.
        /// </summary>
        private readonly ICore Core;

        /// <summary>
        /// Bars read from the database in one packet, and bars asked of a datafeed in one request.
        /// </summary>
        internal const int MaxBarsPerPacket = 5000;
        /// <summary>
        /// IsTimeSpan2Much compares the number of bars that fit in a span against this limit.
        /// </summary>
        internal const int MaxBarsPerRequest = 10000;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HistoryDbWorker(ICore core)
        {
            Core = core;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            // The history root is created once; every database file lives below it.
            System.IO.Directory.CreateDirectory(ATHelper.Instance.OEMHomePath);
        }

        /// <summary>
        /// Reads MIN, MAX and COUNT of tick times in one query. An empty table gives default dates
        /// with a count of 0, and so does a connection string that is not valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRange GetTicksRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (!connString.IsValid)
                return default(DataRange);

            // Passing true opens the file read-only, so a lookup never creates a database or its
            // tables.
            using (var connection = OpenTicksConnection(connString, true))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MIN(Time), MAX(Time), COUNT(*) FROM Ticks";
                ReadDataRange(request, command, out var startDt, out var endDt, out var count);
                return new DataRange(new DateTimeRange(startDt, endDt), count);
            }
        }

        /// <summary>
        /// Returns null both when no database can be addressed and when the Bars table is empty.
        /// ReadDataRange leaves the count at 0 in that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTimeRange GetBarsDateRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (!connString.IsValid)
                return null;

            using (var connection = OpenConnection(connString, true))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MIN(Time), MAX(Time), COUNT(*) FROM Bars";
                ReadDataRange(request, command, out var startDt, out var endDt, out var count);
                return count == 0 ? null : new DateTimeRange(startDt, endDt);
            }
        }

        /// <summary>
        /// Turns the empty case of GetTicksRange into null, so both date-range getters answer "no
        /// data" the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTimeRange GetTicksDateRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var range = GetTicksRange(datafeedId, request);
            return range.Count == 0 ? null : range.DateRange;
        }

        /// <summary>
        /// Answers true as soon as one .sqlite3 file is found anywhere below the history root.
        /// MoveNext stops at the first match, so the rest of the tree is not walked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasHistoryData(Guid datafeedId)
        {
            var root = ATHelper.Instance.OEMHomePath;
            return System.IO.Directory.Exists(root)
                && System.IO.Directory.EnumerateFiles(root, "*.sqlite3", System.IO.SearchOption.AllDirectories).GetEnumerator().MoveNext();
        }

        /// <summary>
        /// Removes the whole history root with everything below it. Init then recreates it empty,
        /// so later writes still find their root directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHistoryData(Guid datafeedId)
        {
            var root = ATHelper.Instance.OEMHomePath;
            if (System.IO.Directory.Exists(root))
                System.IO.Directory.Delete(root, true);
            Init();
        }

        /// <summary>
        /// Bars are always cleared, and ticks only when bClearTicks is set. Both helpers also empty
        /// Info, which drops the stored requested ranges, NTB start date and tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHistoryData(Guid datafeedId, DatafeedHistoryRequest request, bool bClearTicks)
        {
            ClearBarsForRequest(datafeedId, request);
            if (bClearTicks)
                ClearTicksForRequest(datafeedId, request);
        }

        /// <summary>
        /// Deletes the directory of one instrument below History_V2 in the core data directory,
        /// with all database files in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHistoryData(Guid datafeedId, IInstrument instrument)
        {
            var dir = HistoryDbConnString.GetDbDir(datafeedId, instrument, System.IO.Path.Combine(Core.GetDataDirectory(), "History_V2"));
            if (System.IO.Directory.Exists(dir))
                System.IO.Directory.Delete(dir, true);
        }

        /// <summary>
        /// Deletes bars with Time from request.FromDate to request.ToDate, both ends included. The
        /// bars are read first with isMarketTimeOnly false, so the returned list covers every
        /// deleted row and not only market-hours bars. When nothing was read, no DELETE runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Bar> DeleteHistoryBars(Guid datafeedId, DatafeedHistoryRequest request)
        {
            // The deleted bars are handed back, so a caller can restore or report them.
            var bars = new List<Bar>(GetBarsFromDb(datafeedId, request, false));
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (!connString.IsValid || bars.Count == 0)
                return bars;

            using (var connection = OpenConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Bars WHERE Time >= $start AND Time <= $end";
                // Sets $start to FromDate and $end to ToDate, matching the inclusive range that
                // GetBarsFromDb just read.
                AddQueryParameters(command, request, false, request.FromDate);
                command.ExecuteNonQuery();
            }
            return bars;
        }

        /// <summary>
        /// Works like DeleteHistoryBars but for ticks. The read and the delete both use FromDate to
        /// ToDate inclusive, so the returned ticks are the rows removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatafeedTickData> DeleteHistoryTicks(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var ticks = new List<DatafeedTickData>(GetTicksFromDb(datafeedId, request.FromDate, request.ToDate, request));
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (!connString.IsValid || ticks.Count == 0)
                return ticks;

            using (var connection = OpenTicksConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Ticks WHERE Time >= $start AND Time <= $end";
                AddQueryParameters(command, request, true, request.FromDate);
                command.ExecuteNonQuery();
            }
            return ticks;
        }

        /// <summary>
        /// Both statements run in one command text. The file is opened for writing, so tables
        /// missing beforehand are created and then emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearBarsForRequest(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (!connString.IsValid)
                return;

            using (var connection = OpenConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Bars; DELETE FROM Info;";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Empties Ticks and Info in the tick database. The bar database is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearTicksForRequest(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (!connString.IsValid)
                return;

            using (var connection = OpenTicksConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Ticks; DELETE FROM Info;";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Table creation comes before the journal-mode change, and each runs on its own short
        /// connection. Both steps are safe to repeat, so every write open calls this again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrepareDatabase(HistoryDbConnString connString)
        {
            CreateTables(connString);
            SetJournalMode(connString);
        }

        /// <summary>
        /// A null list returns before anything is touched. An empty list writes no rows, but it
        /// still widens the stored requested range below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBars2DB(Guid datafeedId, DatafeedHistoryRequest request, IList<Bar> bars, bool canClearData)
        {
            if (bars == null)
                return;

            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (!connString.IsValid)
                connString = HistoryDbConnString.Create(Core, datafeedId, request, DbDataKind.Bars);

            WriteBars(bars, connString, request, canClearData);

            // The requested range grows by this request, whether or not the datafeed had bars for
            // all of it, so the same range is not asked for again.
            var requested = GetRequestedBarsRange(datafeedId, request);
            var start = request.FromDate;
            var end = request.ToDate;
            if (requested.DateRange != null && requested.Count > 0)
            {
                if (requested.DateRange.Begin < start) start = requested.DateRange.Begin;
                if (requested.DateRange.End > end) end = requested.DateRange.End;
            }
            // Builds the connection string again. If it is still not valid, nothing is recorded.
            SetRequestedBarsData(datafeedId, request, new DataRange(new DateTimeRange(start, end), requested.Count + bars.Count));
        }

        /// <summary>
        /// Returns the helper's result: false only for a null tick sequence, otherwise true after
        /// the day has been rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddTicksPerDay2DB(Guid datafeedId, DatafeedHistoryRequest request,
            IEnumerable<DatafeedTickData> ticks, DateTime date)
        {
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (!connString.IsValid)
                connString = HistoryDbConnString.Create(Core, datafeedId, request, DbDataKind.Ticks);
            return AddTicksPerDay2DbHelper(ticks, connString, request, date);
        }
        
        /// <summary>
        /// Removes every tick strictly before date. A tick stamped exactly at date stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOldTicks(Guid datafeedId, DatafeedHistoryRequest request, DateTime date)
        {
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (!connString.IsValid)
                return;

            using (var connection = OpenTicksConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Ticks WHERE Time < $date";
                // Parameters are given in stored milliseconds, like the Time column they are
                // compared with.
                command.Parameters.AddWithValue("$date", ToStoredTime(date, request.Instrument));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the tag from the tick or bar database chosen by isTicks. It comes back as the
        /// stored text, or null when the key or the database is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetDatafeedTagFromDb(Guid datafeedId, DatafeedHistoryRequest request, bool isTicks)
        {
            var connString = isTicks
                ? HistoryDbConnString.Build4Ticks(Core, datafeedId, request)
                : HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            return connString.IsValid ? ReadInfo(connString, "DatafeedTag") : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Bar> GetBarsFromDb(Guid datafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly)
        {
            return GetBarsFromDb(datafeedId, request, isMarketTimeOnly, request.ToDate);
        }

        /// <summary>
        /// Reads bars with Time from request.FromDate to endDt, both ends included, in time-sliced
        /// packets. When FromDate is after endDt the loop never runs and the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Bar> GetBarsFromDb(Guid datafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly, DateTime endDt)
        {
            var bars = new List<Bar>();
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (!connString.IsValid)
                return bars;

            var tf = request.TimeFrame;
            using (var connection = OpenConnection(connString, true))
            using (var command = connection.CreateCommand())
            {
                command.CommandText =
                    "SELECT Time, Open, High, Low, Close, Volume FROM Bars WHERE Time >= $start AND Time < $end ORDER BY Time";
                // The range is read in packets, so a long history never comes back in one result.
                var packetDuration = TimeSpan.FromSeconds(Math.Max(1, tf.GetSeconds()) * (double)MaxBarsPerPacket);
                for (var startDt = request.FromDate; startDt <= endDt;)
                {
                    // The query's upper bound is exclusive. The last packet therefore ends 1 ms
                    // after endDt, so a bar stamped exactly at endDt is included. Setting startDt
                    // to that value then ends the loop.
                    var packetEnd = endDt - startDt < packetDuration ? endDt.AddMilliseconds(1) : startDt + packetDuration;
                    // AddQueryParameters clears the parameters and sets $end to ToDate. The next
                    // line must come after it, to replace $end with the packet end.
                    AddQueryParameters(command, request, false, startDt);
                    command.Parameters["$end"].Value = ToStoredTime(packetEnd, request.Instrument);

                    long batchSize = 0;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var time = FromStoredTime(reader.GetInt64(0), request.Instrument, tf);
                            // Counts every row read, including bars the market-hours filter drops,
                            // so packet resizing follows how dense the stored data is.
                            batchSize++;
                            // The filter applies only when an instrument with extended trading
                            // hours is present. Without one, every bar is kept.
                            if (isMarketTimeOnly && request.Instrument != null && request.Instrument.GetExtentedTradingHours() != null
                                && !request.Instrument.IsInMarketHours(time))
                                continue;
                            bars.Add(new Bar(time, reader.GetDouble(1), reader.GetDouble(2), reader.GetDouble(3),
                                reader.GetDouble(4), reader.GetInt64(5)));
                        }
                    }

                    startDt = packetEnd;
                    AdjustPacketDuration(ref packetDuration, batchSize);
                }
            }
            return bars;
        }

        /// <summary>
        /// Clears any earlier parameters so the command can be reused. Callers that need another
        /// upper bound overwrite $end afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddQueryParameters(SqliteCommand command, DatafeedHistoryRequest request, bool isTicks, DateTime startDt)
        {
            command.Parameters.Clear();
            command.Parameters.AddWithValue("$start", ToStoredTime(startDt, request.Instrument));
            command.Parameters.AddWithValue("$end", ToStoredTime(request.ToDate, request.Instrument));
        }

        /// <summary>
        /// Example: a 60-second packet of 300,000 s that returns 1000 rows (fewer than 1250) grows
        /// to 600,000 s for the next packet. A packet returning more than 5000 rows halves it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AdjustPacketDuration(ref TimeSpan packetDuration, long batchSize)
        {
            // A packet that came back too full is halved, one that came back nearly empty is
            // doubled, within one second and about ten years.
            if (batchSize > MaxBarsPerPacket && packetDuration > TimeSpan.FromSeconds(1))
                packetDuration = TimeSpan.FromTicks(packetDuration.Ticks / 2);
            else if (batchSize < MaxBarsPerPacket / 4 && packetDuration < TimeSpan.FromDays(3650))
                packetDuration = TimeSpan.FromTicks(packetDuration.Ticks * 2);
        }

        /// <summary>
        /// Reads ticks from startDt to endDt, both ends included, in one query with no packets. The
        /// request supplies only the database location and the instrument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatafeedTickData> GetTicksFromDb(Guid datafeedId, DateTime startDt, DateTime endDt,
            DatafeedHistoryRequest request)
        {
            var ticks = new List<DatafeedTickData>();
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (!connString.IsValid)
                return ticks;

            using (var connection = OpenTicksConnection(connString, true))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Time, Price, Volume FROM Ticks WHERE Time >= $start AND Time <= $end ORDER BY Time";
                AddQueryParameters(command, request, true, startDt);
                // Replaces the ToDate bound that AddQueryParameters set with the caller's endDt.
                command.Parameters["$end"].Value = ToStoredTime(endDt, request.Instrument);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        ticks.Add(new DatafeedTickData(FromStoredTime(reader.GetInt64(0), request.Instrument, null),
                            reader.GetDouble(1), reader.GetInt64(2)));
            }
            return ticks;
        }

        /// <summary>
        /// The requested ranges are kept in Info under separate keys for bars and ticks. A missing
        /// key or database gives default(DataRange).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRange GetRequestedBarsRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            return connString.IsValid ? ReadRange(connString, "RequestedBars") : default(DataRange);
        }

        /// <summary>
        /// Writes nothing when no bar database can be addressed. Use AddBars2DB to create one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRequestedBarsData(Guid datafeedId, DatafeedHistoryRequest request, DataRange dataRange)
        {
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (connString.IsValid)
                WriteRange(connString, "RequestedBars", dataRange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRange GetRequestedTicksRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            return connString.IsValid ? ReadRange(connString, "RequestedTicks") : default(DataRange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRequestedTicksData(Guid datafeedId, DatafeedHistoryRequest request, DataRange dataRange)
        {
            var connString = HistoryDbConnString.Build4Ticks(Core, datafeedId, request);
            if (connString.IsValid)
                WriteRange(connString, "RequestedTicks", dataRange);
        }

        /// <summary>
        /// The date is stored as millisecond text. A missing value, or no database, gives
        /// default(DateTime).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetNtbStartDate(Guid datafeedId, DatafeedHistoryRequest request)
        {
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            var value = connString.IsValid ? ReadInfo(connString, "NtbStartDate") : null;
            return value == null ? default(DateTime) : FromStoredTime(long.Parse(value), request.Instrument, null);
        }

        /// <summary>
        /// Creates the bar database when needed, so the date can be stored before any bars exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNtbStartDate(Guid datafeedId, DatafeedHistoryRequest request, DateTime ntbStartDate)
        {
            var connString = HistoryDbConnString.Build4Bars(Core, datafeedId, request);
            if (!connString.IsValid)
                connString = HistoryDbConnString.Create(Core, datafeedId, request, DbDataKind.Bars);
            WriteInfo(connString, "NtbStartDate", ToStoredTime(ntbStartDate, request.Instrument).ToString());
        }

        /// <summary>
        /// Acts only on an IBarStore whose instrument, time frame and tag are all set. The request
        /// count is raised to at least 1. The datafeed id falls back to Guid.Empty when the history
        /// manager or datafeed is missing, and nothing is written unless that database already has
        /// a valid connection string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertDatafeedsTags(object data, bool isTicks)
        {
            // The tag travels with the bars or ticks it came with; it is kept as text.
            if (data is IBarStore store && store.Instrument != null && store.TimeFrame != null && store.Tag != null)
            {
                var request = new DatafeedHistoryRequest(store.Instrument, store.TimeFrame, Math.Max(1, store.Count));
                var datafeedId = Core.HistoryManager?.GetCurrentHistoryDatafeed(store.Instrument)?.DatafeedManager?.Id ?? Guid.Empty;
                var connString = isTicks
                    ? HistoryDbConnString.Build4Ticks(Core, datafeedId, request)
                    : HistoryDbConnString.Build4Bars(Core, datafeedId, request);
                if (connString.IsValid)
                    WriteInfo(connString, "DatafeedTag", store.Tag.ToString());
            }
        }

        /// <summary>
        /// True when the span holds more than MaxBarsPerRequest bars of the frame. Example: 7 days
        /// is 604,800 s, which is 10,080 one-minute bars, so the answer is true. Frames of 0
        /// seconds or less always give false, and the division never runs for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTimeSpan2Much(TimeSpan ts, ITimeFrame timeFrame)
        {
            var seconds = timeFrame.GetSeconds();
            return seconds > 0 && ts.TotalSeconds / seconds > MaxBarsPerRequest;
        }

        /// <summary>
        /// Exactly one day is still allowed. Only longer spans count as too much.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsTimeSpan2Much4Ticks(TimeSpan ts)
        {
            // Ticks are asked for one day at a time.
            return ts > TimeSpan.FromDays(1);
        }

        /// <summary>
        /// Bar updates live in their own database kind. That file still uses a Bars table, because
        /// CreateTables makes Bars for every kind except Ticks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBar(Guid datafeedId, DatafeedHistoryRequest request, Bar bar)
        {
            var connString = HistoryDbConnString.Build4BarUpdates(Core, datafeedId, request);
            if (!connString.IsValid)
                connString = HistoryDbConnString.Create(Core, datafeedId, request, DbDataKind.BarUpdates);
            WriteBarUpdate(request, bar, connString);
        }

        /// <summary>
        /// A null dateRange returns every stored update. Otherwise Time must fall within Begin and
        /// End, both ends included. Rows come back in time order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Bar> GetBarUpdates(Guid datafeedId, DatafeedHistoryRequest request, DateTimeRange dateRange)
        {
            var bars = new List<Bar>();
            var connString = HistoryDbConnString.Build4BarUpdates(Core, datafeedId, request);
            if (!connString.IsValid)
                return bars;

            using (var connection = OpenConnection(connString, true))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Time, Open, High, Low, Close, Volume FROM Bars"
                    + (dateRange == null ? "" : " WHERE Time >= $start AND Time <= $end") + " ORDER BY Time";
                if (dateRange != null)
                {
                    command.Parameters.AddWithValue("$start", ToStoredTime(dateRange.Begin, request.Instrument));
                    command.Parameters.AddWithValue("$end", ToStoredTime(dateRange.End, request.Instrument));
                }
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        bars.Add(new Bar(FromStoredTime(reader.GetInt64(0), request.Instrument, request.TimeFrame), reader.GetDouble(1),
                            reader.GetDouble(2), reader.GetDouble(3), reader.GetDouble(4), reader.GetInt64(5)));
            }
            return bars;
        }

        /// <summary>
        /// The request with count 1 only carries the instrument and time frame needed to find the
        /// file. Passing no range returns all updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Bar> GetBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame)
        {
            return GetBarUpdates(datafeedId, new DatafeedHistoryRequest(instrument, timeFrame, 1), null);
        }

        /// <summary>
        /// Runs one DELETE per timestamp when the update database can be addressed. Timestamps with
        /// no matching row are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame,
                     IEnumerable<DateTime> timestamps)
        {
            var connString = HistoryDbConnString.Build4BarUpdates(Core, datafeedId, new DatafeedHistoryRequest(instrument, timeFrame, 1));
            if (connString.IsValid)
                DeleteBarUpdates(connString, instrument, timestamps);
        }

        /// <summary>
        /// Replaces the command's text and parameters, so the caller has to set its own again
        /// before reusing the command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TableExists(SqliteCommand command, string tableName)
        {
            command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = $name";
            command.Parameters.Clear();
            command.Parameters.AddWithValue("$name", tableName);
            return Convert.ToInt64(command.ExecuteScalar()) > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateTables(HistoryDbConnString connString)
        {
            // With a primary key, each bar time can occur only once in the table. Without one,
            // Time is only required to be present.
            var key = connString.UsePrimaryKey ? " PRIMARY KEY" : " NOT NULL";
            using (var connection = new SqliteConnection(connString.ConnectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    if (!TableExists(command, "Info"))
                    {
                        // Key is the primary key, which lets WriteInfo's INSERT OR REPLACE
                        // overwrite an existing entry instead of adding a second row.
                        command.CommandText = "CREATE TABLE Info (Key TEXT PRIMARY KEY, Value TEXT)";
                        command.ExecuteNonQuery();
                    }
                    // Every kind other than Ticks gets a Bars table, including bar updates.
                    var table = connString.DataKind == DbDataKind.Ticks ? "Ticks" : "Bars";
                    if (!TableExists(command, table))
                    {
                        command.CommandText = connString.DataKind == DbDataKind.Ticks
                            ? "CREATE TABLE Ticks (Time INTEGER NOT NULL, Price REAL, Volume INTEGER)"
                            : "CREATE TABLE Bars (Time INTEGER" + key + ", Open REAL, High REAL, Low REAL, Close REAL, Volume INTEGER)";
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetJournalMode(HistoryDbConnString connString)
        {
            using (var connection = new SqliteConnection(connString.ConnectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA journal_mode = WAL";
                    command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Only write opens run PrepareDatabase, on separate connections, before the returned
        /// connection opens. A read-only open neither creates the file nor adds its tables. The
        /// caller owns the returned open connection and has to dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqliteConnection OpenConnection(HistoryDbConnString connString, bool readOnly)
        {
            var builder = new SqliteConnectionStringBuilder(connString.ConnectionString)
            {
                Mode = readOnly ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate
            };
            if (!readOnly)
                PrepareDatabase(connString);

            var connection = new SqliteConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// On an empty table, MIN and MAX come back NULL. The IsDBNull check then returns default
        /// dates with a count of 0 instead of failing on GetInt64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadDataRange(DatafeedHistoryRequest request, IDbCommand command, out DateTime startDt, out DateTime endDt, out int count)
        {
            startDt = default(DateTime);
            endDt = default(DateTime);
            count = 0;
            using (var reader = command.ExecuteReader())
            {
                if (!reader.Read() || reader.IsDBNull(0))
                    return;
                startDt = FromStoredTime(reader.GetInt64(0), request.Instrument, request.TimeFrame);
                endDt = FromStoredTime(reader.GetInt64(1), request.Instrument, request.TimeFrame);
                count = reader.GetInt32(2);
            }
        }

        /// <summary>
        /// Counts bars with Time in the range, both ends included. It leaves $start and $end on the
        /// command, and WriteBars' ranged DELETE relies on them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CountBars(DatafeedHistoryRequest request, SqliteCommand command, DateTime startDt, DateTime endDt)
        {
            command.CommandText = "SELECT COUNT(*) FROM Bars WHERE Time >= $start AND Time <= $end";
            command.Parameters.Clear();
            command.Parameters.AddWithValue("$start", ToStoredTime(startDt, request.Instrument));
            command.Parameters.AddWithValue("$end", ToStoredTime(endDt, request.Instrument));
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Replaces stored bars inside one transaction. If anything throws before Commit, disposing
        /// the transaction rolls the batch back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBars(IList<Bar> bars, HistoryDbConnString connString, DatafeedHistoryRequest request, bool canClearData)
        {
            if (bars.Count == 0)
                return;

            using (var connection = OpenConnection(connString, false))
            using (var transaction = connection.BeginTransaction())
            using (var command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                // The range is taken from the first and last elements, so the list is expected to
                // be in time order. The swap below also handles a list in reverse order. Example:
                // bars from 10:05 down to 10:00 give the range 10:00–10:05.
                var first = bars[0].Timestamp;
                var last = bars[bars.Count - 1].Timestamp;
                if (first > last)
                {
                    var t = first; first = last; last = t;
                }

                // The bars of the range are replaced; with canClearData the whole table is, since
                // the datafeed's answer is then the new truth.
                if (canClearData || CountBars(request, command, first, last) > 0)
                {
                    command.CommandText = canClearData ? "DELETE FROM Bars" : "DELETE FROM Bars WHERE Time >= $start AND Time <= $end";
                    command.ExecuteNonQuery();
                }

                // Clears the DELETE parameters and adds empty insert parameters that every loop
                // step refills.
                PrepareInsertCommand(command);
                foreach (var bar in bars)
                {
                    AddBarParameters(request, command, bar);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
                command.Transaction = null;
                RunMaintenance(command);
            }
        }

        /// <summary>
        /// Replaces any row with the bar's time by the new bar, without a transaction. A crash
        /// between the DELETE and the INSERT can leave that time with no row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBarUpdate(DatafeedHistoryRequest request, Bar bar, HistoryDbConnString connString)
        {
            using (var connection = OpenConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Bars WHERE Time = $time";
                command.Parameters.AddWithValue("$time", ToStoredTime(bar.Timestamp, request.Instrument));
                command.ExecuteNonQuery();
                PrepareInsertCommand(command);
                AddBarParameters(request, command, bar);
                command.ExecuteNonQuery();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DeleteBarUpdates(HistoryDbConnString connString, IInstrument instrument, IEnumerable<DateTime> timestamps)
        {
            using (var connection = OpenConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Bars WHERE Time = $time";
                foreach (var timestamp in timestamps)
                {
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("$time", ToStoredTime(timestamp, instrument));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Looks up parameters by name, so PrepareInsertCommand must have added them first. Times
        /// go in as stored milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddBarParameters(DatafeedHistoryRequest request, SqliteCommand command, Bar bar)
        {
            command.Parameters["$time"].Value = ToStoredTime(bar.Timestamp, request.Instrument);
            command.Parameters["$open"].Value = bar.Open;
            command.Parameters["$high"].Value = bar.High;
            command.Parameters["$low"].Value = bar.Low;
            command.Parameters["$close"].Value = bar.Close;
            command.Parameters["$volume"].Value = bar.Volume;
        }

        /// <summary>
        /// The parameters are added without values, so one command can be run once per bar with new
        /// values each time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrepareInsertCommand(SqliteCommand command)
        {
            command.CommandText =
                "INSERT INTO Bars (Time, Open, High, Low, Close, Volume) VALUES ($time, $open, $high, $low, $close, $volume)";
            command.Parameters.Clear();
            foreach (var name in new[] { "$time", "$open", "$high", "$low", "$close", "$volume" })
                command.Parameters.Add(new SqliteParameter { ParameterName = name });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunMaintenance(IDbCommand command)
        {
            command.CommandText = "PRAGMA optimize";
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites one calendar day: rows from midnight of date up to, but not including, the next
        /// midnight are deleted, then the given ticks are inserted as they come. A null sequence
        /// changes nothing and returns false. An empty one clears the day and returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTicksPerDay2DbHelper(IEnumerable<DatafeedTickData> ticks,
            HistoryDbConnString historyDbConnString, DatafeedHistoryRequest request, DateTime date)
        {
            if (ticks == null)
                return false;

            using (var connection = OpenTicksConnection(historyDbConnString, false))
            using (var transaction = connection.BeginTransaction())
            using (var command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                // The day's ticks replace whatever was stored for that day.
                command.CommandText = "DELETE FROM Ticks WHERE Time >= $start AND Time < $end";
                command.Parameters.AddWithValue("$start", ToStoredTime(date.Date, request.Instrument));
                command.Parameters.AddWithValue("$end", ToStoredTime(date.Date.AddDays(1), request.Instrument));
                command.ExecuteNonQuery();

                command.CommandText = "INSERT INTO Ticks (Time, Price, Volume) VALUES ($time, $price, $volume)";
                foreach (var tick in ticks)
                {
                    // Parameters are rebuilt for each tick. The DELETE bounds are cleared away
                    // before the first insert.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("$time", ToStoredTime(tick.Timestamp, request.Instrument));
                    command.Parameters.AddWithValue("$price", tick.Price);
                    command.Parameters.AddWithValue("$volume", tick.Volume);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Tick databases open exactly like the others. The connection string's DataKind decides
        /// which table PrepareDatabase creates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqliteConnection OpenTicksConnection(HistoryDbConnString connString, bool readOnly)
        {
            return OpenConnection(connString, readOnly);
        }

        /// <summary>
        /// Opens for writing so that PrepareDatabase makes sure Info exists. A read on a fresh file
        /// therefore returns null instead of failing on a missing table.
        /// </summary>
        private static string ReadInfo(HistoryDbConnString connString, string key)
        {
            using (var connection = OpenConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Value FROM Info WHERE Key = $key";
                command.Parameters.AddWithValue("$key", key);
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// Adds the key or overwrites its value, thanks to the primary key on Key.
        /// </summary>
        private static void WriteInfo(HistoryDbConnString connString, string key, string value)
        {
            using (var connection = OpenConnection(connString, false))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "INSERT OR REPLACE INTO Info (Key, Value) VALUES ($key, $value)";
                command.Parameters.AddWithValue("$key", key);
                command.Parameters.AddWithValue("$value", value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A range is kept as "begin;end;count" in stored time.
        /// </summary>
        private static DataRange ReadRange(HistoryDbConnString connString, string key)
        {
            // Example: "86400000;172800000;24" reads back as 1970-01-02 to 1970-01-03 with count
            // 24.
            var value = ReadInfo(connString, key);
            if (value == null)
                return default(DataRange);
            var parts = value.Split(';');
            return new DataRange(
                new DateTimeRange(FromStoredTime(long.Parse(parts[0]), null, null), FromStoredTime(long.Parse(parts[1]), null, null)),
                int.Parse(parts[2]));
        }

        /// <summary>
        /// Range.DateRange must not be null, because both of its ends are written.
        /// </summary>
        private static void WriteRange(HistoryDbConnString connString, string key, DataRange range)
        {
            WriteInfo(connString, key, ToStoredTime(range.DateRange.Begin, null) + ";" + ToStoredTime(range.DateRange.End, null) + ";" + range.Count);
        }

        /// <summary>
        /// Whole milliseconds after 1970-01-01. Example: 1970-01-02 00:00 gives 86,400,000. Integer
        /// division drops any sub-millisecond part, truncating toward zero for times before 1970.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long ToStoredTime(DateTime timestamp, IInstrument instrument)
        {
            return (timestamp - UnixEpoch).Ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// The exact inverse of ToStoredTime at millisecond precision. Example: 86,400,000 gives
        /// 1970-01-02 00:00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime FromStoredTime(long storedTime, IInstrument instrument, ITimeFrame timeFrame)
        {
            return UnixEpoch.AddTicks(storedTime * TimeSpan.TicksPerMillisecond);
        }
    }
}
