using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ValmeTor.TradingJournal.Summary
{
	internal partial class CtlPeriodPnL
	{
		private void InitializeComponent()
		{
			var chartArea = new ChartArea();
			var series = new Series();
			this.chart = new Chart();
			((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
			this.SuspendLayout();
			// 
			// chart
			// 
			chartArea.Name = "ChartArea1";
			this.chart.ChartAreas.Add(chartArea);
			this.chart.Dock = DockStyle.Fill;
			this.chart.Name = "chart";
			series.ChartArea = "ChartArea1";
			series.Name = "PnL";
			this.chart.Series.Add(series);
			this.chart.Titles.Add(new Title("Profit / Loss"));
			// 
			// CtlPeriodPnL
			// 
			this.Controls.Add(this.chart);
			this.Name = "CtlPeriodPnL";
			this.Size = new System.Drawing.Size(240, 240);
			((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
