using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using System.Collections.Generic;

namespace ZendaRiaSignals
{
    internal class SignalsDataProvider : ISharedDataProvider
    {
        private static readonly SharedDataProviderCategory _category;
        private readonly ICore _core;

        static SignalsDataProvider()
        {
            _category = new SharedDataProviderCategory(
                "signals",
                ValbeZa.ChartManager.Properties.Resources.Str_SignalSharedDataProvider_Category,
                "ZendaRia_SharedSignals",
                84);
        }

        public SignalsDataProvider(ICore core)
        {
            _core = core;
        }

        public SharedDataProviderCategory Category => _category;

        public IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes()
        {
            return new[]
            {
                ZendaRiaMimeValbeZa.TradingPlusPlus
            };
        }

        public ISharedData Parse(ISharingSource source, IZendaRiaSharedData data)
        {
            if (data.MimeType == ZendaRiaMimeValbeZa.TradingPlusPlus)
            {
                return _core.PluginFactory.ZendaRiaModelChache.Get<SignalSharedData>(data.Content);
            }

            return null;
        }

        public void ChangeInstrument(ISharedInstrDepData data, IInstrument instrument)
        {
           
        }

        public bool SharingDataMustBeDisplayed(out string legalText)
        {
            legalText = null;
            return true;
        }
    }
}
