using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Helper.TradingManager;

namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// Displays long/short ratio of trades in a column chart.
    /// </summary>
    internal class CtlShortLongTrades : SummaryControl
    {
        /// <summary> 
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;

        private System.Windows.Forms.DataVisualization.Charting.Chart chartShortLongTrades;

		/// <summary>
		/// Initializes a new instance of the <see cref="CtlShortLongTrades"/> class.
		/// </summary>
		/// <param name="core">valbeza core</param>
		public CtlShortLongTrades(ICore core)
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
			// Grouping by Direction yields one group per PositionType value present; only the
			// Short and Long groups are charted below.
			var sh = data
				.GroupBy(x => x.Position)
				.ToList();

			var shorttrades = sh.Where(x => x.Key == PositionType.Short).Select(x => new { Direction = x.Key, Tradecount = x.Count() }).ToList();

			var longtrades = sh.Where(x => x.Key == PositionType.Long).Select(x => new { Direction = x.Key, Tradecount = x.Count() }).ToList();

			var w = new List<object>(shorttrades);

			// An empty short list is padded with a zero row so the Short column still appears when
			// no short trades exist.
			if (w.Count == 0)
			{
				w.Add(new
				{
					Direction = PositionType.Short,
					Tradecount = 0
				});
			}

			var l = new List<object>(longtrades);

			// The same padding applies to longs; without it DataBind would add no points and the
			// Long column and its label would disappear.
			if (l.Count == 0)
			{
				l.Add(new
				{
					Direction = PositionType.Long,
					Tradecount = 0
				});
			}

			// Series are looked up by the names given in InitializeComponent; renaming "Short" or
			// "Long" there makes these lookups throw.
			chartShortLongTrades.DataSource = w;
			chartShortLongTrades.Series["Short"].XValueMember = "Direction";
			chartShortLongTrades.Series["Short"].YValueMembers = "Tradecount";
			chartShortLongTrades.Series["Short"].Color = Color.LightGreen;
			// The long series binds its points directly with "Direction" as X and "Tradecount" as
			// Y, matching the members set on the short series.
			chartShortLongTrades.Series["Long"].Points.DataBind(l, "Direction", "Tradecount", "");
			chartShortLongTrades.Series["Long"].Color = Color.OrangeRed;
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chartShortLongTrades = new System.Windows.Forms.DataVisualization.Charting.Chart();
			var shortSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
			var longSeries = new System.Windows.Forms.DataVisualization.Charting.Series();

			((System.ComponentModel.ISupportInitialize)(this.chartShortLongTrades)).BeginInit();
			this.SuspendLayout();
			// 
			// chartShortLongTrades
			// 
			var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			var legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			chartArea1.Name = "ChartArea1";
			this.chartShortLongTrades.ChartAreas.Add(chartArea1);

			this.chartShortLongTrades.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.Name = "Legend1";
			this.chartShortLongTrades.Legends.Add(legend1);
			this.chartShortLongTrades.Location = new System.Drawing.Point(5, 5);
			this.chartShortLongTrades.Name = "shortlongtradescount";
			shortSeries.ChartArea = "ChartArea1";
			shortSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
			shortSeries.Legend = "Legend1";
			shortSeries.Name = "Short";
			longSeries.ChartArea = "ChartArea1";
			longSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
			longSeries.Legend = "Legend1";
			longSeries.Name = "Long";
			this.chartShortLongTrades.Series.Add(shortSeries);
			this.chartShortLongTrades.Series.Add(longSeries);
			this.chartShortLongTrades.Size = new System.Drawing.Size(580, 426);
			this.chartShortLongTrades.TabIndex = 6;
			this.chartShortLongTrades.Text = "shortlongtradescount";

			this.Controls.Add(this.chartShortLongTrades);
			this.Name = "ShortLongTradesChart";
			((System.ComponentModel.ISupportInitialize)(this.chartShortLongTrades)).EndInit();
			this.ResumeLayout(false);
		}

        #endregion

    }
}
