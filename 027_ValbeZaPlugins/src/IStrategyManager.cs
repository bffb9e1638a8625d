/*
 * Declares the plugin that runs strategies: it checks whether a strategy can run for an account,
 * instrument and time frame, starts it into an IRunningStrategy, edits, backgrounds, activates and
 * stops it, and takes order and chart trading events for running strategies. Three events cover
 * strategies being added, stopped and changing state.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IStrategyManager : IPlugin
    {
		IEnumerable<IRunningStrategy> RunningStrategies { get; }

		/// <summary>
		/// The checks to make before StartStrategy; CanRunATppStrategy takes the same arguments
		/// without a strategy.
		/// </summary>
		bool CanRunStrategy(IAccount account, IInstrument instrument, ITimeFrame timeFrame, IStrategy strategy);
		bool CanRunATppStrategy(IAccount account, IInstrument instrument, ITimeFrame timeFrame);
		
		/// <summary>
		/// Three start overloads: from a chart, from an instrument and time frame with a chart and
		/// a local bar store, or from an instrument and time frame with no chart.
		/// </summary>
		IRunningStrategy StartStrategy(IStrategy strategy, IChart chart);
		IRunningStrategy StartStrategy(IInstrument instrument, ITimeFrame timeFrame, IStrategy strategy, IChart chart, IBarStore localStore);
		IRunningStrategy StartStrategy(IInstrument instrument, ITimeFrame timeFrame, IStrategy strategy);
		void EditStrategy(IRunningStrategy strategy, IStrategy editedStrategy);
		/// <summary>
		/// backgroundKind defaults to StrategyBackgroundKind.Default.
		/// </summary>
		bool SendStrategy2Background(IRunningStrategy strategy, IChart chart, StrategyBackgroundKind backgroundKind = StrategyBackgroundKind.Default);
		bool ActivateStrategy(IRunningStrategy strategy, IChart chart);
		/// <summary>
		/// Stops one running strategy, or is given an account, instrument and time frame instead.
		/// </summary>
		bool StopStrategy(IRunningStrategy strategy);
		bool StopStrategy(IAccount account, IInstrument instrument, ITimeFrame timeFrame);
		void CloseAllStrategies();

		/// <summary>
		/// Looks strategies up by the same account, instrument and time frame triple used by the
		/// checks above.
		/// </summary>
		IEnumerable<IRunningStrategy> FindStrategies(IAccount account, IInstrument instrument, ITimeFrame timeFrame);

		bool CancelOrderRequest(ITradingOrder order);
		bool OrderUpdating(Order4Place order4Place, IOrderUpdatingContext context);

		bool NewOrderManualSubmit(ITradingOrder order, bool bReplaced);
		bool TradeAutoFlatten(ITradingTrade trade);
		void OrderHit(ITradingOrder order);
 
		string[] GetStrategiesOnOrderModeChanged(IRunningStrategy strategy, ITradingOrder order, OrderMode orderMode);

		bool IsChartHasOwnedStrategies(IChart chart);

		void ProcessChartBuySellAction(IRunningStrategy strategy, IChart chart, ChartBuySellEntrySignalDesc signal, ChartBuySellAction action);
		void ProcessChartBuySellAction(IStrategy strategy, IChart chart, ChartBuySellEntrySignalDesc signal, ChartBuySellAction action);
		void ProcessChartTradingPadChanged(IRunningStrategy strategy, IChart originChart, TradingPadChangedEventArgs e);

		event System.EventHandler<RunningStrategyEventArgs> RunningStrategyAdded;
		event System.EventHandler<RunningStrategyEventArgs> RunningStrategyStoped;
		event System.EventHandler<RunningStrategyEventArgs> RunningStrategyStateChanged;
    }
}
