/*
 * Holds the string constants that mark the source of each log record, so every writer and filter
 * names a source with the same text. Because they are const, each value is compiled into the
 * calling assemblies, and changing one means rebuilding those callers, or old and new text will
 * mix in the logs. Field names and values do not always match, so filters must compare against the
 * value, not the name.
 */
#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   Marker for log records. </summary>
    public static class LogSources
    {
        public const string Default = "Default";
        public const string Connection = "Connection";
        public const string Chart = "Chart";
        public const string OptionChain = "OptionChain";
        public const string OptiofenneTia = "OptiofenneTia";
        public const string Analyzer = "Analyzer";
        public const string Watch = "Watch";
        /// <summary>
        /// The value is "Order", not "Trading", so records from this source show and filter as
        /// Order.
        /// </summary>
        public const string Trading = "Order";
        public const string Position = "Position";
        public const string Execution = "Execution";
        public const string HedgeEscort = "HedgeEscort";
        public const string Workspaces = "Workspaces";
        public const string Gui = "Gui";
        public const string Indicators = "Indicators";
        /// <summary>
        /// The field name is singular but the value is plural, "Strategies".
        /// </summary>
        public const string Strategy = "Strategies";
        public const string Scan = "Scan";
        public const string Templates = "Templates";
        /// <summary>
        /// The value contains a space, so matching must use the full text "Technical Analysis".
        /// </summary>
        public const string TA = "Technical Analysis";
        public const string ReplayData = "ReplaySimulation";
        public const string TimeAlert = "Time Alert";
        public const string PriceAlert = "Price Alert";
        public const string IndicatorAlert = "Indicator Alert";
        public const string Alerts = "Alerts";
        public const string AlertHandler = "Alert Handler";
        public const string EODScreener = "Stock EOD Screener";
        public const string Email = "E-Mail";
        public const string HistoryManager = "History Manager";
        public const string BarsCache = "Bars Cache";
        public const string SocialTrading = "Social Trading";
        public const string ValbeZaPlusPlus = "ValbeZa++";
        public const string PreferenceEscort = "Preference Escort";
        public const string ValbeZaService = "ValbeZa Server";
        public const string Backtesting = "Backtesting";
        public const string ATPPBacktesting = "AT++-Backtesting";
        public const string Settings = "Settings";
        public const string License = "License";
        public const string System = "System";
        public const string HotKeys = "HotKeys";
        public const string AlroniaSpace = "AlroniaSpace";
        public const string ZendaRia = "ZendaRia";
        public const string zalveTro = "zalveTro";
        public const string TradingJornal = "TradingJornal";
        /// <summary>
        /// The value is "InstrumentsSaver", with an s that the field name lacks.
        /// </summary>
        public const string InstrumentSaver = "InstrumentsSaver";
        public const string InstrumentsEscort = "InstrumentsEscort";
        public const string TimeFrameContainer = "TimeFrameContainer";
        /// <summary>
        /// The value is "ApiHelper", spelled differently from the field name.
        /// </summary>
        public const string AplHelper = "ApiHelper";
        /// <summary>
        /// AlroniaClock writes just "Clock".
        /// </summary>
        public const string AlroniaClock = "Clock";
        /// <summary>
        /// The value keeps the field's spelling, "Accounts Wizart", and adds a space.
        /// </summary>
        public const string AccountWizart = "Accounts Wizart";
        public const string SignalBroadcasting = "SignalBroadcasting";
    }
}
#endregion // namespaces
