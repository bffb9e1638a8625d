/*
 * Keeps the chart markers for trades and executions in two dictionaries, alongside the chart, a
 * view mode and a tag style catalog. Trade views are keyed by trade object and execution views by
 * an integer, so each key maps to at most one view. The class implements IDisposable.
 */
using System;
using System.Collections.Generic;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using ChartTagStyles;
using ExecutionMarkers;
using TradeMarkers;

namespace ChartTradeMarkers
{
	internal sealed class ChartTradeMarkerManager : IDisposable
	{
		private readonly CtlChart chart;
		/// <summary>
		/// Unlike the other fields, this one is not readonly, so the mode can change after
		/// construction; ViewMode returns it.
		/// </summary>
		private ChartTradeMarkersViewMode viewMode;
		private readonly TagStyleCatalog tagStyles;
		/// <summary>
		/// Keyed by the trade object itself, so lookups depend on how ITradingTrade defines
		/// equality.
		/// </summary>
		private readonly Dictionary<ITradingTrade, TradeMarkerView> tradeViews;
		/// <summary>
		/// One execution view per integer key.
		/// </summary>
		private readonly Dictionary<int, ExecutionMarkerView> executionViews;

		internal ChartTradeMarkerManager(CtlChart chart)
		{
		}

		internal CtlChart Chart
		{
			get
			{
				return null;
			}
		}

		internal TagStyleCatalog TagStyles()
		{
			return null;
		}

		internal ChartTradeMarkersViewMode ViewMode()
		{
			return viewMode;
		}

		internal void ApplyViewMode(ChartTradeMarkersViewMode mode, IExternalChartDataSource dataSource, bool force)
		{
		}

		private void LoadTrades(IExternalChartDataSource dataSource)
		{
		}

		private void ClearAll()
		{
		}

		private void LoadExecutions(IExternalChartDataSource dataSource)
		{
		}

		private void LoadTradesSince(DateTime from)
		{
		}

		private void LoadExecutionsSince(DateTime from)
		{
		}

		internal void AddTrade(ITradingTrade trade)
		{
		}

		private void ApplyTradeStates(ITradingTrade trade, IEnumerable<ITradingTradeState> states)
		{
		}

		private TradeMarkerView GetOrCreateTradeView(ITradingTrade trade)
		{
			return null;
		}

		private void AddExecutionHistory(ExecutionHistory history)
		{
		}

		internal void ShowExecution(ITradingExecution execution, bool visible)
		{
		}

		public void Dispose()
		{
		}

		private void DetachEvents()
		{
		}

		public void Reload()
		{
		}
	}
}
