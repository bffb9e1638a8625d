using ValbeZa.Plugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ValbeZa.OrderStream.BarBuilder
{
	/// <summary>
	/// Helper class for converting saved historical OrderStream data to native ValbeZa Bars & Datafeed structures. 
	/// </summary>
	public static class OrderStreamAggregator
	{
		/// <summary>
		/// Yields up to three entries per quote: the trade, then the ask quote, then the bid quote,
		/// each only when present and non-empty.
		/// </summary>
		public static IEnumerable<TimeAndSalesData> ConvertToData(Level1Quote quote)
		{
			var tradePrice = quote.LastPrice;
			if(quote.IsLastChanged && quote.VolumeLast > 0)
				yield return ConvertToData(new DatafeedTimeSalesInfo(quote.Instrument, quote.Timestamp, quote.LastPrice, quote.VolumeLast, quote.Exchange), quote);
			if(quote.AskSize > 0)
			{
				// Ask and bid entries compare against the last trade price.
				var side = tradePrice <= quote.AskPrice ? PriceKind.Ask : PriceKind.Last;
				yield return new TimeAndSalesData(quote.Instrument, quote.Timestamp, quote.AskPrice, quote.AskSize, side);
			}
			if(quote.BidSize > 0)
			{
				var side = tradePrice >= quote.BidPrice ? PriceKind.Bid : PriceKind.Last;
				yield return new TimeAndSalesData(quote.Instrument, quote.Timestamp, quote.BidPrice, quote.BidSize, side);
			}
		}
		/// <summary>
		/// Converts one recorded trade, tagging its side from the last quote's ask and bid.
		/// </summary>
		public static TimeAndSalesData ConvertToData(DatafeedTimeSalesInfo ts, Level1Quote lastQuote)
		{
			return new TimeAndSalesData(ts.Instrument, ts.Timestamp, ts.Price, ts.Size, DetermineAskBidSide(ts, lastQuote));
		}

		/// <summary>
		/// Buyer-driven (Ask) when the trade is at or above the ask, seller-driven (Bid) at or
		/// below the bid; between them, or without a quote, no side (Last).
		/// </summary>
		public static PriceKind DetermineAskBidSide(DatafeedTimeSalesInfo currentTimeSales, Level1Quote lastQuote) 
		{
			// A zero or missing ask or bid gives no side.
			if(lastQuote == null || lastQuote.AskPrice == 0 || lastQuote.BidPrice == 0)
				return PriceKind.Last;
			if(currentTimeSales.Price >= lastQuote.AskPrice)
				return PriceKind.Ask;
			if(currentTimeSales.Price <= lastQuote.BidPrice)
				return PriceKind.Bid;
			return PriceKind.Last;
		}
	}
}
