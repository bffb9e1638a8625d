using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ValbeZa.Plugins;

namespace ValmeTor.Shared
{
    /// <summary>
    /// The query of the journal's trade states.
    /// </summary>
    internal static class TradeStatesJournalQuery
    {
        /// <summary>
        /// The trade states the parameters select, oldest exit first.
        /// </summary>
        public static List<TradeStateJournalRecord> ExecuteTradeStatesJournal(this SqlCeCommand command, TradeStateQueryParams queryParams)
        {
            var dateField = queryParams.DateFieldName ?? "EntryTime";
            if (dateField != "EntryTime" && dateField != "ExitTime")
                throw new ArgumentException("Trade states are selected by EntryTime or ExitTime, not " + dateField + ".");

            command.CommandText = "SELECT Id, AccountName, Instrument, PositionType, Size, ProfitValue, ProfitPercent, EntryOrderTypeName, ExitOrderTypeName, " +
                "Timeframe, RiskUnitName FROM [dbo].[ValmeTor.TradingJournal.TradeState] WHERE " + dateField + " >= @fFrom AND " + dateField + " <= @fTo" +
                (queryParams.Filter == "reals" ? " AND IsFake = 0" : "") + " ORDER BY ExitTime";
            command.Parameters.AddWithValue("@fFrom", queryParams.TimeFrom);
            command.Parameters.AddWithValue("@fTo", queryParams.TimeTo);

            var result = new List<TradeStateJournalRecord>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(new TradeStateJournalRecord
                    {
                        TradeStateId = reader.GetInt32(0),
                        AccountName = reader.IsDBNull(1) ? null : reader.GetString(1),
                        Instrument = reader.GetString(2),
                        PositionType = (PositionType)reader.GetInt32(3),
                        Size = reader.GetInt32(4),
                        ProfitValue = reader.GetDouble(5),
                        ProfitPercent = reader.GetDouble(6),
                        EntryOrderTypeName = reader.IsDBNull(7) ? null : reader.GetString(7),
                        ExitOrderTypeName = reader.IsDBNull(8) ? null : reader.GetString(8),
                        Timeframe = reader.IsDBNull(9) ? null : reader.GetString(9),
                        RiskUnitName = reader.IsDBNull(10) ? null : reader.GetString(10),
                    });
                }
            }
            command.Parameters.Clear();
            return result;
        }
    }
}
