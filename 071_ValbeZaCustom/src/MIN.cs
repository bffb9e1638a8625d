/*
 * Writes, for each bar, the lowest input value over the last Period bars. While fewer than Period
 * bars exist, it uses every bar so far. Period is the only setting and is read on each OnCalculate
 * call.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Shows the Min value out of a dataseries
    /// </summary>
    [Description("Shows the Min value out of a dataseries")]
	public class MIN : Indicator
	{
        private int period;

		#region OnInit()

        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Red, "MIN"));
        }

		#endregion

		#region OnCalculate()

		///<summary>
		///Calculated. Entry point to calculate your indicator with your own formula.
		///</summary>
        protected override void OnCalculate()
        {
            // With Period zero or negative, no value is set for the bar.
            if (period <= 0)
                return;
            double min = InSeries[0];
            // The bound stops at ProcessingBarIndex + 1 so no bar before the first is read. With
            // Period 3 at bar 1 only barsAgo 1 is checked, and at bar 5 barsAgo 1 and 2, giving
            // the minimum of three values.
            for (int barsAgo = 1; barsAgo < System.Math.Min(period, ProcessingBarIndex + 1); barsAgo++)
                min = System.Math.Min(min, InSeries[barsAgo]);
            OutSeries.Set(min);
        }
		#endregion

		#region Properties

		///<summary>
		///Count of historical bars
		///</summary>
        [InputParameter]
        [Description("Count of historical bars")]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        /// <summary>
        /// Fixed at 0 and hidden from the property grid and the XML settings.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override double MiddleRange
        {
            get
            {
                return 0;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override IDataSeries Sensor
        {
            get
            {
                // No sensor series is offered for this indicator.
                return null;
            }
        }

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                return ConditionsFilter.DataSeriesValues;
            }
        }

		#endregion


    }
}
