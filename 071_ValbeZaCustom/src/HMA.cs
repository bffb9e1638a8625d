using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

///-------------------------------------------------------------------------
///
///  HMA v1.0
/// 
///---------------------
///
/// Description: 
/// The Hull Moving Average, invented by Alan Hull, is a fast-working moving 
/// average that gets rid of almost all delays/lags (zero lag).  The calculation 
/// is carried out using several weighted moving averages, thereby partially 
/// reducing the smoothing effect.  Hull’s methodology uses square roots of the 
/// period instead of the actual period itself.
///
///  ---------------------
///
/// Version: 1.0
//====================================================================
namespace ValbeZa.Custom
{
 [Description("The Hull Moving Average, invented by Alan Hull, is a fast-working moving average that gets rid of almost all delays/lags (zero lag). The calculation is carried out using several weighted moving averages, thereby partially reducing the smoothing effect. Hull’s methodology uses square roots of the period instead of the actual period itself.")]
	public class HMA : Indicator
	{
        #region Methods

		protected override void OnInit()
        {
			// plot blue dashed line
			Add(new OutputDescriptor(new Pen(Color.Blue, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }, OutputSerieDrawStyle.Line, Name + "_HMA"));
			// Holds the raw 2*WMA(n/2) - WMA(n) difference per bar so it can itself be smoothed by
			// a WMA.
			hmaSeries = new DataSeries(this);
			IsOverlay					= true;
		}

		protected override void OnCalculate()
		{
			// Truncated square root: Period 20 gives 4, and Period 1 to 3 gives 1.
			int sqrtPeriod  = (int) Math.Sqrt(Period);
			// Integer halving: Period 20 gives 10, Period 21 gives 10, and Period 1 gives 0.
			var hmaLag = (int) (Period/2);

            // Must be set before the final WMA reads hmaSeries, or the smoothing would miss the
            // current bar's value.
            hmaSeries.Set(2 * WMA(InSeries, hmaLag)[0] - WMA(InSeries, Period)[0]);

            Outputs[0].Set(WMA(hmaSeries, sqrtPeriod)[0]);
		}

        #endregion

        #region Fields

        private int period;
        private DataSeries hmaSeries;

        #endregion

        #region Properties Public

        [Description("Number of historical bars")]
        [InputParameter()]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        /// <summary>
        /// Returning 0 and null opts this moving average out of the middle-range and sensor
        /// features.
        /// </summary>
        [XmlIgnore()] // don't show it on the settings dialog..
        [Browsable(false)]
        public override double MiddleRange
        {
            get { return 0; }
        }

        [XmlIgnore()] // don't show it on the settings dialog..
        [Browsable(false)]
        public override IDataSeries Sensor
        {
            get { return null; }
        }

        /// <summary>
        /// Classifies the indicator as a moving average for condition filtering.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.MA; }
        }
        #endregion
	}
}
