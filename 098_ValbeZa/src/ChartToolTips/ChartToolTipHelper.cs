using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using DRASALIA;
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ChartToolTips
{
	internal sealed class ChartToolTipHelper
	{
		public ChartToolTipHelper(CtlChart chart)
		{
			this.chart = chart;
		}

		/// <summary>
		/// Shows the values of the bar under the mouse beside it; off the bars the tool tip goes.
		/// </summary>
		public void HandleMouseMove(int x, int y)
		{
			if (isShown && x == lastX && y == lastY)
				return;
			lastX = x;
			lastY = y;
			var data = chart.MarketChart.MasterDataChart;
			int barIndex = data == null || x < 0 || x >= chart.MarketChart.MainPanel.GetAxisRect().Left ? -1 : data.BarAtClientCoord(x);
			// A tool tip shows only over a chart in a window.
			string text = data == null || barIndex < 0 || barIndex >= data.Count || chart.MarketChart.FindForm() == null ? null : GetToolTipText(barIndex);
			if (text == null)
			{
				ClearToolTip();
				isShown = false;
				return;
			}
			firstBarIndex = barIndex;
			GetToolTip().Show(text, chart.MarketChart, x + 16, y + 16);
			isShown = true;
		}

		/// <summary>
		/// Shows the tool tip again with the values of its bar now (a new quote or indicator value).
		/// </summary>
		public void Refresh()
		{
			if (!isShown)
				return;
			isShown = false;
			HandleMouseMove(lastX, lastY);
		}

		private string GetToolTipText(int barIndex)
		{
			var data = chart.MarketChart.MasterDataChart;
			var candleBar = data.Get(barIndex) as CandleBar;
			if (candleBar == null)
				return null;
			var text = new StringBuilder(FormatCandleBar(candleBar, barIndex, chart.Instrument));
			foreach (var indicator in chart.Indicators)
				text.Append(FormatIndicatorValues(indicator, barIndex, candleBar.Date));
			return text.ToString();
		}

		private string FormatCandleBar(CandleBar candleBar, int barIndex, IInstrument instrument)
		{
			string format = "F" + chart.Digits;
			var text = new StringBuilder();
			text.AppendLine(candleBar.Date.ToString(chart.IntervalType >= DatafeedHistoryPeriodicity.Day ? "d" : "g"));
			text.AppendLine("Open: " + candleBar.Open.ToString(format));
			text.AppendLine("High: " + candleBar.High.ToString(format));
			text.AppendLine("Low: " + candleBar.Low.ToString(format));
			text.AppendLine("Close: " + candleBar.Close.ToString(format));
			// The last bar is still forming: the last price of the instrument stands beside it.
			double? lastPrice = barIndex == chart.MarketChart.MasterDataChart.Count - 1 && instrument != null ? GetLastPrice(chart.ChartCore?.RealtimeManager?.GetLastQuote(instrument)) : null;
			if (lastPrice != null)
				text.AppendLine("Last: " + lastPrice.Value.ToString(format));
			return text.ToString();
		}

		private static string FormatIndicatorValues(IIndicator indicator, int barIndex, DateTime time)
		{
			var text = new StringBuilder();
			var outputs = indicator.Outputs;
			var api = indicator as IApiBase;
			string name = string.IsNullOrEmpty(api?.DisplayName) ? indicator.GetType().Name : api.DisplayName;
			for (int i = 0; i < outputs.Count; i++)
			{
				double value = barIndex < outputs[i].Count ? outputs[i].GetByIndex(barIndex) : double.NaN;
				if (!double.IsNaN(value) && !double.IsInfinity(value))
					text.AppendLine(name + (outputs.Count > 1 ? " [" + (i + 1) + "]" : string.Empty) + ": " + value.ToString("0.#####"));
			}
			return text.ToString();
		}

		/// <summary>
		/// Returns the first item in the chart's data sequence that is a TickBar with exactly this
		/// time, or null when none matches. The scan is linear, so its cost grows with the length
		/// of the series.
		/// </summary>
		private static TickBar FindTickBar(DataChart dataChart, DateTime time)
		{
			foreach (object obj in dataChart.Bars)
			{
				TickBar data = (TickBar)obj;
				bool flag = data is TickBar && data.Date == time;
				if (flag)
				{
					return (TickBar)data;
				}
			}
			return null;
		}

#if UNRESOLVED_API
		// The chart series' Spm3kDUU6x stands nowhere, nor an instrument with a nullable LastPrice and a
		// LastFilterPrice (not decoded); the tool tip reads the last quote of the core's realtime manager below.
		/// <summary>
		/// Prefers the instrument's LastPrice and falls back to LastFilterPrice only when LastPrice
		/// is null, so the result is null only if both are null.
		/// </summary>
		private static double? GetLastPrice(DataChart dataChart, DateTime time)
		{
			double? lastPrice = dataChart.Spm3kDUU6x.Instrument.LastPrice;
			bool flag = lastPrice != null;
			double? result;
			if (flag)
			{
				result = lastPrice;
			}
			else
			{
				result = dataChart.Spm3kDUU6x.Instrument.LastFilterPrice;
			}
			return result;
		}
#else
		/// <summary>
		/// Prefers the instrument's last price and falls back to its bid only when there is no last
		/// price, so the result is null only if both are missing.
		/// </summary>
		private static double? GetLastPrice(Level1Quote quote)
		{
			double? lastPrice = quote != null && quote.LastPrice > 0 ? quote.LastPrice : (double?)null;
			bool flag = lastPrice != null;
			double? result;
			if (flag)
			{
				result = lastPrice;
			}
			else
			{
				result = quote != null && quote.BidPrice > 0 ? quote.BidPrice : (double?)null;
			}
			return result;
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ToolTip GetToolTip()
		{
			return toolTip ?? (toolTip = new ToolTip());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ToolTip ClearToolTip()
		{
			var active = toolTip;
			toolTip = null;
			active?.Dispose();
			return active;
		}

		private readonly CtlChart chart;

		private bool isShown;

		private int lastX;

		private int lastY;

		private int firstBarIndex;

		/// <summary>
		/// Static, so one ToolTip is shared by every helper instance.
		/// </summary>
		private static ToolTip toolTip;
	}
}
