namespace MtApi5
{
    using System;

    /// <summary>The last tick of one symbol, as an expert on that symbol reports it.</summary>
    public class Mt5Quote
    {
        public string Instrument { get; set; }
        public double Bid { get; set; }
        public double Ask { get; set; }
        public double Last { get; set; }
        public ulong Volume { get; set; }
        public double VolumeReal { get; set; }
        public long DailyVolumeTick { get; set; }
        public long DailyVolumeReal { get; set; }
        /// <summary>The value of one tick's loss in the account's currency.</summary>
        public double TradeTickValueLoss { get; set; }
        /// <summary>Whether the tick came live from the market, not from the terminal's last known quote.</summary>
        public bool IsRealtime { get; set; }
        public DateTime Time { get; set; }
        public int ExpertHandle { get; set; }
    }

    public class Mt5QuoteEventArgs : EventArgs
    {
        public Mt5QuoteEventArgs(Mt5Quote quote)
        {
            Quote = quote;
        }

        public Mt5Quote Quote { get; }
    }
}
