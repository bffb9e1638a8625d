namespace ValmeTor.Base
{
    /// <summary>
    /// Flat is zero, so a default direction means no trade.
    /// </summary>
    public enum TradeDirection
    {
        Flat = 0,
        Buy,
        Sell,
        Unknown,
    };

    public enum TradeMode
    {
        stalking = 0,// Looking for potential entry situations
        /// <summary>
        /// Declaration order sets the numeric values, not the stage sequence.
        /// </summary>
        proposing, // Found an entry situation
        trading,
        pending
        ,scaleIn,
        Init,
    };
}
