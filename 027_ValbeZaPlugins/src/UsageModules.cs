/*
 * Lists module names as string constants. Some values differ from their member names (Screener is
 * screener-eod), so compare against the value, not the name.
 */
namespace ValbeZa.Plugins
{
    public static class UsageModules
    {
        public const string Core = "core";
        public const string Screener = "screener-eod";
        public const string Subscriptions = "subscriptions";
        public const string Social = "social";
        public const string Window = "window";
        public const string Ad = "ad";
        public const string OrderTemplates = "order-template";
        public const string InstrumentList = "instrument-list";
        public const string Indicators = "indicators";
    }
}
