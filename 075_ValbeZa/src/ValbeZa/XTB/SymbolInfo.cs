/*
 * Holds what is known about one symbol: its record, trading hours, latest quote, daily volume and
 * a list of quotes not yet handled.
 */
using System;
using System.Collections.Generic;
using xAPI.Records;
using ValbeZa.Plugins;

namespace ValbeZa.XTB
{
	public class SymbolInfo
	{
		public SymbolRecord SymbolRecord { get; set; }

		public TradingHoursRecord TradingHours { get; set; }

		public Level1Quote LastQuote { get; set; }

		public double? DailyVolume { get; set; }

		public List<Level1Quote> UnprocessedQuotes { get; } = new List<Level1Quote>();

		/// <summary>
		/// Returns true whenever trading hours are set; localTime is not compared with them.
		/// </summary>
		public bool IsInsideMarketTradingHours(DateTime localTime)
		{
			if (TradingHours == null)
			{
				return false;
			}
			return true;
		}
	}
}
