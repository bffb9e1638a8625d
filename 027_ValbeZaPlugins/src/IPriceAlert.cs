using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// A price alert that can trigger OCO orders, other OCO price alerts and if-done orders.
	/// </summary>
	public interface IPriceAlert : IIndicatorAlert, IAlert
	{
		double Price { get; }
		TriggerOnPriceType TriggerOn { get; }

		PriceAlertQuotesProcessMode QuotesProcessMode { get; }

		/// <summary>
		/// gets LastPrice
		/// </summary>
		double LastPrice { get; }

		/// <summary>
		/// determines an Alert's state
		/// </summary>
		PriceAlertState State { get; }

		/// <summary>
		/// Stores the reason for the state
		/// </summary>
		string Reason { get; }

		/// <summary>
		/// Gets whether the pricealert is global
		/// </summary>
		bool IsGlobal { get; }

		/// <summary>
		/// Gets the ChartId (if not global)
		/// </summary>
		string ChartId { get; }

		/// <summary>
		/// The three lists link this alert to orders or alerts cancelled or sent once it triggers;
		/// they are exposed as mutable IList.
		/// </summary>
		IList<ITradingOrder> OCOOrders { get; }

		IList<IPriceAlert> OCOPriceAlerts { get; }

		IList<ITradingOrder> IfDoneOrders { get; }
	}
}
