using System;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;

namespace ValmeTor.Shared
{
    /// <summary>
    /// The journal's trade states: each trade state the trading manager records when a trade closes is
    /// kept in the ValmeTor database with its account, instrument, side, size, prices, times, profit, order
    /// types, time frame, the trade's comment as its note and the highest and lowest price it saw, and read back by id.
    /// </summary>
    internal static class TradeStateRepository
    {
        /// <summary>
        /// Keeps the trade states the core's trading manager records from now on.
        /// </summary>
        public static void Track(ICore core)
        {
            if (core.TradingManager != null)
                core.TradingManager.TradeState += (sender, e) => Record(e.State, e.Trade);
        }

        /// <summary>
        /// Keeps a trade state under the journal's next id (the trading manager numbers its trade states
        /// afresh each session); one already kept (same account, instrument, entry and exit time) is left
        /// as it is.
        /// </summary>
        public static void Record(ITradingTradeState state, ITradingTrade trade)
        {
            var closed = trade as Trade;
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"INSERT INTO [dbo].[ValmeTor.TradingJournal.TradeState]
                    (Id, TradeId, AccountName, Instrument, PositionType, Size, EntryPrice, ExitPrice, EntryTime, ExitTime, ProfitValue, ProfitPercent,
                     Commission, EntryOrderTypeName, ExitOrderTypeName, Timeframe, EntryTimeFrame, Notes, HighestHigh, LowestLow)
                    SELECT (SELECT COALESCE(MAX(Id), 0) + 1 FROM [dbo].[ValmeTor.TradingJournal.TradeState]), @fTradeId, @fAccountName, @fInstrument, @fPositionType, @fSize, @fEntryPrice, @fExitPrice, @fEntryTime, @fExitTime,
                     @fProfitValue, @fProfitPercent, @fCommission, @fEntryOrderTypeName, @fExitOrderTypeName, @fTimeframe, @fEntryTimeFrame, @fNotes, @fHighestHigh, @fLowestLow
                    WHERE NOT EXISTS (SELECT 1 FROM [dbo].[ValmeTor.TradingJournal.TradeState] WHERE AccountName = @fAccountName AND Instrument = @fInstrument AND EntryTime = @fEntryTime AND ExitTime = @fExitTime)";
                var timeFrame = state.TimeFrame.GenerateNameQualifier();
                command.Parameters.AddWithValue("@fTradeId", state.TradeId);
                command.Parameters.AddWithValue("@fAccountName", (object)state.Account?.Name ?? DBNull.Value);
                command.Parameters.AddWithValue("@fInstrument", state.Instrument.Symbol);
                command.Parameters.AddWithValue("@fPositionType", (int)state.Type);
                command.Parameters.AddWithValue("@fSize", state.Quantity);
                command.Parameters.AddWithValue("@fEntryPrice", state.EntryPrice);
                command.Parameters.AddWithValue("@fExitPrice", state.ExitPrice);
                command.Parameters.AddWithValue("@fEntryTime", state.EntryTimestamp);
                command.Parameters.AddWithValue("@fExitTime", state.ExitTimestamp);
                command.Parameters.AddWithValue("@fProfitValue", state.ClosedProfitLoss);
                command.Parameters.AddWithValue("@fProfitPercent", state.ClosedProfitLossPercent);
                command.Parameters.AddWithValue("@fCommission", state.Commission);
                command.Parameters.AddWithValue("@fEntryOrderTypeName", (object)closed?.EntryOrder?.Type.ToString() ?? DBNull.Value);
                command.Parameters.AddWithValue("@fExitOrderTypeName", (object)closed?.ExitTransaction?.Order?.Type.ToString() ?? DBNull.Value);
                command.Parameters.AddWithValue("@fTimeframe", (object)timeFrame ?? DBNull.Value);
                command.Parameters.AddWithValue("@fEntryTimeFrame", timeFrame ?? "");
                command.Parameters.AddWithValue("@fNotes", (object)closed?.Comment ?? (object)state.TradeCommentPreview ?? DBNull.Value);
                command.Parameters.AddWithValue("@fHighestHigh", (object)state.Statistics?.HighestHigh ?? DBNull.Value);
                command.Parameters.AddWithValue("@fLowestLow", (object)state.Statistics?.LowestLow ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The kept trade state with the id, with its instrument from the instrument manager when it knows
        /// the symbol; null when none is kept.
        /// </summary>
        public static TradeState ToTradeState(int id)
        {
            using (var connection = new SharedDbConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"SELECT Id, TradeId, Instrument, PositionType, Size, EntryPrice, ExitPrice, EntryTime, ExitTime, ProfitValue, ProfitPercent, Commission, Notes, HighestHigh, LowestLow
                    FROM [dbo].[ValmeTor.TradingJournal.TradeState] WHERE Id = @fId";
                command.Parameters.AddWithValue("@fId", id);
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    return new TradeState
                    {
                        Id = reader.GetInt32(0),
                        TradeId = reader.GetInt32(1),
                        Instrument = ValbeZa.API.Instrument.GetBySymbol(reader.GetString(2)),
                        Type = (PositionType)reader.GetInt32(3),
                        Quantity = reader.GetInt32(4),
                        EntryPrice = reader.GetDouble(5),
                        ExitPrice = reader.GetDouble(6),
                        EntryTimestamp = reader.GetDateTime(7),
                        ExitTimestamp = reader.GetDateTime(8),
                        ClosedProfitLoss = reader.GetDouble(9),
                        Commission = reader.GetDouble(11),
                        TradeCommentPreview = reader.IsDBNull(12) ? null : reader.GetString(12),
                        Statistics = reader.IsDBNull(13) ? null : new TradeStateStatistics { HighestHigh = reader.GetDouble(13), LowestLow = reader.GetDouble(14) },
                    };
                }
            }
        }

        /// <summary>
        /// The closed trade a kept state records (its instrument, side, size, prices, times, profit, commission
        /// and note); null without a state.
        /// </summary>
        public static Trade ToTrade(TradeState state)
        {
            if (state == null)
                return null;
            return new Trade
            {
                Id = state.TradeId,
                Instrument = state.Instrument,
                OriginType = state.Type,
                Quantity = state.Quantity,
                EntryPrice = state.EntryPrice,
                ExitPrice = state.ExitPrice,
                CreatedDateTime = state.EntryTimestamp,
                LastChangeDateTime = state.ExitTimestamp,
                ClosedProfitLoss = state.ClosedProfitLoss,
                Commission = state.Commission,
                CommentPreview = state.TradeCommentPreview,
            };
        }
    }
}
