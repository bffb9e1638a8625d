/*
 * Exposes one shared DateTime of zero ticks under two property names, serving as the "no date"
 * value elsewhere.
 */
using System;

namespace Ralvotor.QuotesMgr
{
	public class Constants
	{
		static private readonly DateTime zeroDate = new DateTime(0);

		static public DateTime ZeroDate { get { return zeroDate; } }
		static public DateTime ZERODATE { get { return zeroDate; } }
	}
}
