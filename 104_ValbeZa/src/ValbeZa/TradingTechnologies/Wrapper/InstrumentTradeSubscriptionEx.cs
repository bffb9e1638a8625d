/*
 * Wraps a TT InstrumentTradeSubscription together with its price and time-and-sales subscriptions,
 * the latest level 1 quote, and a symbol and exchange worked out once from the instrument key. The
 * constructor records a baseline of profit/loss statistics. IsStatisticsChanged compares the live
 * figures with that baseline, and LogStatistics moves the baseline to the current figures.
 */
#region Using Directives

using System;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using TradingTechnologies.TTAPI;
using TradingTechnologies.TTAPI.Tradebook;

#endregion

namespace ValbeZa.TradingTechnologies.Wrapper
{
	/// <summary>
	/// Just for internal use
	/// </summary>
	sealed internal class InstrumentTradeSubscriptionEx
	{
		public bool IsInitiated { get; set; }
		public PriceSubscription Level1Subscription { get; set; }
		public PriceSubscription Level2Subscription { get; set; }
		public TimeAndSalesSubscription TimeAndSalesSubscription { get; set; }
		public InstrumentTradeSubscription Subscription { get; }
		public ProfitLossStatistics LastStatistics { get; set; }
		public Level1QuoteMsg Level1Quote { get; set; }
		public string AtSymbol { get; }
		public Exchanges AtExchange { get; }

		/// <summary>
		/// True when any of these six fields differs from the baseline; a change in any other
		/// statistics field is not detected.
		/// </summary>
		public bool IsStatisticsChanged
		{
			get
			{
				var current = Subscription.ProfitLossStatistics;
				var last = LastStatistics;

				return (!current.BuyAveragePrice.Equals(last.BuyAveragePrice)) ||
				       (!current.SellAveragePrice.Equals(last.SellAveragePrice)) ||
				       (!current.BuyPosition.Equals(last.BuyPosition)) ||
				       (!current.SellPosition.Equals(last.SellPosition)) ||
				       (!current.FillCount.Equals(last.FillCount)) ||
				       (!current.NetPosition.Equals(last.NetPosition));
			}
		}

		public InstrumentTradeSubscriptionEx(InstrumentTradeSubscription subscription)
		{
			Subscription = subscription;
            var key = InstrumentKeyEx.Create(Subscription.Instrument.InstrumentDetails);
            AtSymbol = key.ToAtSymbol();
            // Matches the market name to an Exchanges member, ignoring case; a name with no match
            // falls back to Exchanges.Default instead of throwing.
            AtExchange = Enum.TryParse( key.ProductKey.MarketKey.Name , true, out Exchanges exchange) ? exchange : Exchanges.Default;
            // Sets the baseline so that IsStatisticsChanged has something to compare from the
            // start.
            LogStatistics();
		}

		public void LogStatistics()
		{
			LastStatistics = Subscription.ProfitLossStatistics;
		}
    }
}
