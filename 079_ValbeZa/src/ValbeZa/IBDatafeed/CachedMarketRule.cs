/*
 * Serializable pairing of an integer id with a PriceIncrement array; the setter stores the array
 * reference as given, so callers share it.
 */
using System;
using ValbeZa.Plugins;
using IBApi;

namespace ValbeZa.IBDatafeed
{
	[Serializable]
	public sealed class CachedMarketRule
	{
		private int id;

		private PriceIncrement[] rules;

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public PriceIncrement[] Rules
		{
			get { return rules; }
			set { rules = value; }
		}
	}
}
