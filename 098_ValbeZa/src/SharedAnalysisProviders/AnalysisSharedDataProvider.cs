namespace SharedAnalysisProviders
{
    using System.Collections.Generic;

    using ValbeZa.ChartManager;
    using ValbeZa.ChartManager.InstrumentNews;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using ValbeZa.Plugins.ZendaRia.MimeTypes;
    using ValbeZa.ZendaRia.ZendaRiaServices.Models;

    /// <summary>
    /// Sharing provider for the "chart_analysis" category; it offers one MIME type and supplies the
    /// category shown for shared chart analyses.
    /// </summary>
    internal class AnalysisSharedDataProvider : ISharedDataProvider
    {
        private static readonly SharedDataProviderCategory category;
        private readonly ICore core;

        public AnalysisSharedDataProvider(ICore core)
        {
            this.core = core;
        }

        public SharedDataProviderCategory Category => category;

        public IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes()
        {
            // The single MIME type this provider claims, so only that type is routed here.
            yield return CxmY6uVmI1B1360CqVa.A9X1tG08QL;
        }

        public ISharedData Parse(ISharingSource originalSource, IZendaRiaSharedData parent)
        {
            // Always returns null, so this provider never builds shared data from a source.
            return null;
        }

        public void ChangeInstrument(ISharedInstrDepData instrDepData, IInstrument newInstrument)
        {
        }

        public bool SharingDataMustBeDisplayed(out string reason)
        {
            reason = null;
            // Always true with a null reason: sharing data is never hidden by this provider.
            return true;
        }

        /// <summary>
        /// The category is built once per type, so every instance returns the same object.
        /// </summary>
        static AnalysisSharedDataProvider()
        {
            // Identifier "chart_analysis", a localized display name, an icon key and the number
            // 83, passed as given.
            category = new SharedDataProviderCategory("chart_analysis", ValbeZa.ChartManager.Properties.Resources.Str_AnalysisSharedDataProvider_Category, "ZendaRia_SharedAnalysis", 83);
        }
    }
}
