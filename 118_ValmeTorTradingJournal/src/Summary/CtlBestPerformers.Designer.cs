using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ValmeTor.TradingJournal.Summary
{
	internal partial class CtlBestPerformers
	{
		private void InitializeComponent()
		{
			var chartArea = new ChartArea();
			var legend = new Legend();
			this.kvpChart = new Chart();
			((System.ComponentModel.ISupportInitialize)(this.kvpChart)).BeginInit();
			this.SuspendLayout();
			// 
			// kvpChart
			// 
			chartArea.Name = "ChartArea1";
			this.kvpChart.ChartAreas.Add(chartArea);
			this.kvpChart.Dock = DockStyle.Fill;
			legend.Docking = Docking.Bottom;
			legend.Name = "Legend1";
			this.kvpChart.Legends.Add(legend);
			this.kvpChart.Name = "kvpChart";
			this.kvpChart.Titles.Add(new Title("Best / Worst Performers"));
			// 
			// CtlBestPerformers
			// 
			this.Controls.Add(this.kvpChart);
			this.Name = "CtlBestPerformers";
			this.Size = new System.Drawing.Size(240, 240);
			((System.ComponentModel.ISupportInitialize)(this.kvpChart)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
