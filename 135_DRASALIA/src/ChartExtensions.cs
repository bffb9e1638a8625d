using System;
using System.Drawing;
using ValbeZa.Plugins;

namespace DRASALIA
{
	/// <summary>
	/// Small helpers the chart's drawing code calls on GDI+ and date values.
	/// </summary>
	public static class ChartExtensions
	{
		public static void SetClipRect(this Graphics g, Rectangle rect)
		{
			g.SetClip(rect);
		}

		public static string FriendlyColorName(this Color color)
		{
			return color.IsEmpty ? string.Empty : color.IsNamedColor ? color.Name : ColorTranslator.ToHtml(color);
		}

		public static string ToDisplayDateOnly(this DateTime date)
		{
			return date.ToShortDateString();
		}

		/// <summary>
		/// The rectangle grown around its top edge to hold count rows of spacing plus a row of
		/// the given height.
		/// </summary>
		public static RectangleF RectangleFFromX(this RectangleF r, int count, float spacing, float height)
		{
			float h = count * spacing + height;
			return new RectangleF(r.X, r.Y - h / 2, r.Width, h);
		}

		public static Rectangle ToRectangle(this RectangleF r)
		{
			return Rectangle.Round(r);
		}
	}

	public static class Maths
	{
		public static double Max(double a, double b)
		{
			return Math.Max(a, b);
		}
	}

	public static class FormulaSettings
	{
		/// <summary>
		/// Fit all panels once when a saved chart is opened again.
		/// </summary>
		public static bool AutoScaleChartWhileReopeningChart = true;
	}

	public enum AggregationPeriodUsageType
	{
		Time,
		Tick,
		Volume,
	}

	public static class IntervalUtil
	{
		/// <summary>
		/// True when both times fall in the same bar of the period (interval units of type).
		/// </summary>
		public static bool IsInPeriod(DateTime a, AggregationPeriodUsageType aUsage, DateTime b, AggregationPeriodUsageType bUsage, int interval, DatafeedHistoryPeriodicity type)
		{
			if (aUsage != AggregationPeriodUsageType.Time || bUsage != AggregationPeriodUsageType.Time)
				return false;
			return PeriodStart(a, interval, type) == PeriodStart(b, interval, type);
		}

		static DateTime PeriodStart(DateTime t, int interval, DatafeedHistoryPeriodicity type)
		{
			interval = Math.Max(1, interval);
			switch (type)
			{
				case DatafeedHistoryPeriodicity.Second:
					return new DateTime(t.Ticks - t.Ticks % (TimeSpan.TicksPerSecond * interval));
				case DatafeedHistoryPeriodicity.Minute:
					return new DateTime(t.Ticks - t.Ticks % (TimeSpan.TicksPerMinute * interval));
				case DatafeedHistoryPeriodicity.Hour:
					return new DateTime(t.Ticks - t.Ticks % (TimeSpan.TicksPerHour * interval));
				default:
					return t.Date;
			}
		}
	}

	/// <summary>
	/// The box an indicator's name and values are shown in on its panel.
	/// </summary>
	public class IndicatorBox
	{
	}

	/// <summary>
	/// The depot preview's charts; its mini position chart is never scaled.
	/// </summary>
	public static class DepotPreviewChart
	{
		public class MiniPosChart
		{
		}
	}

	public class MouseModeTest
	{
		public int RectangleIndex = -1;
		public bool Handled;
		public Enums.MouseMode MouseMode;
		public Enums.MouseAt MouseAt;
	}

	public static class MouseHelper
	{
		/// <summary>
		/// Which of the object's rectangles the mouse is on: 0 for its bounds, -1 for none.
		/// </summary>
		public static MouseModeTest GetMouseModeTest(IChartPanelObject o, ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return new MouseModeTest { RectangleIndex = dpnl != null && o.GetRectangle(dpnl).Contains(x, y) ? 0 : -1 };
		}

		/// <summary>
		/// Hands the object's mouse mode to the chart: the object stays selected while it moves, drags or is pending.
		/// </summary>
		public static void UpdateMouseModeTest(ChartPanel spnl, ChartPanel dpnl, IChartPanelObject o, MouseModeTest mt)
		{
			var chart = (dpnl ?? spnl).MarketChart;
			chart.MouseModeObject = mt.MouseMode == Enums.MouseMode.None || mt.MouseMode == Enums.MouseMode.Up ? null : o;
			chart.MouseModeTest = mt;
		}
	}
}
