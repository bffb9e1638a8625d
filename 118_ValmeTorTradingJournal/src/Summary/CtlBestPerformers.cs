/*
 * Draws a bar chart of the best and worst instruments by summed profit. Update groups the journal
 * items by the item's instrument symbol, falling back to the trade state's instrument symbol, and
 * sums ProfitValue per group. It sorts the totals from highest to lowest, then binds the top 15 to
 * a profits series and the bottom 15, lowest first, to a losses series. Exceptions are logged
 * instead of being thrown.
 */
#region Using

using System;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ValbeZa.UserControls;
using ValmeTor.TradingJournal.Summary;
#endregion

namespace ValmeTor.TradingJournal.Summary
{
	internal partial class CtlBestPerformers : SummaryControl
	{
		#region Private Variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataVisualization.Charting.Chart kvpChart;
		#endregion

		#region Constructors
		public CtlBestPerformers(ICore core) : base(core)
		{
			#region Init components
			InitializeComponent();
			#endregion
		}

		#endregion

		#region SummaryControl Members

		public override void Update(IEnumerable<TradingJournalItem> data)
		{
			try
			{
				// Sum up PnL per instrument
				var tuples = data
					.GroupBy(x => x.Instrument?.Symbol ?? x.TradeState?.Instrument?.Symbol, (x, y) => Tuple.Create(x, y.Sum(z => z.ProfitValue)))
					.OrderByDescending(x => x.Item2)
					.ToList();

				// Update UI
				var profitNames = new List<object>();
				var profitValues = new List<object>();
				var lossNames = new List<object>();
				var lossValues = new List<object>();

				tuples.Take(15).ToList().ForEach(x =>
				{
					profitNames.Add(x.Item1);
					profitValues.Add(x.Item2);
				});

				// Reversing the descending list puts the lowest totals first. With 15 or fewer
				// symbols, both series hold every symbol.
				tuples.AsEnumerable().Reverse().Take(15).ToList().ForEach(x =>
				{
					lossNames.Add(x.Item1);
					lossValues.Add(x.Item2);
				});

				// Clearing first makes each Update replace the two series instead of adding them
				// again next to the series of the previous call.
				kvpChart.Series.Clear();

				var profits = new Series(Properties.Resources.Best__Worst_Performers___Profits) { LegendText = Properties.Resources.Profit };
				profits.Points.DataBindXY(profitNames, profitValues);
				kvpChart.Series.Add(profits);

				var losses = new Series(Properties.Resources.Best__Worst_Performers__Losses) { LegendText = Properties.Resources.Loss };
				losses.Points.DataBindXY(lossNames, lossValues);
				kvpChart.Series.Add(losses);

				kvpChart.Series.ForEach(x =>
				{
					x.ChartType = SeriesChartType.Bar;
					// The colour follows each point's own sign, so a positive total that lands in
					// the losses series is still green. Each point bound by DataBindXY carries a
					// single Y value, which is what Single expects.
					x.Points.ForEach(t => t.Color = t.YValues.Single() < 0 ? Color.Red : Color.Green);
				});
			}
			catch (Exception ex)
			{
				// The exception is logged at info level and swallowed, so the chart keeps whatever
				// was built before the failure.
				Core?.Log?.InfoException("TradingJournal", ex);
			}
		}
		#endregion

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
