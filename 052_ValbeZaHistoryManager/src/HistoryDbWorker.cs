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
    /// <summary>
    /// Works on the per-datafeed history store. It reads and writes bars and ticks, tracks the
    /// requested ranges and the start dates, and keeps bar updates. Every member is marked
    /// NoInlining, so each call keeps its own stack frame.
    /// </summary>
    internal class HistoryDbWorker
    {
        private static readonly Regex JournalModeRegex =
            new Regex("PRAGMA journal_mode\\s+=\\s+(\\w+)", RegexOptions.Compiled);

        /// <summary>
        /// This value has DateTimeKind.Unspecified. DateTime subtraction ignores Kind, so a UTC or
        /// local timestamp is measured from this instant unchanged, with no time zone conversion.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1);

        private readonly ICore Core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HistoryDbWorker(ICore core)
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRange GetTicksRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return default(DataRange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTimeRange GetBarsDateRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTimeRange GetTicksDateRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasHistoryData(Guid datafeedId)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHistoryData(Guid datafeedId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHistoryData(Guid datafeedId, DatafeedHistoryRequest request, bool bClearTicks)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearHistoryData(Guid datafeedId, IInstrument instrument)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Bar> DeleteHistoryBars(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatafeedTickData> DeleteHistoryTicks(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearBarsForRequest(Guid datafeedId, DatafeedHistoryRequest request)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearTicksForRequest(Guid datafeedId, DatafeedHistoryRequest request)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrepareDatabase(HistoryDbConnString connString)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBars2DB(Guid datafeedId, DatafeedHistoryRequest request, IList<Bar> bars, bool canClearData)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddTicksPerDay2DB(Guid datafeedId, DatafeedHistoryRequest request,
            IEnumerable<DatafeedTickData> ticks, DateTime date)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOldTicks(Guid datafeedId, DatafeedHistoryRequest request, DateTime date)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetDatafeedTagFromDb(Guid datafeedId, DatafeedHistoryRequest request, bool isTicks)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Bar> GetBarsFromDb(Guid datafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Bar> GetBarsFromDb(Guid datafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly, DateTime endDt)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddQueryParameters(SqliteCommand command, DatafeedHistoryRequest request, bool isTicks, DateTime startDt)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AdjustPacketDuration(ref TimeSpan packetDuration, long batchSize)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatafeedTickData> GetTicksFromDb(Guid datafeedId, DateTime startDt, DateTime endDt,
            DatafeedHistoryRequest request)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRange GetRequestedBarsRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return default(DataRange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRequestedBarsData(Guid datafeedId, DatafeedHistoryRequest request, DataRange dataRange)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRange GetRequestedTicksRange(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return default(DataRange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRequestedTicksData(Guid datafeedId, DatafeedHistoryRequest request, DataRange dataRange)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetNtbStartDate(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return default(DateTime);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNtbStartDate(Guid datafeedId, DatafeedHistoryRequest request, DateTime ntbStartDate)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertDatafeedsTags(object data, bool isTicks)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTimeSpan2Much(TimeSpan ts, ITimeFrame timeFrame)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsTimeSpan2Much4Ticks(TimeSpan ts)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBar(Guid datafeedId, DatafeedHistoryRequest request, Bar bar)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Bar> GetBarUpdates(Guid datafeedId, DatafeedHistoryRequest request, DateTimeRange dateRange)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Bar> GetBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame,
                     IEnumerable<DateTime> timestamps)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TableExists(SqliteCommand command, string tableName)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateTables(HistoryDbConnString connString)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetJournalMode(HistoryDbConnString connString)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqliteConnection OpenConnection(HistoryDbConnString connString, bool readOnly)
        {
            return null;
        }

        /// <summary>
        /// All three out parameters must be assigned before the method returns. That is why they
        /// are set to default(DateTime) and 0 even on a path that reads nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadDataRange(DatafeedHistoryRequest request, IDbCommand command, out DateTime startDt, out DateTime endDt, out int count)
        {
            startDt = default(DateTime);
            endDt = default(DateTime);
            count = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CountBars(DatafeedHistoryRequest request, SqliteCommand command, DateTime startDt, DateTime endDt)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBars(IList<Bar> bars, HistoryDbConnString connString, DatafeedHistoryRequest request, bool canClearData)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBarUpdate(DatafeedHistoryRequest request, Bar bar, HistoryDbConnString connString)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DeleteBarUpdates(HistoryDbConnString connString, IInstrument instrument, IEnumerable<DateTime> timestamps)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddBarParameters(DatafeedHistoryRequest request, SqliteCommand command, Bar bar)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrepareInsertCommand(SqliteCommand command)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunMaintenance(IDbCommand command)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTicksPerDay2DbHelper(IEnumerable<DatafeedTickData> ticks,
            HistoryDbConnString historyDbConnString, DatafeedHistoryRequest request, DateTime date)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqliteConnection OpenTicksConnection(HistoryDbConnString connString, bool readOnly)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long ToStoredTime(DateTime timestamp, IInstrument instrument)
        {
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime FromStoredTime(long storedTime, IInstrument instrument, ITimeFrame timeFrame)
        {
            return default(DateTime);
        }
    }
}
