/*
 * Groups a name, a Level1 quote and a list of instruments; the constructor takes one instrument
 * and a name.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace InstrumentQuotes
{
	internal class InstrumentQuoteState
	{
		public readonly List<ValbeZa.Plugins.IInstrument> Instruments;
		public readonly string Name;
		public readonly ValbeZa.Plugins.Level1Quote Quote;

		public InstrumentQuoteState(ValbeZa.Plugins.IInstrument instrument, string name)
		{
		}
	}
}
