/*
 * Charts profit and loss per calendar period: yearly, monthly, weekly or, by default, daily, as
 * chosen at construction. Update buckets items by the start of the period holding their trade's
 * exit time (KeySelector). Within a bucket it keeps one profit per trade id and records the trade
 * count and the profit sum. The buckets are sorted by date, labelled by FormatPeriod and bound as
 * red or green bars to the chart's first series.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using ValbeZa.Helper;

#endregion

namespace ValmeTor.TradingJournal.Summary
{
	internal partial class CtlPeriodPnL : SummaryControl
	{
		#region Private Variables

		private readonly PeridPnL _period;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataVisualization.Charting.Chart chart;

		#endregion

		#region Constructors

		public CtlPeriodPnL(ICore core, PeridPnL period) : base(core)
		{
			#region Init components
			InitializeComponent();
			#endregion

			_period = period;
		}

		#endregion

		#region SummaryControl Members
		public override void Update(IEnumerable<TradingJournalItem> data)
		{
			// Sum up the P&L per trade and accumulate the trades of each period
			var list = data
				.GroupBy(KeySelector, (time, items) => Tuple.Create(time, items
					.GroupBy(x => x.TradeState?.Id, (trade, y) => y.First().ProfitValue)
					.Aggregate(new double[] { 0, 0 }, (tuple, d) =>
					{
						// The seed array is created inside the outer result selector, so each
						// period starts fresh at {count, sum} = {0, 0}. For example, trades of 100
						// and -30 end as the tuple (2, 70).
						tuple[0] += 1;
						tuple[1] += d;
						return tuple;
					}, z => Tuple.Create((int)z[0], z[1]))))
				.OrderBy(x => x.Item1)
				.ToList();

			// Update UI
			var xValues = new List<object>();
			var yValues = new List<object>();

			list.ForEach(x =>
			{
				xValues.Add(FormatPeriod(x));
				// Only the profit sum is plotted; the trade count in Item2.Item1 is not bound to
				// the chart.
				yValues.Add(x.Item2.Item2);
			});

			chart.Series[0].Points.DataBindXY(xValues, yValues);

			chart.Series[0].ToolTip = "#VALX: #VALY (#SERIESNAME[#PTINDEX, trade(s)])";
			// This spaces the labels so that about 15 show, for example 45 points give an interval
			// of 3.
			chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 15.0;
			chart.ChartAreas[0].AxisX.LabelStyle.IsEndLabelVisible = true;

			// Make bars beautiful
			chart.Series[0].Points
				.ForEach(x => x.Color = x.YValues.Single() < 0 ? Color.Red : Color.Green);

			chart.Series
				.ForEach(x => x.ChartType = SeriesChartType.Bar);
		}

		#endregion

		#region Public Properties

		internal PeridPnL Perid { get { return _period; } }

		#endregion

		/// <summary>
		/// Each selector maps an item to the first day of its period from TradeState.ExitTimestamp,
		/// so every item needs a TradeState here.
		/// </summary>
		protected Func<TradingJournalItem, DateTime> KeySelector
		{
			get
			{
				switch (_period)
				{
					case PeridPnL.Yearly: return x => new DateTime(x.TradeState.ExitTimestamp.Year, 1, 1);
					case PeridPnL.Monthly: return x => new DateTime(x.TradeState.ExitTimestamp.Year, x.TradeState.ExitTimestamp.Month, 1);
					// (DayOfWeek + 6) % 7 counts the days since Monday: Sunday (0) gives 6, Monday
					// gives 0 and Wednesday gives 2. The key is therefore that week's Monday.
					case PeridPnL.Weekly: return x => x.TradeState.ExitTimestamp.Date.AddDays(-(((int)x.TradeState.ExitTimestamp.DayOfWeek + 6) % 7));
					default: return x => x.TradeState.ExitTimestamp.Date;
				}
			}
		}

		private string FormatPeriod(Tuple<DateTime, Tuple<int, double>> a)
		{
			switch (_period)
			{
				case PeridPnL.Yearly: return a.Item1.Year.ToString();
				// The month is zero-padded, so month 3 prints as "03".
				case PeridPnL.Monthly: return string.Format("{0}-{1:00}", a.Item1.Year, a.Item1.Month);
				// The year and the week number are taken from the Thursday of the week so that weeks
				// crossing a year boundary are labelled with their ISO year and week.
				case PeridPnL.Weekly: return string.Format("{0}-W{1:00}", a.Item1.AddDays(3).Year, CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(a.Item1.AddDays(3), CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));
				default: return string.Format("{0}-{1:00}-{2:00}", a.Item1.Year, a.Item1.Month, a.Item1.Day);
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					//Clean up resources here.
					if (null != components)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				//Always call the base implementation.
				base.Dispose(disposing);
			}
		}
	}
}
