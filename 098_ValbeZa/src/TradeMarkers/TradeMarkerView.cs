/*
 * Represents one trade's markers on the chart. It holds the owning manager, the trade and a list
 * of TradeChartController objects.
 */
using System.Collections.Generic;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using ChartTradeMarkers;
using TradeChart;

namespace TradeMarkers
{
	internal sealed class TradeMarkerView
	{
		private readonly ChartTradeMarkerManager manager;
		/// <summary>
		/// Unlike the manager and the controller list, this field is not readonly.
		/// </summary>
		private ITradingTrade trade;
		/// <summary>
		/// Kept as a list, so one trade view can hold several controllers.
		/// </summary>
		private readonly List<TradeChartController> controllers;

		internal ChartTradeMarkerManager OwnerManager()
		{
			return null;
		}

		internal CtlChart Chart
		{
			get
			{
				return null;
			}
		}

		internal void AssignTrade(ITradingTrade value)
		{
		}

		internal DRASALIA.ChartSignal TradeSignal()
		{
			return null;
		}

		internal TradeMarkerView(ChartTradeMarkerManager manager, ITradingTrade trade)
		{
		}

		internal void ApplyTradeState(ITradingTradeState state)
		{
		}

		internal void RefreshMarkers()
		{
		}

		internal void ClearMarkers()
		{
		}

		internal void DetachMarkers()
		{
		}
	}
}
