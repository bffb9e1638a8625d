using System.ComponentModel;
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
		    // Always reports true and ignores any assigned value, so the setting cannot be turned
		    // off from the analysis tab.
		    get { return true; }
		    set { }
		}
		#endregion

		private bool CheckTimeFrame()
		{
			return true;
		}

		private void DrawLine()
		{

		}

		#region Methods
		protected override void OnInit()
		{
			
		}

		protected override void OnCalculate()
		{
			
		}

		[InputParameter]
		[Description("Price alert level")]
		public double Price { get; set; }
		#endregion
	}
}
