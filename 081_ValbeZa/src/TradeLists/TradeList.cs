/*
 * Holds trade records as a list; FindTradeIndex returns 0 for any argument, including null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace TradeLists
{
	internal sealed class TradeList : List<TradeRecord>
	{
		/// <summary>
		/// The JIT never inlines this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int FindTradeIndex(ITradingTrade tsExitTrade)
		{
			return 0;
		}
	}
}
