/*
 * Groups per-instrument Level1 state in public mutable fields: the latest quote, a quote count and
 * the quote's time.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace Level1Quotes;

internal class Level1QuoteState
{
	public Level1Quote Quote;
	public int QuoteCount;

	public DateTime QuoteTime;


	[MethodImpl(MethodImplOptions.NoInlining)]
	public Level1QuoteState(IInstrument instrument)
	{
	}
}
