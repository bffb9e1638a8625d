/*
 * Reads and writes the trading journal's strategy tags and trade ratings in the shared SQL
 * database, links them to trade-state rows, and assembles journal items for display. Each public
 * method opens its own SharedDbConnection, runs one or two commands and disposes the connection,
 * so calls share no state and can come in any order. GetTradingJournalData first loads trade
 * states through the ExecuteTradeStatesJournal helper. It then opens a second connection to read
 * tag and rating ids from the journal view, and a third query on that same connection fills in
 * rating details. TradingJournalTag, TradeRating and TradingJournalDataQuerySettings are the data
 * carriers passed into and out of these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;
using ValbeZa.Plugins;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.Plugins.TradesPlugins.EntryExitTimeHistograms;
using ValbeZa.API;
using ValmeTor.Shared;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// Holds no open connection between calls; every method builds a fresh SharedDbConnection
    /// inside a using block, so nothing stays open when it returns or throws.
    /// </summary>
    internal sealed class TradingJournalDbWorker
    {
        private readonly ICore _core;
        public TradingJournalDbWorker(ICore core)
        {
            _core = core;
        }

        /// <summary>
        /// Only the Tag text is written; the row's Id comes from the database, and the passed
        /// object's Id is left unchanged. Reload with GetAllTags to learn it.
        /// </summary>
        public void SaveTag(TradingJournalTag tag)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"INSERT INTO [dbo].[ValmeTor.TradingJournal.StrategyTag] 
                    ([Tag])                              
 VALUES
                    (@fTag)";

                command.Parameters.AddWithValue("@fTag", tag.Tag);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The IF NOT EXISTS guard makes deletion conditional: a tag still referenced by any
        /// TradeState row through StrategyTagId is left in place, and the call returns without
        /// error or any signal that nothing was deleted.
        /// </summary>
        public void DeleteTag(TradingJournalTag tag)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"IF NOT EXISTS (SELECT 1 FROM [dbo].[ValmeTor.TradingJournal.TradeState] WHERE StrategyTagId = @fId)
     DELETE FROM [dbo].[ValmeTor.TradingJournal.StrategyTag] WHERE Id = @fId";

                command.Parameters.AddWithValue("@fId", tag.Id);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every tag row with no filtering or ordering clause, so row order is whatever the
        /// database yields; an empty table gives an empty list, not null.
        /// </summary>
        public List<TradingJournalTag> GetAllTags()
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                // The Tag column is cast to nvarchar(255) so the reader can return it through
                // GetString at ordinal 1; by the CAST rules, text longer than 255 characters comes
                // back cut to that length.
                command.CommandText = @"SELECT Id, cast(Tag as nvarchar(255)) as Tag FROM [dbo].[ValmeTor.TradingJournal.StrategyTag]";

                using (var reader = command.ExecuteReader())
                {
                    var result = new List<TradingJournalTag>();
                        
                    while (reader.Read())
                    {
                        result.Add(
                            new TradingJournalTag()
                            {
                                Id = reader.GetInt32(0),
                                Tag = TradingJournalDbWorker.ReadString(reader, 1)
                            });
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// The rating class is stored as the enum's name via ToString, which is the form
        /// GetAllRatings later parses back with Enum.Parse, so the two must stay in step.
        /// </summary>
        public void SaveRating(TradeRating rating)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"INSERT INTO [dbo].[ValmeTor.TradingJournal.TradeRating] 
                    ([Rating]
                    ,[RatingClass]
                    ,[RatingDescription])                              
 VALUES
                    (@fRating
                    ,@fRatingClass
                    ,@fRatingDescription)";

                command.Parameters.AddWithValue("@fRating", rating.Rating);
                command.Parameters.AddWithValue("@fRatingClass", rating.Type.ToString());
                command.Parameters.AddWithValue("@fRatingDescription", rating.Text);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes only when no TradeState row uses the rating as its entry, exit or
        /// trade-management rating; a rating referenced in any one of those three columns survives
        /// and the call is silently a no-op.
        /// </summary>
        public void DeleteRating(TradeRating rating)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"
IF NOT EXISTS (SELECT 1 FROM [dbo].[ValmeTor.TradingJournal.TradeState] WHERE EntryRatingId = @fId OR ExitRatingId = @fId OR TradeManagementRatingId = @fId)
DELETE FROM [dbo].[ValmeTor.TradingJournal.TradeRating] WHERE Id = @fId";

                command.Parameters.AddWithValue("@fId", rating.Id);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads every rating row and maps the columns by ordinal: Id at 0, Rating at 1, the
        /// description cast to nvarchar(1024) at 2, and RatingClass at 3.
        /// </summary>
        public List<TradeRating> GetAllRatings()
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"SELECT Id, 
                                            Rating, 
                                            cast (RatingDescription as nvarchar(1024)) as RatingDescription, 
                                            RatingClass 
                                    FROM [dbo].[ValmeTor.TradingJournal.TradeRating]";

                using (var reader = command.ExecuteReader())
                {
                    var result = new List<TradeRating>();

                    while (reader.Read())
                    {
                        result.Add(
                            new TradeRating()
                            {
                                Id = reader.GetInt32(0),
                                Rating = reader.GetDouble(1),
                                Text = TradingJournalDbWorker.ReadString(reader, 2),
                                Type = (TradeRatingType)Enum.Parse(typeof(TradeRatingType), reader.GetString(3))
                            });
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Points trade state id at tag tagId. If no row has that Id, the update matches nothing
        /// and the method still returns normally, because the affected-row count is ignored.
        /// </summary>
        public void EditTagForTradeState(int id, int tagId)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"UPDATE  [ValmeTor.TradingJournal.TradeState]  
                         SET StrategyTagId=@fTagId
                         WHERE Id = @fId";

                command.Parameters.AddWithValue("@fId", id);
                command.Parameters.AddWithValue("@fTagId", tagId);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All three rating columns are overwritten together, so a caller changing one rating must
        /// pass the current ids for the other two or they are replaced.
        /// </summary>
        public void EditRatingForTradeState(int id, int entryRatingId, int exitRatingId, int tradeManagementRatingId)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"UPDATE  [ValmeTor.TradingJournal.TradeState]  
                         SET EntryRatingId=@fEntryRatingId,
                             ExitRatingId=@fExitRatingId,
                             TradeManagementRatingId=@fTradeManagementRatingId
                         WHERE Id = @fId";

                command.Parameters.AddWithValue("@fId", id);
                command.Parameters.AddWithValue("@fEntryRatingId", entryRatingId);
                command.Parameters.AddWithValue("@fExitRatingId", exitRatingId);
                command.Parameters.AddWithValue("@fTradeManagementRatingId", tradeManagementRatingId);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds journal items in three stages. Trade states are fetched for the entry time
        /// window, each is turned into an item keyed by trade-state id, and journal-view rows then
        /// add time frame, tag and rating data to those items. The result is either all items, or,
        /// when a time-frame filter is given, only the items the journal view matched.
        /// </summary>
        public List<TradingJournalItem> GetTradingJournalData(TradingJournalDataQuerySettings settings)
        {
            {
                // Keyed by trade-state id; if the fetch returns the same id twice, the later item
                // replaces the earlier one.
                var TradeStates = new Dictionary<int, TradingJournalItem>();
                {
                    // Validation happens before any database work; for example From 10 and To 5
                    // throws, while equal bounds are accepted.
                    if (settings.ProfitLossFrom > settings.ProfitLossTo)
                    {
                        throw new Exception($"{nameof(settings.ProfitLossFrom)} must be less or equal {nameof(settings.ProfitLossTo)}");
                    }
                    // The filter word chosen here is handed to ExecuteTradeStatesJournal, which
                    // decides how it selects real or fake trades.
                    string filter = settings.IncludeFakeTrades ? "realsandfakes" : "reals";
                    // Each bound is the date plus the time-of-day span, for example a date at
                    // midnight plus 09:30 gives that date at 09:30. SpecifyKind only labels it Utc
                    // and does not shift the clock value. The cast of DateFieldName to string
                    // throws InvalidCastException if it holds any other non-null type.
                    var queryParams = new TradeStateQueryParams()
                    {
                        Filter = filter,
                        TimeFrom = DateTime.SpecifyKind(settings.EntryDateFrom + settings.EntryTimeFrom, DateTimeKind.Utc),
                        TimeTo = DateTime.SpecifyKind(settings.EntryDateTo + settings.EntryTimeTo, DateTimeKind.Utc),
                        DateFieldName = (string)settings.DateFieldName
                    };

                    using (var connection = new SharedDbConnection())
                    using (var command = connection.CreateCommand())
                    {
                        var states = command.ExecuteTradeStatesJournal(queryParams);
                        foreach (var s in states)
                        {
                            var item = new TradingJournalItem
                            {
                                AccountName = s.AccountName,
                                EntryOrderTypeName = s.EntryOrderTypeName,
                                ExitOrderTypeName = s.ExitOrderTypeName,
                                Instrument = ValbeZa.API.Instrument.GetBySymbol(s.Instrument),
                                ProfitPercent = s.ProfitPercent,
                                ProfitValue = s.ProfitValue,
                                Size = s.Size,
                                Position = s.PositionType,
                                RiskUnit = DBHelper.SingleOrDefault<RiskUnit>(s.RiskUnitName),
                                Timeframe = s.Timeframe,
                                TradeState = TradeStateRepository.ToTradeState(s.TradeStateId),
                            };
                            // The Trade is derived from the TradeState just resolved, so these two
                            // assignments must keep this order.
                            item.Trade = TradeStateRepository.ToTrade(item.TradeState);
                            item.UpdateHighestTradeStates();
                            // The first connection is disposed after this loop, before the second
                            // is opened, so at most one connection is held at a time.
                            TradeStates[item.TradeState.Id] = item;
                        }
                    }

                    List<int> JournalEntryIds = TradeStates.Keys.ToList().ConvertAll(x => (int)x);
                    // With no trade states there is nothing to join against, so an empty list is
                    // returned before the journal query is built.
                    if (JournalEntryIds.Count == 0)
                    {
                        return new List<TradingJournalItem>();
                    }
                    using (var connection = new SharedDbConnection())
                    using (var command = connection.CreateCommand())
                    {

                        // The left join keeps journal rows whose StrategyTagId has no matching
                        // tag; their Tag column then comes back null.
                        command.CommandText = $@"Select cast(TJ.Notes as nvarchar(1024)) as Notes,
                                                     TJ.TradeStateId,
                                                     TJ.EntryRatingId,
                                                     TJ.ExitRatingId,
                                                     TJ.TradeManagementRatingId,
                                                     TJ.EntryTimeFrame,
                                                     T.Tag,
                                                     TJ.StrategyTagId                                              
                                               from [dbo].[ValmeTor.TradingJournal.View] TJ                                             
                                               left join [dbo].[ValmeTor.TradingJournal.StrategyTag] T on T.Id = TJ.StrategyTagId
                                               ";

                        List<string> whereClause = new List<string>();

                        //Entry & Exit TimeFrames
                        {
                            // Each time frame is turned into its qualifier string and wrapped in
                            // single quotes, with any embedded quote doubled, so a qualifier
                            // containing O'x becomes 'O''x' inside the IN list.
                            if (settings.TimeFrames != null && settings.TimeFrames.Any())
                            {
                                var quotedQualifiedNames = settings.TimeFrames.Select(x => "'" + x.GenerateNameQualifier()?.Replace("'", "''") + "'");
                                whereClause.Add($"TJ.EntryTimeFrame in ({String.Join(",", quotedQualifiedNames)})");
                            }
                           
                        }

                        // Writes the collected trade-state ids inline as an IN list. For ids 5 and
                        // 9 the loop produces "TJ.TradeStateId in (5,9,-1) ", with the comma
                        // placed only between ids and -1 appended after the last one.
                        StringBuilder sb = new StringBuilder();
                        {
                            sb.Append("TJ.TradeStateId in (");
                            for (int i = 0; i < JournalEntryIds.Count; i++)
                            {
                                sb.Append(JournalEntryIds[i]);
                                if (i < JournalEntryIds.Count - 1)
                                {
                                    sb.Append(",");
                                }
                            }

                            sb.Append($",-1) ");
                        }

                        whereClause.Add(sb.ToString());

                        //apply where clauses
                        {
                            // whereClause always contains at least the trade-state id condition,
                            // so the " where " keyword is never left without a condition.
                            command.CommandText += " where " + String.Join(" and ", whereClause);
                        }


                        //Ratings filter
                        if ((settings.TradeRatings != null && settings.TradeRatings.Any())
                            || (settings.TradeRatingClasses != null && settings.TradeRatingClasses.Any())
                            || (settings.TimeFrames != null && settings.TimeFrames.Any()))
                        {
                            // Maps trade-state id to the same item objects held in TradeStates, so
                            // changes made through this dictionary show up in the returned list.
                            var notesDictionary = TradeStates.Values.ToDictionary(s => s.TradeState.Id);

                            using (var reader = command.ExecuteReader())
                            {
                                var ids = new List<int>(); //Stupid second query. SqlCe does not allow multiple pending statements within single connection
                                while (reader.Read())
                                {
                                    int trateState = reader.GetInt32(1);
                                    // Rows are applied only for trade states loaded in the first
                                    // stage; a view row for any other id is read and skipped.
                                    if (TradeStates.ContainsKey(trateState))
                                    {
                                        var entryRatingId = reader.GetInt32(2);
                                        var exitRatingId = reader.GetInt32(3);
                                        var managementRatingId = reader.GetInt32(4);

                                        // Collects every referenced rating id so one follow-up
                                        // query can load them all; duplicates and non-positive ids
                                        // are removed before that query.
                                        ids.AddRange(new[] { entryRatingId, exitRatingId, managementRatingId });

                                        var note = notesDictionary[trateState];
                                        note.EntryTimeFrame = TimeFrame.FromString(reader.GetString(5));
                                        // Setting RatingsJournalId to the trade-state id marks the
                                        // item as matched by the journal view. Both the rating
                                        // fill-in loop and the time-frame result filter test for a
                                        // value above zero.
                                        note.RatingsJournalId = trateState;
                                        // The tag text may be null because of the left join; the
                                        // StrategyTagId column is read with GetInt32 with no null
                                        // check.
                                        note.StrategyTag = reader.IsDBNull(6) ? null : reader.GetString(6);
                                        note.StrategyTagId = reader.GetInt32(7);

                                        // These placeholder ratings carry only an Id; Rating, Text
                                        // and Type are filled in later from the ratings query when
                                        // the id is found there.
                                        note.EntryRating = new TradeRating() { Id = entryRatingId };
                                        note.ExitRating = new TradeRating() { Id = exitRatingId };
                                        note.TradeRating = new TradeRating() { Id = managementRatingId };
                                    }
                                }

                                //Extract all ratings for notes rating filter
                                ids = ids.Distinct().Where(x => x > 0).ToList();
                                // Example: entry 3, exit 3 and management 0 collapse to the single
                                // id 3, so ratings are looked up only for positive ids, and the
                                // second query is skipped when none remain.
                                if (ids.Any())
                                {
                                    var idsStr = String.Join(",", ids);
                                    // Reuses the same command, started only after the first reader
                                    // has been disposed; the ids are integers joined with commas
                                    // into the IN list.
                                    command.CommandText = $"SELECT Id, Rating, cast (RatingDescription as nvarchar(1024)) as RatingDescription , RatingClass FROM [dbo].[ValmeTor.TradingJournal.TradeRating] R WHERE R.Id IN ({idsStr})";

                                    using (var r2 = command.ExecuteReader())
                                    {
                                        while (r2.Read())
                                        {
                                            var id = r2.GetInt32(0);
                                            var rating = r2.GetDouble(1);
                                            var ratingDesc = TradingJournalDbWorker.ReadString(r2, 2);
                                            var ratingClass = (TradeRatingType)Enum.Parse(typeof(TradeRatingType), r2.GetString(3));

                                            // For each loaded rating, every matched item is
                                            // checked. RatingMatch is asked for its rating
                                            // carrying this id, and each one it returns is updated
                                            // in place with the value, description and class.
                                            foreach (var note in notesDictionary.Values.Where(x => x.RatingsJournalId > 0))
                                            {
                                                var matchedRating = note.RatingMatch(id);
                                                if (matchedRating != null)
                                                {
                                                    matchedRating.Rating = rating;
                                                    matchedRating.Text = ratingDesc;
                                                    matchedRating.Type = ratingClass;
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                        }

                        // With a time-frame filter, only items whose trade state appeared in the
                        // filtered journal view are returned; other trade states in the window are
                        // dropped.
                        if (settings.TimeFrames != null && settings.TimeFrames.Any())
                        {
                            return TradeStates.Values.Where(x => x.RatingsJournalId > 0).ToList();
                        }
                        // Without a time-frame filter, every trade state from the first stage is
                        // returned, matched in the journal view or not.
                        return TradeStates.Values.ToList();
                    }
                }
            }
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
        private static string ReadString(IDataRecord record, int index)
        {
            return record.GetString(index);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
        private static Double ReadDouble(IDataRecord record, int index)
        {
            Double.TryParse(record.GetString(index), out Double value);
            return value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
        private static Int32 ReadInt32(IDataRecord record, int index)
        {
            return record.GetInt32(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatInstrumentPosition(PositionType posType)
        {
            return "ps(" + posType.ToString() + ")";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatToMatchTheRules(IEnumerable<TradeRatingClass> ratingClasses)
        {
            return $"({String.Join(" || ", ratingClasses)})";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatToMatchTheRules(TimeSpan from, TimeSpan to, object dateField)
        {
            Int32 days = 0;
            Int32 hours = 0;
            Int32 minutes = 0;
            Int32 milliseconds = 0;

            string fromStr = String.Empty;
            string toStr = String.Empty;
            {
                if (from.TotalDays >= 1)
                {
                    days = (Int32)from.Days;
                    from -= new TimeSpan(days, 0, 0, 0);
                }

                if (from.TotalHours >= 1)
                {
                    hours = (Int32)from.Hours;
                    from -= new TimeSpan(0, hours, 0, 0);
                }

                if (from.TotalMinutes >= 1)
                {
                    minutes = (Int32)from.Minutes;
                    from -= new TimeSpan(0, 0, minutes, 0);
                }

                if (from.TotalMilliseconds >= 1)
                {
                    milliseconds = (Int32)from.Milliseconds;
                }

                fromStr+="'"+(days) +" " + hours.ToString("00")+ ":" + minutes.ToString("00") + ":" + milliseconds.ToString("00")+"'";
            }


            {
                days = 0;
                hours = 0;
                minutes = 0;
                milliseconds = 0;
                if (to.TotalDays >= 1)
                {
                    days = (Int32)to.Days;
                    to -= new TimeSpan(days, 0, 0, 0);
                }

                if (to.TotalHours >= 1)
                {
                    hours = (Int32)to.Hours;
                    to -= new TimeSpan(0, hours, 0, 0);
                }

                if (to.TotalMinutes >= 1)
                {
                    minutes = (Int32)to.Minutes;
                    to -= new TimeSpan(0, 0, minutes, 0);
                }

                if (to.TotalMilliseconds >= 1)
                {
                    milliseconds = (Int32)to.Milliseconds;
                }

                toStr += "'" + (days) + " " + hours.ToString("00") + ":" + minutes.ToString("00") + ":" + milliseconds.ToString("00") + "'";
            }

            string daysStr = $"and (DATEDIFF(day, '1900-01-01 00:00:00.000', SE."+ dateField + ")) BETWEEN "+ "(DATEDIFF(day, '1900-01-01 00:00:00.000',"+fromStr+ ")) AND (DATEDIFF(day, '1900-01-01 00:00:00.000',"+toStr+") )";

            //both from and to must be less or equal than 24 hours (if time rate was used)
            string timeStr = $"and (DATEDIFF(hour, SE.{dateField}, DATEADD(day, (DATEDIFF(day, " + fromStr + ", SE." + dateField + ")), " + fromStr + "))) >= 0 " +
                             $"and (DATEDIFF(hour, SE.{dateField}, DATEADD(day, (DATEDIFF(day, " + fromStr + ", SE." + dateField + ")), " + fromStr + "))) <= 24 " +
                             $"and (DATEDIFF(hour, SE.{dateField}, DATEADD(day, (DATEDIFF(day, " + toStr + ", SE." + dateField + ")), " + toStr + "))) >= 0 " +
                             $"and (DATEDIFF(hour, SE.{dateField}, DATEADD(day, (DATEDIFF(day, " + toStr + ", SE." + dateField + ")), " + toStr + "))) <= 24";

            return
                "(" +
                    daysStr+" " +
                    timeStr+" " +
                    ")";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatToMatchTheRules(double from, double to)
        {
            return $"({from.ToString(FetcherBase.DoubleFormat)} <= P1.Profit  and P1.Profit <= {to.ToString(FetcherBase.DoubleFormat)})";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatToMatchTheRules(IEnumerable<string> items, string columnName)
        {
            return $"({columnName} in ({String.Join(",", items.Select(x => $"'{x?.Replace("'", "''")}'"))}))";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatAccountsToMatchTheRules(IEnumerable<string> items, string accountName)
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// Strategy tag as stored in the StrategyTag table, serialized as XML attributes.
    /// </summary>
    public class TradingJournalTag : ICloneable<TradingJournalTag>, ICloneable, ITradingTradeTag
    {
        [XmlAttribute]
        public Int32 Id { get; set; } = -1;

        [XmlAttribute]
        public String Tag { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingJournalTag Clone()
        {
            // MemberwiseClone copies both properties; the Tag string reference is shared, which is
            // harmless because strings cannot be changed in place.
            return (TradingJournalTag)this.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            // Example: Id 4 and Tag "Breakout" give "4 Breakout".
            return $"{Id} {Tag}";
        }

        /// <summary>
        /// The non-generic ICloneable.Clone forwards to the typed Clone, so both interfaces return
        /// the same kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// One rating value with its description and class. GetAllRatings and GetTradingJournalData
    /// fill it from the TradeRating table, and it is attached to journal items as entry, exit and
    /// management ratings.
    /// </summary>
    public class TradeRating
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRating() { }

        [XmlAttribute]
        public Int32 Id { get; set; } = -1;

        [XmlAttribute]
        public Double Rating { get; set; }

        [XmlAttribute]
        public String Text { get; set; }

        [XmlAttribute]
        public TradeRatingType Type { get; set; } = TradeRatingType.Other;

        [XmlIgnore]
        public String Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Joins the three values with no separator, so Rating 2, Text "ok" and Type Other
                // give "2okOther", while Id plays no part in the key.
                return $"{Rating}{Text}{Type}";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return $"{Id} {Type}";
        }
    }

    /// <summary>
    /// Input to GetTradingJournalData.
    /// </summary>
    sealed class TradingJournalDataQuerySettings
    {
        /// <summary>
        /// Fake trades are those that are created manually trough [Create Order] window for example.
        /// </summary>
        public Boolean IncludeFakeTrades { get; set; } = true;

        public TimeSpan EntryTimeFrom { get; set; }

        /// <summary>
        /// Added to EntryDateTo to form the upper bound of the entry window, just as EntryTimeFrom
        /// is added to EntryDateFrom for the lower bound.
        /// </summary>
        public TimeSpan EntryTimeTo { get; set; }

        public DateTime EntryDateFrom { get; set; }

        public DateTime EntryDateTo { get; set; }

        /// <summary>
        /// Cast to string when the query parameters are built, so it must hold a string or null.
        /// </summary>
        public object DateFieldName { get; set; }

        /// <summary>
        /// Must not exceed ProfitLossTo; GetTradingJournalData throws before any query when it
        /// does.
        /// </summary>
        public Double ProfitLossFrom { get; set; }

        public Double ProfitLossTo { get; set; }

        public PositionType Direction { get; set; }

        public IEnumerable<Int32> Accounts { get; set; }

        public IEnumerable<String> Types { get; set; }

        public IEnumerable<String> EntryNames { get; set; }

        public IEnumerable<String> ExitNames { get; set; }

        public IEnumerable<TradingJournalTag> StrategyTags { get; set; }

        /// <summary>
        /// GetTradingJournalData checks only whether this collection is non-empty, as a trigger for
        /// loading ratings from the journal view.
        /// </summary>
        public IEnumerable<TradeRating> TradeRatings { get; set; }

        public IEnumerable<TradeRatingClass> TradeRatingClasses { get; set; }

        /// <summary>
        /// When non-empty, it both restricts the journal query to these time frames and limits the
        /// result to matched trade states.
        /// </summary>
        public IEnumerable<ITimeFrame> TimeFrames { get; set; }

        public IEnumerable<TradingJournalTag> StrategyTagsFilter { get; set; }
    }
}
