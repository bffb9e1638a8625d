using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using ChartPanels2;
using DRASALIA;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ChartToolTips
{
	internal sealed class ChartToolTipHelper
	{
		public ChartToolTipHelper(CtlChart chart)
		{
		}

		public void HandleMouseMove(int x, int y)
		{
		}

		public void Refresh()
		{
		}

		private string GetToolTipText(int barIndex)
		{
			return null;
		}

		private string FormatCandleBar(CandleBar candleBar, int barIndex, IInstrument instrument)
		{
			return null;
		}

		private static string FormatIndicatorValues(ChartIndicatorHost indicator, int barIndex, DateTime time)
		{
			return null;
		}

		/// <summary>
		/// Returns the first item in the chart's data sequence that is a TickBar with exactly this
		/// time, or null when none matches. The scan is linear, so its cost grows with the length
		/// of the series.
		/// </summary>
		private static TickBar FindTickBar(DataChart dataChart, DateTime time)
		{
			foreach (object obj in dataChart.Io3DQhF35Xg)
			{
				Data data = (Data)obj;
				bool flag = data is TickBar && data.Time == time;
				if (flag)
				{
					return (TickBar)data;
				}
			}
			return null;
		}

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ToolTip GetToolTip()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ToolTip ClearToolTip()
		{
			return null;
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
