using System;
using System.Collections.Generic;
using System.Linq;

namespace DRASALIA
{
	public partial class DataChart
	{
		/// <summary>
		/// The chart that shows this series; set when it becomes the chart's master series.
		/// </summary>
		public MarketChart MarketChart;

		/// <summary>
		/// Filter that hides bars while invisible bars are being processed.
		/// </summary>
		public InvisibleBarsFilter FilterAndSangThem = new InvisibleBarsFilter();

		/// <summary>
		/// The value series computed on this data (an indicator's plots).
		/// </summary>
		public List<DataChartSeries> Series = new List<DataChartSeries>();

		public DataChart(DataChartBehavior behavior) : this()
		{
			Behavior = behavior;
		}

		/// <summary>
		/// The candles this series is drawn from: the conforming chart when there is one.
		/// </summary>
		public DataChart Candles => Conforms ?? this;

		public bool IsInitialized => data.Count > 0;

		/// <summary>
		/// Bar period in milliseconds.
		/// </summary>
		public double BarLengthX => Period == 1 ? 3600000.0 : Period * 1000.0;

		public TickBar[] Path => data.Cast<TickBar>().ToArray();

		/// <summary>
		/// The series' bars in order, as they are held (the chart tool tip walks them for a tick bar).
		/// </summary>
		public System.Collections.ArrayList Bars => data;

		public DateTime[] DateTimesPath => data.Cast<TickBar>().Select(b => b.DT).ToArray();

		public DataChart Data => this;

		public DateTime GetTime(int r)
		{
			return GetDate(r);
		}

		/// <summary>
		/// The column under the x pixel of the chart.
		/// </summary>
		public int BarAtClientCoord(int x)
		{
			return MarketChart == null ? 0 : (int)Math.Round(MarketChart.Projection.ValueForCoord(x));
		}

		public ChartBarInfo BarTag(int c)
		{
			return new ChartBarInfo(this, c < 0 || c >= data.Count ? DateTime.MinValue : GetDate(c));
		}

		public ChartBarInfo BarTag(DateTime time)
		{
			return new ChartBarInfo(this, time);
		}

		/// <summary>
		/// Scrolls the chart so that the bar at the date is the last one in view; a date past the
		/// last bar shows the last bar.
		/// </summary>
		public void ScrollChartToDate(DateTime date)
		{
			if (MarketChart == null || data.Count == 0)
				return;
			double rec = date >= GetLastTimestamp() ? data.Count - 1 : FindRecByDate(date);
			if (double.IsNaN(rec))
				return;
			double shift = data.Count - 1 - Math.Floor(rec);
			if (MarketChart.ChartProperties != null)
				MarketChart.ChartProperties.ShiftCols = shift;
			MarketChart.shiftCols = shift;
		}

		public void DoMasterViewChange()
		{
			if (MarketChart != null)
				MarketChart.Invalidate(true);
		}

		public void SetPeriod(long period)
		{
			Period = period;
			if (Behavior != null)
				Behavior.SetPeriod(this, period);
		}

		/// <summary>
		/// This chart and the charts it is an instance of, nearest first.
		/// </summary>
		static Taggable[] TraverseInstanceOf(DataChart chart)
		{
			var list = new List<Taggable>();
			for (DataChart c = chart; c != null && !list.Contains(c); c = c.instanceOf)
				list.Add(c);
			return list.ToArray();
		}
	}

	/// <summary>
	/// A bar's place in its session.
	/// </summary>
	public class ChartBarInfo
	{
		readonly DataChart chart;
		readonly DateTime time;

		public ChartBarInfo(DataChart chart, DateTime time)
		{
			this.chart = chart;
			this.time = time;
		}

		/// <summary>
		/// The close of the session the bar is in; with next, of the session after it.
		/// </summary>
		public DateTime GetSessionClose(bool next)
		{
			if (time == DateTime.MinValue)
				return DateTime.MinValue;
			var sessions = chart.MarketChart != null ? chart.MarketChart.ChampionDataSeries : new ChartSessions();
			DateTime start = sessions.GetPriorSessionStart(time.AddTicks(1));
			DateTime close = start.Date.Add(sessions.SessionEnd);
			return next && close <= time ? sessions.GetNextSessionStartAndEnd(time).End : close;
		}
	}

	public class DataChartSeriesValue
	{
		public DateTime Timestamp;
		public double Value;
	}

	/// <summary>
	/// Values computed over a data chart, one per bar.
	/// </summary>
	public class DataChartSeries : List<DataChartSeriesValue>
	{
		public DataChartSeriesValue GetLastValue()
		{
			return Count == 0 ? null : this[Count - 1];
		}
	}

	public class InvisibleBarsFilter
	{
		public Func<TickBar, bool> IsInvisible;

		public bool Invisible(TickBar bar)
		{
			return IsInvisible != null && IsInvisible(bar);
		}
	}
}
