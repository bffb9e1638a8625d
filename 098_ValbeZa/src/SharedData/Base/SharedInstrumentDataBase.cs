/*
 * Base for shared data tied to an instrument and time frame. It gives subclasses the core from the
 * provider's cache, plus helpers that set or clear the instrument and time frame.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;

namespace SharedData.Base
{
	internal abstract class SharedInstrumentDataBase:ValbeZa.Helper.ZendaRia.SharedData.SharedInstrTfDepDataBase
	{
		protected SharedInstrumentDataBase(ISharedDataProvider provider,ISharingSource source,IZendaRiaSharedData data)
			:base(provider,source,data)
		{
		}
		protected ICore ResolveCore(){return Provider.CoreCache.Core;}
		/// <summary>
		/// Returns a Clone whose instrument is then set through Refresh.
		/// </summary>
		internal SharedInstrumentDataBase ForInstrument(IInstrument instrument)
		{
			var copy=(SharedInstrumentDataBase)Clone();
			copy.Refresh(instrument);
			return copy;
		}
		protected void Reset(){Instrument=null;TimeFrame=null;}
		protected void Refresh(IInstrument instrument){Instrument=instrument;}
	}
}
