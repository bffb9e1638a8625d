#if UNRESOLVED_API // the namespaces of the first commit's trade model
using ValbeZa.DTO;
using ValbeZa.Helper;
#endif
using ValbeZa.Plugins;
#if UNRESOLVED_API
using ValbeZa.UserFunctions;
#endif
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
#if UNRESOLVED_API // Level1Quote.TradeData and AskExchange/BidExchange, and a settable TimeAndSalesData (Closed, AskBidSide, Exchange, Volume) stand nowhere; 027's TimeAndSalesData is built whole
			TimeAndSalesData tsData = null;
			var ts = quote.TradeData;
			if(ts != null && !string.IsNullOrEmpty(ts.Volume))
			{
				tsData = ConvertToData(ts, quote);
				yield return tsData;
			}
			if(quote.AskExchange != null && quote.AskSize > 0)
			{
				tsData = new TimeAndSalesData();

				tsData.Closed = quote.Time;
				tsData.Price = quote.Ask;
				// Ask and bid entries compare against the trade price when quote.TradeData is
				// present, even when the trade entry was skipped for an empty volume.
				if(ts != null && ts.Price <= quote.AskPrice)
					tsData.AskBidSide = AskBidSide.Ask;
				else
					tsData.AskBidSide = ((ts != null && tsData.Price == ts.Price) ? AskBidSide.Ask : AskBidSide.Undefined);
				
				tsData.Exchange = quote.AskExchange;
				tsData.Volume = quote.AskSize;
				yield return tsData;
			}
			if(quote.BidExchange != null && quote.BidSize > 0)
			{
				tsData = new TimeAndSalesData();
				tsData.Closed = quote.Time;
				tsData.Price = quote.Bid;
				if(ts != null && ts.Price >= quote.BidPrice)
					tsData.AskBidSide = AskBidSide.Bid;
				else
					tsData.AskBidSide = ((ts != null && tsData.Price == ts.Price) ? AskBidSide.Bid : AskBidSide.Undefined);
				
				tsData.Exchange = quote.BidExchange;
				tsData.Volume = quote.BidSize;
				yield return tsData;
			}
#else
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
#endif
		}
		/// <summary>
		/// Converts one recorded trade, parsing its text volume and tagging its side only when both
		/// ask and bid are set.
		/// </summary>
		public static TimeAndSalesData ConvertToData(DatafeedTimeSalesInfo ts, Level1Quote lastQuote)
		{
#if UNRESOLVED_API // the trade's text volume (DatafeedTimeSalesInfo.Volume, "1.5k", "2m") stands nowhere: 027's trade carries its size as a number
			int isZero = 0;
			var tsData = new TimeAndSalesData()
			{
				Closed = ts.Closed,
				Price = ts.Price
			};

			// Suffixes scale the parsed number, so "1.5k" becomes 1.5 * 1000 = 1500.
			if(ts.Volume.ToLower().Contains("k"))
				tsData.Volume = (long)Math.Round(Convert.ToDouble(ts.Volume.ToLower().Replace("k", ""), CultureInfo.InvariantCulture) * 1000, MidpointRounding.AwayFromZero);
			else
				if(ts.Volume.ToLower().Contains("m"))
				tsData.Volume = (long)Math.Round(Convert.ToDouble(ts.Volume.ToLower().Replace("m", ""), CultureInfo.InvariantCulture) * 1000000, MidpointRounding.AwayFromZero);
			else
				if(int.TryParse(ts.Volume, out isZero) == false)
				tsData.Volume = (long)Math.Round(Convert.ToDouble(ts.Volume.Replace(".", ""), CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero);
			else
				tsData.Volume = (long)Math.Round(Convert.ToDouble(ts.Volume.Replace(".", ""), CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero);
				 
			tsData.Exchange = ts.Exchange;
			if(!HelpersUDF.IsNull(ts.Ask) && !HelpersUDF.IsNull(ts.Bid))
				tsData.AskBidSide = DetermineAskBidSide(ts, new TimeAndSalesData(), lastQuote).AskBidSide;
			return tsData;
#else
			// The side comes from the last quote's ask and bid (none without them).
			return DetermineAskBidSide(ts, null, lastQuote);
#endif
		}

		/// <summary>
		/// Buyer-driven when the price is at or above the ask, checked before the bid; seller-driven
		/// at or below the bid.
		/// </summary>
		public static TimeAndSalesData DetermineAskBidSide(DatafeedTimeSalesInfo currentTimeSales, TimeAndSalesData lastTimeSales, Level1Quote lastQuote) 
		{
#if UNRESOLVED_API // DatafeedTimeSalesInfo's text Volume and its own Ask and Bid stand nowhere (see ConvertToData)
			long volume;
			// A volume that is not a plain integer, such as "2k", leaves volume at 0.
			long.TryParse(currentTimeSales.Volume, NumberStyles.Integer, CultureInfo.InvariantCulture, out volume);
			var tsData = new TimeAndSalesData()
			{
				Price = currentTimeSales.Price,
				Closed = currentTimeSales.Closed,
				Volume = volume,
				Exchange = currentTimeSales.Exchange
			};
			// A zero or missing ask or bid gives no side.
			if(currentTimeSales.Ask == 0 ||currentTimeSales.Bid == 0 || (currentTimeSales.Ask == null || currentTimeSales.Bid==null))
				tsData.AskBidSide = AskBidSide.Undefined;
			else
				if(currentTimeSales.Price <= currentTimeSales.Ask)
					tsData.AskBidSide = AskBidSide.Ask;
			else
				if(currentTimeSales.Price >= currentTimeSales.Bid)
					tsData.AskBidSide = AskBidSide.Bid;
				else
					tsData.AskBidSide = AskBidSide.Undefined;
			return tsData;
#else
			// The ask and bid are the last quote's.
			var ask = lastQuote?.AskPrice;
			var bid = lastQuote?.BidPrice;
			PriceKind side;
			// A zero or missing ask or bid gives no side.
			if(ask == 0 || bid == 0 || (ask == null || bid == null))
				side = PriceKind.Last;
			else
				// At or above the ask (the first commit's "<=" tagged trades at the bid Ask, and above the ask Bid).
				if(currentTimeSales.Price >= ask)
					side = PriceKind.Ask;
			else
				if(currentTimeSales.Price <= bid)
					side = PriceKind.Bid;
				else
					side = PriceKind.Last;
			return new TimeAndSalesData(currentTimeSales.Instrument, currentTimeSales.Timestamp, currentTimeSales.Price, currentTimeSales.Size, side);
#endif
		}
	}
}
