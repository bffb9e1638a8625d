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
        public long Time { get; set; }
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
