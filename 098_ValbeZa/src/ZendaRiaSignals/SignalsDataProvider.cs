/*
 * Connects signals to the shared-data system. It reports the signal mime type, turns incoming data
 * of that type into signal objects, and swaps a shared signal for one on another instrument. The
 * static constructor builds one category that all instances share. Each instance keeps the core
 * and a CoreCache built from it.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using System.Collections.Generic;
using SharedData.Models;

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
            CoreCache = new CoreCache(core);
        }

        public SharedDataProviderCategory Category => _category;

        public CoreCache CoreCache { get; }

        public IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes()
        {
            return new[]
            {
                ZendaRiaMimeType.Signal
            };
        }

        public ISharedData Parse(ISharingSource source, IZendaRiaSharedData data)
        {
            // Any other mime type yields null instead of an exception, so callers must expect
            // null.
            if (data.MimeType == ZendaRiaMimeType.Signal)
            {
                return SignalSharedData.FromSharedData(_core, this, source, data);
            }

            return null;
        }

        /// <summary>
        /// The sharing manager takes the signal on the new instrument in place of the signal.
        /// </summary>
        public void ChangeInstrument(ISharedInstrDepData data, IInstrument instrument)
        {
            // The cast requires data to derive from SharedInstrumentDataBase, else it throws
            // InvalidCastException. The data built by ForInstrument then replaces the old entry in
            // the sharing manager.
            _core.ZendaRiaManager.SharingManager.ChangeSharedData(data, ((SharedData.Base.SharedInstrumentDataBase)data).ForInstrument(instrument));
        }

        public bool SharingDataMustBeDisplayed(out string legalText)
        {
            // No legal text is supplied, yet the method always reports that the data must be
            // displayed.
            legalText = null;
            return true;
        }
    }
}
