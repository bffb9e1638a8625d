using System;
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
        #region Methods
		
		protected override void OnInit()
		{
        }		

		protected override void OnCalculate()
		{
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
