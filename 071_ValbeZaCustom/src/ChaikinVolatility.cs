using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Description: The Chaikin Volatility Indicator is one of a few indicators that are designed to try and measure price movement fluctuations.
/// Chaikin takes the daily price range (daily high minus daily low) as the fundamental measure of volatility.
/// With this indicator, a widening range is, by implication, associated with a higher volatility.
/// Version: 1.0
/// </summary>

namespace ValbeZa.Custom
{
	/// <summary>
    /// The Chaikin Volatility Indicator is one of a few indicators that are designed to try and measure price movement fluctuations.
    /// Chaikin takes the daily price range (daily high minus daily low) as the fundamental measure of volatility.
    /// With this indicator, a widening range is, by implication, associated with a higher volatility.
	/// Version: 1.0
    /// </summary>
	[Description("The Chaikin Volatility Indicator is one of a few indicators that are designed to try and measure price movement fluctuations. Chaikin takes the daily price range (daily high minus daily low) as the fundamental measure of volatility. With this indicator, a widening range is, by implication, associated with a higher volatility.")]
	
    public class ChaikinVolatility : Indicator
    {
        private DataSeries _range;

        #region Methods
		
		protected override void OnInit()
		{
            Add(new OutputDescriptor(Color.Orange, "ChaikinVolatility"));
            IsOverlay = false;
            _range = new DataSeries(this);
		}		

		protected override void OnCalculate()
		{
            // The EMA of the bars' ranges, and its change over Period bars in percent.
            _range.Set(High[0] - Low[0]);
            EMA ema = EMA(_range, Period);
            if (ProcessingBarIndex < Period || ema[Period] == 0) return;
            OutSeries.Set(100 * (ema[0] - ema[Period]) / ema[Period]);
		}
		#endregion

		#region Properties
		
		#region Parameters
		
		/// <summary>
		/// Marked with InputParameter so the platform lists it among this indicator's inputs.
		/// </summary>
		[Description("Period")]
        [InputParameter]
        public int Period { get; set; }
		
		#endregion
		
		#endregion
	}
}
