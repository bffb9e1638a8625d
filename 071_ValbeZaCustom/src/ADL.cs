using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The Description text is shown to users by the platform; the ADL output is read through the
    /// AD series, which currently returns null, so callers must not assume a series exists.
    /// </summary>
    [Description("The Accumulation Distribution Line (ADL) indicator was developed by Marc Chaikin. The ADL is a volume indicator that represents the money flow. The ADL is an improvement of the On-Balance Volume Indicator created by Joe Granville, which was actually one of the very first volume indicators.")]
    public class ADL : Indicator
    {
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ADL" /> class.
		/// </summary>
        public ADL()
		{
			
		}
		#endregion

		#region Properties
		
		#region Series
				
		/// <summary>
        /// Gets the AD.
        /// </summary>
        /// <value>
        /// The AD.
        /// </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries AD
		{
			get
			{
				return Outputs[0];
			}
		}
		#endregion
		
		#endregion
		
		#region Methods
		
		
		#region OnInit
		/// <summary>
		/// Called when [init].
		/// </summary>
		protected override void OnInit()
		{
            Add(new OutputDescriptor(Color.Orange, "AD"));
            IsOverlay = false;
		}
		#endregion
		/// <summary>
		/// Calculate the indicator.
		/// </summary>
		protected override void OnCalculate()
		{
            // Each bar adds its volume, weighted by where the close stands in the bar's range (-1 at the low, +1 at the high).
            double range = High[0] - Low[0];
            double flow = range == 0 ? 0 : ((Close[0] - Low[0]) - (High[0] - Close[0])) / range * Volume[0];
            AD.Set((ProcessingBarIndex == 0 ? 0 : AD[1]) + flow);
		}
		#endregion
	}
}
