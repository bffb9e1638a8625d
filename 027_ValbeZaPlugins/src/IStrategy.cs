/*
 * Extends IIndicatorStrategy with what a trading strategy needs: its account, trading options and
 * time frame, recovery and order tracing flags, profit/loss helpers, chart and snapshot updates,
 * an order mode check, auto-flatten and a save check keyed by SaveStrategyReason.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface IStrategy : IIndicatorStrategy
	{
		event EventHandler DisplayNameChanged;

		StrategyTradingOptions TradingOptions { get; }
		IAccount Account { get; }
		ITimeFrame TimeFrameEx { get; }
		/// <summary>
		/// The first date a backtest of the strategy calculates.
		/// </summary>
		DateTime BacktestStartDate { get; }
	
		bool IsToRecover { get; set; }
		bool TraceOrders { get; set; }
		bool CloseTradesOnStop { get; set; }

		double GetProfitLossRisk();
		double GetProfitLossAmount(double profitLoss);

		void UpdateChart();
		void UpdateSnapshot(ITradingTrade trade);

		bool IsOrderModeAllowed(ITradingOrder order, OrderMode newOrderMode);

		IChartStrategyTradingPad UpdateTradingPadOnChart(IChart chart);

		void AutoFlatten();

		bool IsSaveNeeded(SaveStrategyReason reason);

		object Tag { get; set; }
	}
}
