using System.Resources;

namespace ValbeZa.ChartManager.Properties
{
    /// <summary>
    /// The chart manager's strings (Resources.resx beside this file).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("ValbeZa.ChartManager.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static string Str_OptionChainColumnsConfig_CallsBidSize => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsBidSize");
        internal static string Str_OptionChainColumnsConfig_CallsBid => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsBid");
        internal static string Str_OptionChainColumnsConfig_CallsMid => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsMid");
        internal static string Str_OptionChainColumnsConfig_CallsAsk => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsAsk");
        internal static string Str_OptionChainColumnsConfig_CallsAskSize => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsAskSize");
        internal static string Str_OptionChainColumnsConfig_CallsSpread => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsSpread");
        internal static string Str_OptionChainColumnsConfig_CallsLast => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsLast");
        internal static string Str_OptionChainColumnsConfig_CallsVolume => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsVolume");
        internal static string Str_OptionChainColumnsConfig_CallsOI => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsOI");
        internal static string Str_OptionChainColumnsConfig_CallsIV => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsIV");
        internal static string Str_OptionChainColumnsConfig_CallsDelta => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsDelta");
        internal static string Str_OptionChainColumnsConfig_CallsGamma => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsGamma");
        internal static string Str_OptionChainColumnsConfig_CallsVega => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsVega");
        internal static string Str_OptionChainColumnsConfig_CallsTheta => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsTheta");
        internal static string Str_OptionChainColumnsConfig_CallsOpenPL => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsOpenPL");
        internal static string Str_OptionChainColumnsConfig_CallsOpenQty => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsOpenQty");
        internal static string Str_OptionChainColumnsConfig_CallsTimeValue => ResourceManager.GetString("Str_OptionChainColumnsConfig_CallsTimeValue");
        internal static string Str_OptionChainColumnsConfig_Strike => ResourceManager.GetString("Str_OptionChainColumnsConfig_Strike");
        internal static string Str_OptionChainColumnsConfig_PutsBidSize => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsBidSize");
        internal static string Str_OptionChainColumnsConfig_PutsBid => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsBid");
        internal static string Str_OptionChainColumnsConfig_PutsMid => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsMid");
        internal static string Str_OptionChainColumnsConfig_PutsAsk => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsAsk");
        internal static string Str_OptionChainColumnsConfig_PutsAskSize => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsAskSize");
        internal static string Str_OptionChainColumnsConfig_PutsSpread => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsSpread");
        internal static string Str_OptionChainColumnsConfig_PutsLast => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsLast");
        internal static string Str_OptionChainColumnsConfig_PutsVolume => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsVolume");
        internal static string Str_OptionChainColumnsConfig_PutsOI => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsOI");
        internal static string Str_OptionChainColumnsConfig_PutsIV => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsIV");
        internal static string Str_OptionChainColumnsConfig_PutsDelta => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsDelta");
        internal static string Str_OptionChainColumnsConfig_PutsGamma => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsGamma");
        internal static string Str_OptionChainColumnsConfig_PutsVega => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsVega");
        internal static string Str_OptionChainColumnsConfig_PutsTheta => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsTheta");
        internal static string Str_OptionChainColumnsConfig_PutsOpenPL => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsOpenPL");
        internal static string Str_OptionChainColumnsConfig_PutsOpenQty => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsOpenQty");
        internal static string Str_OptionChainColumnsConfig_PutsTimeValue => ResourceManager.GetString("Str_OptionChainColumnsConfig_PutsTimeValue");
        internal static string Str_AnalysisSharedDataProvider_Category => ResourceManager.GetString("Str_AnalysisSharedDataProvider_Category");
        internal static string Str_RegularOrdersSharedDataProvider_Category => ResourceManager.GetString("Str_RegularOrdersSharedDataProvider_Category");
        internal static string Str_SignalSharedDataProvider_Category => ResourceManager.GetString("Str_SignalSharedDataProvider_Category");
    }
}
