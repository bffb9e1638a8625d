using ValbeZa.Plugins;

namespace SharedData.Base
{
	/// <summary>
	/// Common base for shared content bound to an instrument.
	/// </summary>
	internal abstract class SharedInstrumentDataBase:ValbeZa.Helper.ZendaRia.SharedData.SharedInstrTfDepDataBase
	{
		protected ICore ResolveCore(){return null;}
		/// <summary>
		/// Returns the data for the given instrument.
		/// </summary>
		internal SharedInstrumentDataBase ForInstrument(IInstrument instrument){return null;}
		protected void Reset(){}
		protected void Refresh(IInstrument instrument){}
	}
}
