/*
 * Connects trading setups to the sharing system. It claims one MIME type, builds setup data from
 * an incoming shared document, and moves instrument-dependent data onto another instrument through
 * the core's sharing manager. The core given to the constructor serves parsing and instrument
 * changes, and it also seeds a CoreCache created alongside it.
 */
namespace SharedTradesProviders
{
    using System.Collections.Generic;

    using ValbeZa.ChartManager;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using ValbeZa.Plugins.ZendaRia.MimeTypes;
    using ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa;
    using ValbeZa.Plugins.ZendaRia.Models;
    using ValbeZa.ZendaRia.ZendaRiaServices.Models;

    internal class TradesSharedDataProvider : ISharedDataProvider
    {
        /// <summary>
        /// Set once by the static constructor and shared by all instances.
        /// </summary>
        private static readonly SharedDataProviderCategory category;
        private readonly ICore core;

        public TradesSharedDataProvider(ICore core)
        {
            this.core = core;
            CoreCache = new CoreCache(core);
        }

        public SharedDataProviderCategory Category => category;

        public CoreCache CoreCache { get; }

        public IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes()
        {
            // Only TradingPlusPlus is yielded; the sequence has one element.
            yield return ZendaRiaMimeValbeZa.TradingPlusPlus;
        }

        public ISharedData Parse(ISharingSource originalSource, IZendaRiaSharedData parent)
        {
            // A document named as a ++ or plain trading setup; anything else is not this provider's.
            var document = parent as IZendaRiaDocument;
            // Null, or any parent other than an IZendaRiaDocument, gives null; a document is
            // handed to SetupSharedData, which builds the setup.
            return document == null ? null : SharedData.Setups.SetupSharedData.CreateSetupFromDocument(core, this, originalSource, document);
        }

        /// <summary>
        /// The sharing manager takes the setup on the new instrument in place of the setup.
        /// </summary>
        public void ChangeInstrument(ISharedInstrDepData instrDepData, IInstrument newInstrument)
        {
            // The cast requires instrDepData to derive from SharedInstrumentDataBase; other
            // implementations throw InvalidCastException before the manager call.
            core.ZendaRiaManager.SharingManager.ChangeSharedData(instrDepData, ((SharedData.Base.SharedInstrumentDataBase)instrDepData).ForInstrument(newInstrument));
        }

        public bool SharingDataMustBeDisplayed(out string reason)
        {
            reason = null;
            // There is never a reason to hide the data.
            return true;
        }

        static TradesSharedDataProvider()
        {
            category = new SharedDataProviderCategory("trading_setups", ValbeZa.ChartManager.Properties.Resources.Str_RegularOrdersSharedDataProvider_Category, "ZendaRia_SharedTrades", 82);
        }
    }
}
