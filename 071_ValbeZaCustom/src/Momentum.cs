using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;
using System.Linq;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Momentum is one of the most popular indicators available, the first choice of many traders. This relatively simple indicator is so popular because it measures the attenuation of the motion without the need for complex formulas. The momentum indicator represents a whole family of indicators that measure a movement’s strength. Other representatives in this case are the RSI or CCI, and so on. In the illustration below, the indicator is a graph that oscillates around a zero point. There is no fixed scale in percentage terms, and the value can be quite far removed from the zero point; this usually happens when the price makes an exceptionally strong leap, which is why the indicator predominantly shows the direction in which the current prices are moving towards.
    /// </summary>
    [Description("Momentum is one of the most popular indicators available, the first choice of many traders. This relatively simple indicator is so popular because it measures the attenuation of the motion without the need for complex formulas. The momentum indicator represents a whole family of indicators that measure a movement’s strength. Other representatives in this case are the RSI or CCI, and so on. In the illustration below, the indicator is a graph that oscillates around a zero point. There is no fixed scale in percentage terms, and the value can be quite far removed from the zero point; this usually happens when the price makes an exceptionally strong leap, which is why the indicator predominantly shows the direction in which the current prices are moving towards.")]
	public class Momentum : Indicator
	{
        /// <summary>
        /// Number of bars between the two points being compared. It is held only here and set
        /// through Period.
        /// </summary>
        private int period;

		#region OnInit()

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Teal, "Momentum"));
        }

		#endregion

		#region OnCalculate()

		///<summary>
		///Calculated. Entry point to calculate your indicator with your own formula.
		///</summary>
        protected override void OnCalculate()
        {
            // The change against the value Period bars back (against the first bar while fewer stand).
            OutSeries.Set(InSeries[0] - InSeries[System.Math.Min(period, ProcessingBarIndex)]);
        }
		#endregion

		#region Properties

		///<summary>
		///Count of historical bars
		///</summary>
        [Description("Count of historical bars")]
        [InputParameter]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        /// <summary>
        /// Hidden from the property grid and kept out of the saved XML.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override double MiddleRange
        {
            get
            {
                // Returns 0, which fits a line that swings around a zero point.
                return 0;
            }
        }

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                // Offers the indicator to condition filters as a series of values, not as
                // oscillator levels.
                return ConditionsFilter.DataSeriesValues;
            }
        }

		#endregion

    }
}
