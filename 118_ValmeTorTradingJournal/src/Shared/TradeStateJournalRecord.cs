using ValbeZa.Plugins;

namespace ValmeTor.Shared
{
    /// <summary>
    /// One trade state row of the journal.
    /// </summary>
    internal sealed class TradeStateJournalRecord
    {
        public int TradeStateId { get; set; }
        public string AccountName { get; set; }
        public string Instrument { get; set; }
        public PositionType PositionType { get; set; }
        public int Size { get; set; }
        public double ProfitValue { get; set; }
        public double ProfitPercent { get; set; }
        public string EntryOrderTypeName { get; set; }
        public string ExitOrderTypeName { get; set; }
        public string Timeframe { get; set; }
        public string RiskUnitName { get; set; }
    }
}
