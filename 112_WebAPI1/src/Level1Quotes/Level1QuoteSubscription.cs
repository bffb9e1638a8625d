/*
 * Bundles a Level1Quote and a DatafeedDomHandler for one instrument; the constructor builds both
 * from the same instrument and exposes them as read-only fields.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Helper.Handlers;
using ValbeZa.Plugins;

namespace Level1Quotes
{
	internal sealed class Level1QuoteSubscription
	{
		public readonly Level1Quote Quote;

		public readonly DatafeedDomHandler DomHandler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Level1QuoteSubscription(IInstrument instrument)
		{
			this.Quote = new Level1Quote(instrument);
			// Both fields are assigned only here, so neither can be replaced after construction.
			this.DomHandler = new DatafeedDomHandler(instrument, "QUAREVIA", 5);
		}
	}
}
