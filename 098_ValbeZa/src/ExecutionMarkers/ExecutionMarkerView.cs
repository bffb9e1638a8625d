/*
 * Represents one execution history as a chart marker that can be shown or hidden, holding its
 * trade marker manager.
 */
using ValbeZa.Plugins;
using ChartTradeMarkers;

namespace ExecutionMarkers
{
	internal sealed class ExecutionMarkerView
	{
		private readonly ChartTradeMarkerManager manager;

		internal ExecutionMarkerView(ChartTradeMarkerManager manager, ExecutionHistory history)
		{
		}

		private string GetDescription()
		{
			return null;
		}

		internal void Show()
		{
		}

		internal void Hide()
		{
		}
	}
}
