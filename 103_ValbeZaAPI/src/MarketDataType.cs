using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Backed by a byte, so there can be at most 256 kinds. The members are numbered in declared
    /// order starting at 0.
    /// </summary>
    public enum MarketDataType : byte
	{
        Ask, // The ask price
        AskSize, // The ask size
        Bid, // The bid price
        BidSize, // The bid size
        Last, // Last traded price
        Volume, // Total traded so far
        Spread,
        DailyVolume // Value of the volume of the last complete daily bar
    }
}
