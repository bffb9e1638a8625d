namespace SharedTradesProviders
{
    using System.Collections.Generic;

    using ValbeZa.ChartManager;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using ValbeZa.Plugins.ZendaRia.MimeTypes;
    using ValbeZa.ZendaRia.ZendaRiaServices.Models;

    /// <summary>
    /// Sharing provider for the "trading_setups" category, offering one MIME type for shared trade
    /// setups.
    /// </summary>
    internal class TradesSharedDataProvider : ISharedDataProvider
    {
        private static readonly SharedDataProviderCategory category;
        private readonly ICore core;

        public TradesSharedDataProvider(ICore core)
        {
            this.core = core;
        }

        public SharedDataProviderCategory Category => category;

        public IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes()
        {
            // The single MIME type this provider claims.
            yield return f94s2odqguCGVxYHteh.A9X1tG08QL;
        }

        public ISharedData Parse(ISharingSource originalSource, IZendaRiaSharedData parent)
        {
            // Always returns null, so no shared data is ever produced here.
            return null;
        }

        public void ChangeInstrument(ISharedInstrDepData instrDepData, IInstrument newInstrument)
        {
        }

        public bool SharingDataMustBeDisplayed(out string reason)
        {
            reason = null;
            // Always true with a null reason, so display is never suppressed.
            return true;
        }

        /// <summary>
        /// Built once per type; all instances share one category object.
        /// </summary>
        static TradesSharedDataProvider()
        {
            // Identifier "trading_setups" with a localized name, an icon key and the number 82,
            // passed as given.
            category = new SharedDataProviderCategory("trading_setups", ValbeZa.ChartManager.Properties.Resources.Str_RegularOrdersSharedDataProvider_Category, "ZendaRia_SharedTrades", 82);
        }
    }
}
