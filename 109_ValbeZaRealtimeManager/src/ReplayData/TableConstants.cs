namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// Names of the replay database and of its tables' command parameters.
    /// </summary>
    internal static class TableConstants
    {
        /// <summary>Prefix of the replay database files: ValbeZa.ReplayData.date.name.id.sdf.</summary>
        public const string ReplayDatabase = "ValbeZa.ReplayData";

        /// <summary>Recorded Level 1 quotes.</summary>
        public static class Replay
        {
            public const string InstId = "@InstId";
            public const string Timestamp = "@Timestamp";
            public const string Bid = "@Bid";
            public const string Ask = "@Ask";
            public const string Volume = "@Volume";
            public const string Last = "@Last";
            public const string FeedName = "@FeedName";
            public const string VolumeLast = "@VolumeLast";
        }

        /// <summary>Recorded one-second bars.</summary>
        public static class ONE_SEC_BAR
        {
            public const string Instrument_Id = "@Instrument_Id";
            public const string Date = "@Date";
            public const string Open = "@Open";
            public const string High = "@High";
            public const string Low = "@Low";
            public const string Close = "@Close";
            public const string Volume = "@Volume";
            public const string VolumeLast = "@VolumeLast";
            public const string FeedName = "@FeedName";
        }

        /// <summary>Recorded bid and ask changes.</summary>
        public static class AskBid
        {
            public const string InstrumentId = "@InstrumentId";
            public const string Timestamp = "@Timestamp";
            public const string Bid = "@Bid";
            public const string Ask = "@Ask";
        }
    }

    /// <summary>
    /// Column positions of the one-second bar queries (ONE_SEC_BAR_SELECT*).
    /// </summary>
    internal static class ONE_SEC_BAR_POSITION
    {
        public const int Date = 0;
        public const int Open = 1;
        public const int High = 2;
        public const int Low = 3;
        public const int Close = 4;
        public const int Volume = 5;
        public const int VolumeLast = 6;
        public const int FeedName = 7;
    }

    /// <summary>
    /// The replay database's SQL: tables Quotes, OneSecBars and AskBid, and the commands on them. The
    /// parameters are those of TableConstants; the readers' column orders are those the saver reads.
    /// </summary>
    internal static class sql
    {
        public const string QUOTES_CREATE =
            "CREATE TABLE Quotes (Timestamp datetime NOT NULL, InstId int NOT NULL, Bid float, Ask float, Volume int, Last float, FeedName nvarchar(100), VolumeLast int)";
        public const string QUOTES_INDEX = "CREATE INDEX IX_Quotes_Timestamp ON Quotes (Timestamp)";
        public const string ONE_SEC_BAR_CREATE =
            "CREATE TABLE OneSecBars (Instrument_Id int NOT NULL, Date datetime NOT NULL, [Open] float, High float, Low float, [Close] float, Volume int, VolumeLast int, FeedName nvarchar(100))";
        public const string ASK_BID_CREATE =
            "CREATE TABLE AskBid (Timestamp datetime NOT NULL, InstrumentId int NOT NULL, Bid float, Ask float)";

        public const string QUOTES_INSERT =
            "INSERT INTO Quotes (Timestamp, InstId, Bid, Ask, Volume, Last, FeedName, VolumeLast) VALUES (@Timestamp, @InstId, @Bid, @Ask, @Volume, @Last, @FeedName, @VolumeLast)";
        public const string QUOTES_SELECT =
            "SELECT Timestamp, Bid, Ask, Volume, Last, FeedName, VolumeLast FROM Quotes WHERE InstId = $InstrumentID AND Timestamp >= $fromDate AND Timestamp <= $toDate ORDER BY Timestamp";
        public const string QUOTES_SELECT_FROM_TIME =
            "SELECT Timestamp, InstId, Bid, Ask, Volume, Last, FeedName, VolumeLast FROM Quotes WHERE Timestamp >= @timestamp ORDER BY Timestamp";
        public const string QUOTES_SELECT_DISTINCT = "SELECT DISTINCT InstId FROM Quotes";

        public const string ONE_SEC_BAR_INSERT =
            "INSERT INTO OneSecBars (Instrument_Id, Date, [Open], High, Low, [Close], Volume, VolumeLast, FeedName) VALUES (@Instrument_Id, @Date, @Open, @High, @Low, @Close, @Volume, @VolumeLast, @FeedName)";
        public const string ONE_SEC_BAR_SELECT =
            "SELECT Date, [Open], High, Low, [Close], Volume, VolumeLast, FeedName FROM OneSecBars WHERE Instrument_Id = $InstrumentID AND Date >= $fromDate AND Date <= $toDate ORDER BY Date";
        public const string ONE_SEC_BAR_SELECT_BY_INSTRUMENT =
            "SELECT Date, [Open], High, Low, [Close], Volume, VolumeLast, FeedName FROM OneSecBars WHERE Instrument_Id = $InstrumentID ORDER BY Date";
        public const string ONE_SEC_BAR_SELECT_TOP_ONE = "SELECT TOP 1 Date FROM OneSecBars";

        public const string ASK_BID_INSERT =
            "INSERT INTO AskBid (Timestamp, InstrumentId, Bid, Ask) VALUES (@Timestamp, @InstrumentId, @Bid, @Ask)";
        /// <summary>A quote with a bid and an ask: the recorder writes them into Quotes.</summary>
        public const string QUOTES_ASK_BID_SELECT_TOP_1 = "SELECT TOP 1 Timestamp FROM Quotes WHERE Bid > 0 AND Ask > 0";
        public const string ASK_BID_SELECT_FROM_TIME =
            "SELECT Timestamp, InstrumentId, Bid, Ask FROM AskBid WHERE Timestamp >= @timestamp ORDER BY Timestamp";
    }
}
