using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.API;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Throws an alert when the price level is reached.
	/// </summary>
	[Description("Throws an alert when the price level is reached.")]
	public class PriceAlert : Indicator
	{
		#region Private Variables
		/// <summary>
		/// Alert level and per-run flags held by the indicator itself; Price is the level exposed
		/// as an input parameter.
		/// </summary>
		private double price = 0;
		private bool sendMsg = false;
		private bool drawAlertLine = true;	// Draw Alert Line every request
		private bool UseContainer = true;
		private bool firstRun = true;
		#endregion

		#region public Variables
		[Browsable(true)]
		[DisplayName("Show Trigger Line")]
		[InputParameter]
		public bool ShowTriggerLine
		{
		    get { return drawAlertLine; }
		    set { drawAlertLine = value; }
		}
		#endregion

		/// <summary>
		/// Whether the bar being calculated is the newest one: the alert is for the price reached now, not in the
		/// bars' history.
		/// </summary>
		private bool CheckTimeFrame()
		{
			return ProcessingBarIndex == Bars.Count - 1;
		}

		/// <summary>
		/// The trigger line at the alert level.
		/// </summary>
		private void DrawLine()
		{
			AddChartHorizontalLine("PriceAlert", true, price, Color.Red, DashStyle.Dash, 2);
		}

		#region Methods
		protected override void OnInit()
		{
			IsOverlay = true;
			firstRun = true;
			sendMsg = false;
		}

		/// <summary>
		/// Draws the trigger line (when shown) and alerts once when the newest bar reaches the level.
		/// </summary>
		protected override void OnCalculate()
		{
			if (firstRun || price != Price)
			{
				price = Price;
				sendMsg = false;
				firstRun = false;
			}
			if (drawAlertLine)
				DrawLine();
			if (sendMsg || !CheckTimeFrame() || Low[0] > price || High[0] < price)
				return;
			sendMsg = true;
			ShowAlert(string.Format("{0}: price {1} reached", Instrument != null ? Instrument.Symbol : "", price), true, null);
		}

		[InputParameter]
		[Description("Price alert level")]
		public double Price { get; set; }
		#endregion
	}
}
