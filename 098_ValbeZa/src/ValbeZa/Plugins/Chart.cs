using System.Drawing;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The default colours of a chart, which a new chart template starts with. In the chart manager's assembly: a
    /// type named Chart in this namespace beside the scripting API's ValbeZa.API.Chart would make the name ambiguous
    /// to every part that uses both namespaces.
    /// </summary>
    public static class Chart
    {
        public const KnownColor DefaultBackColor = KnownColor.White;
        public const KnownColor DefaultGradientTopBackColor = KnownColor.White;
        public const KnownColor DefaultGradientBottomBackColor = KnownColor.WhiteSmoke;
        public const string DefaultPriceLineColorName = "Black";
        public const string DefaultAskPriceLineColorName = "Red";
        public const string DefaultBidPriceLineColorName = "Green";
    }
}
