using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Bit flags marking which option fields changed in one update.
    /// </summary>
    [Flags]
    public enum OptionUpdateType
    {
        None = 0,
        Ask = 1,
        AskSize = 2,
        Bid = 4,
        BidSize = 8,
        Last = 16,
        Volume = 32,
        Delta = 64,
        Gamma = 128,
        Vega = 256,
        Theta = 512,
        ImpliedVolatility = 1024,
        OpenInterest = 2048,

        /// <summary>
        /// Set whenever the timestamp is written; not part of All.
        /// </summary>
        Timestamp = 4096,

        /// <summary>
        /// The option's price as a pricing model projects it (no datafeed sends it); not part of All.
        /// </summary>
        ProjPrice = 8192,

        /// <summary>
        /// Greeks = 64 | 128 | 256 | 512 = 960.
        /// </summary>
        Greeks = Delta | Gamma | Vega | Theta,

        /// <summary>
        /// All sets bits 1 through 2048, i.e. 4095.
        /// </summary>
        All = Ask | AskSize | Bid | BidSize | Last | Volume | Delta | Gamma | Vega | Theta | ImpliedVolatility | OpenInterest
    }
}
