using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    [Description("The ADX is part of a group of directional movement indicators that make up a trading system developed by Welles Wilder: the Average Directional Index, Minus Directional Indicator (-DI) and Plus Directional Indicator (+DI). Wilder designed ADX with daily prices and commodities in mind; however, these indicators can also be applied to stocks. The Average Directional Index measures the trend strength without taking trend direction into account, while the -DI and +DI complement the ADX by defining the trend direction. When used together, traders can find out both the direction and the strength of the trend." +
"Wilder talks about the Directional Movement indicators in his 1978 book, New Concepts in Technical Trading Systems, which also features details of Average True Range (ATR), the Parabolic SAR system and the RSI. Although he developed them before the computer age, Wilder’s indicators are extremely detailed in their calculation and are still equally effective today.")]
    public class ADX : Indicator
    {
		#region Variables
		/// <summary>
		/// The default of 10 is held here, but the Period property neither returns nor stores it;
		/// reads always give 0 and assignments are discarded.
		/// </summary>
		private int _Period = 10;
		/// <summary>
		/// These working series are declared but never assigned, so they stay null throughout.
		/// </summary>
		private DataSeries ADXCalc;
		private DataSeries ATR;
		private DataSeries DMDownCalc;
		private DataSeries DMDownMin;
		private DataSeries DMUpCalc;
		private DataSeries DMUpMax;
		#endregion

        [InputParameter]
        [Description("Historical Periods")]
		public int Period
		{ get { return 0; } set { } }

        /// <summary>
        /// Hidden from the property grid and XML serialization because it is an output series, not
        /// a setting; it always returns null.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries ADXSeries
        {
            get { return null; }
        }

        /// <summary>
        /// Reports that every condition filter applies to this indicator.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.All; }
        }

        /// <summary>
        /// Upper and lower range both report 0, so no band or scale limit is set by this indicator.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange
        {
            get
            {
                return 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The indicator exposes itself as the sensor series, so anything reading Sensor gets this
        /// instance rather than ADXSeries.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get
            {
                return this;
            }
        }

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ADX" /> class.
		/// </summary>
        public ADX()
		{
			
		}
		#endregion
		#region OnInit
		/// <summary>
		/// Called when [init].
		/// </summary>
		protected override void OnInit()
		{
		}
		#endregion
		/// <summary>
		/// Calculate the indicator.
		/// </summary>
		protected override void OnCalculate()
		{
		}

		/// <summary>
		/// SetValue, SetValues and UpdateValues take or change nothing yet; the ref parameters are
		/// left untouched.
		/// </summary>
		private void SetValue(ref double a, ref double b, ref double c)
		{

		}

		private void SetValues(ref double a, ref double b, ref double c)
		{

		}

		private void UpdateValues()
		{
		}

		/// <summary>
		/// Always returns 0 whatever its three arguments.
		/// </summary>
		private double DestinationML(double a, double b, double c)
		{
			return 0;
		}
	}
}
