/*
 * Wraps one instrument reference set at construction and returns it unchanged through
 * Instrument(), adding no other behaviour.
 */
#region Using

using ValbeZa.Plugins;
#endregion

namespace App.Datafeed.Instruments
{
	internal class InstrumentHolder
	{
		private readonly IInstrument instrument;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public IInstrument Instrument()
		{
			return instrument;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InstrumentHolder(IInstrument instrument)
		{
			this.instrument = instrument;
		}
	}    
}
