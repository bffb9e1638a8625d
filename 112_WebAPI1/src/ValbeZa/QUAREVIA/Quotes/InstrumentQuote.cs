/*
 * Groups a Level1Quote and a DatafeedDomHandler as read-only fields of one quote object built from
 * an IInstrument.
 */
using System.Diagnostics;
using ValbeZa.Helper.Handlers;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.Quotes
{
	internal sealed class InstrumentQuote
	{
		[DebuggerNonUserCode]
		public InstrumentQuote(IInstrument instrument)
		{
		}

		public readonly Level1Quote Quote;

		public readonly DatafeedDomHandler DomHandler;
	}
}
