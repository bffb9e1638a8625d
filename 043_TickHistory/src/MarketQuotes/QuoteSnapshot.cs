/*
 * Pairs a Level1Quote with an update count and timestamp, built from an instrument.
 */
using ValbeZa.Plugins;
using System;

namespace MarketQuotes
{
	internal class QuoteSnapshot
	{
		public Level1Quote Quote;

		public int UpdateCount;

		public DateTime Timestamp;

		public QuoteSnapshot(IInstrument instrument)
		{
		}
	}
}
