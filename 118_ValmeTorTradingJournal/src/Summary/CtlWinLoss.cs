using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Helper.TradingManager;

namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// Displays actual win/loss ratio in a column chart.
    /// </summary>
    class CtlWinLoss : SummaryControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

	    private System.Windows.Forms.DataVisualization.Charting.Chart chart;

	    /// <summary>
	    /// Initializes a new instance of the <see cref="CtlWinLoss"/> class.
	    /// </summary>
	    /// <param name="core">valbeza core</param>
	    public CtlWinLoss(ICore core)
            : base(core)
        {
            InitializeComponent();
        }

		/// <summary>
		/// Called in order to update this summary control with a current dataset.
		/// </summary>
		/// <param name="data">data to show in this summary control</param>
		public override void Update(IEnumerable<TradingJournalItem> data)
		{
			// Trades are grouped by whether they won, so there are at most two groups.
			var sh = data
				.GroupBy(x => x.ProfitValue > 0)
				.ToList();

			var wins = sh.Where(x => x.Key).Select(x => new { IsWinner = x.Key, Tradecount = x.Count() }).ToList();

			var losses = sh.Where(x => !x.Key).Select(x => new { IsWinner = x.Key, Tradecount = x.Count() }).ToList();

			var w = new List<object>(wins);

			// With no winning trades the series would bind to an empty list and the column would
			// vanish; a zero row keeps both columns on the chart.
			if (w.Count == 0)
			{
				w.Add(new
				{
					IsWinner = true,
					Tradecount = 0
				});
			}

			var l = new List<object>(losses);

			if (l.Count == 0)
			{
				l.Add(new
				{
					IsWinner = false,
					Tradecount = 0
				});
			}

            // The win series binds through the chart's DataSource, while the loss series binds its
            // own points; both use the same member names so the two columns line up on the X axis.
            chart.DataSource = w;
            chart.Series[0].XValueMember = "IsWinner";
            chart.Series[0].YValueMembers = "Tradecount";
            // Colors are set on every update, so they override the designer colors; the loss
            // column shows OrangeRed rather than the designer's Red.
            chart.Series[0].Color = Color.LightGreen;
            chart.Series[1].Points.DataBind(l, "IsWinner", "Tradecount", "");
            chart.Series[1].Color = Color.OrangeRed;
        }

	    /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Component Designer generated code
		private void InitializeComponent()
		{
			var chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			var legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
			var winSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
			var lossSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
			var title = new System.Windows.Forms.DataVisualization.Charting.Title();
			chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
			this.SuspendLayout();
			// 
			// chart
			// 
			chartArea.Name = "ChartArea1";
			this.chart.ChartAreas.Add(chartArea);
			this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			legend.Name = "Legend1";
			this.chart.Legends.Add(legend);
			this.chart.Name = "chart";
			// 
			// winSeries
			// 
			winSeries.ChartArea = "ChartArea1";
			winSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
			winSeries.IsValueShownAsLabel = true;
			winSeries.Legend = "Legend1";
			winSeries.Name = "Win";
			winSeries.Color = System.Drawing.Color.LightGreen;
			// 
			// lossSeries
			// 
			lossSeries.ChartArea = "ChartArea1";
			lossSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
			lossSeries.IsValueShownAsLabel = true;
			lossSeries.Legend = "Legend1";
			lossSeries.Name = "Loss";
			lossSeries.Color = System.Drawing.Color.Red;
			this.chart.Series.Add(winSeries);
			this.chart.Series.Add(lossSeries);
			// 
			// title
			// 
			title.Name = "Title1";
			title.Text = "Win/Loss Ratio";
			this.chart.Titles.Add(title);
			// 
			// CtlWinLoss
			// 
			this.Controls.Add(chart);
			this.Name = "wLChart";
			this.Size = new System.Drawing.Size(240, 240);
			((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
