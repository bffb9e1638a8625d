using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Detector for the doji pattern alone.
	/// </summary>
	[Description("Candlestick-Pattern: Doji.")]
	public class CandleSticksDoji : Indicator
	{
		#region Methods

		/// <summary>
		/// Color field for this indicator's trend.
		/// </summary>
		private Color TrendOl_Style;
    	protected override void OnInit()
		{
            // The pattern signal (1 found, -1 found against the trend, 0 none) stands in a panel of its own.
            Add(new OutputDescriptor(Color.Red, "PatternFound"));
            IsOverlay = false;
    	}

		protected override void OnCalculate()
		{
            // The doji needs no trend before it: it marks indecision wherever it stands.
            if (CandleStickFunctions.IsDoji(this))
            {
                AddChartArrowDown("Doji" + ProcessingBarIndex, true, 0, High[0] + (4 * TickSize), Color.BlueViolet, false);
                PatternFound.Set(1);
            }
            else
            {
                PatternFound.Set(0);
            }
		}

		#endregion
		
		#region Properties not settable in dialog

		/// <summary>
		/// Output series in Values[0]. It is hidden and not serialized.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PatternFound
		{
			get { return Outputs[0]; }
		}

		#endregion

		#region Properties settable in Dialog
		/// <summary>
		/// Count of bars for trend strength. The default is 0 when it is not set.
		/// </summary>
		[InputParameter]
        [Description("Count of bars to detect the Trend strength")]
        [DisplayName("Trend strength")]
        public int TrendStrength { get; set; }

		#endregion
	}
}
