/*
 * Connects chart analyses to the sharing system. It claims one MIME type, turns an incoming shared
 * document into an adapter, and moves instrument-dependent data onto another instrument through
 * the core's sharing manager. The core given to the constructor is kept for parsing and instrument
 * changes, and it also seeds a CoreCache built at the same time.
 */
namespace SharedAnalysisProviders
{
    using System.Collections.Generic;

    using ValbeZa.ChartManager;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using ValbeZa.Plugins.ZendaRia.MimeTypes;
    using ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa;
    using ValbeZa.Plugins.ZendaRia.Models;
    using ValbeZa.ZendaRia.ZendaRiaServices.Models;

    internal class AnalysisSharedDataProvider : ISharedDataProvider
    {
        /// <summary>
        /// Built once in the static constructor, so every instance reports the same category.
        /// </summary>
        private static readonly SharedDataProviderCategory category;
        private readonly ICore core;

        public AnalysisSharedDataProvider(ICore core)
        {
            this.core = core;
            CoreCache = new CoreCache(core);
        }

        public SharedDataProviderCategory Category => category;

        public CoreCache CoreCache { get; }

        public IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes()
        {
            // The sequence has exactly one element.
            yield return ZendaRiaMimeValbeZa.Analysis;
        }

        public ISharedData Parse(ISharingSource originalSource, IZendaRiaSharedData parent)
        {
            // A document named as a shared chart analysis; anything else is not this provider's.
            var document = parent as IZendaRiaDocument;
            // A parent that is not an IZendaRiaDocument, null included, gives null instead of an
            // exception.
            return document == null ? null : SharedData.Adapters.SharedDataAdapter.CreateAdapter(core, this, originalSource, document);
        }

        /// <summary>
        /// The sharing manager takes the data on the new instrument in place of the data.
        /// </summary>
        public void ChangeInstrument(ISharedInstrDepData instrDepData, IInstrument newInstrument)
        {
            // The cast requires instrDepData to derive from SharedInstrumentDataBase; any other
            // implementation throws InvalidCastException before the sharing manager is reached.
            core.ZendaRiaManager.SharingManager.ChangeSharedData(instrDepData, ((SharedData.Base.SharedInstrumentDataBase)instrDepData).ForInstrument(newInstrument));
        }

        public bool SharingDataMustBeDisplayed(out string reason)
        {
            reason = null;
            // The reason stays null and the answer is always true.
            return true;
        }

        static AnalysisSharedDataProvider()
        {
            category = new SharedDataProviderCategory("chart_analysis", ValbeZa.ChartManager.Properties.Resources.Str_AnalysisSharedDataProvider_Category, "ZendaRia_SharedAnalysis", 83);
        }
    }
}
