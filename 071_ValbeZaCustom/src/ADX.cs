using System;
using System.ComponentModel;
using System.Drawing;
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
		private int _Period = 10;
		/// <summary>
		/// The working series: the Wilder sums of the true range (ATR) and of the up and down moves, and the
		/// directional index (DX) that the ADX smooths.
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
		{ get { return _Period; } set { _Period = value; } }

        /// <summary>
        /// Hidden from the property grid and XML serialization because it is an output series, not
        /// a setting.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries ADXSeries
        {
            get { return Outputs[0]; }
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
			Add(new OutputDescriptor(Color.Blue, "ADX"));
			IsOverlay = false;
			ADXCalc = new DataSeries(this);
			ATR = new DataSeries(this);
			DMDownCalc = new DataSeries(this);
			DMUpCalc = new DataSeries(this);
			DMDownMin = new DataSeries(this);
			DMUpMax = new DataSeries(this);
		}
		#endregion
		/// <summary>
		/// Calculate the indicator.
		/// </summary>
		protected override void OnCalculate()
		{
			double tr = 0, up = 0, down = 0;
			if (ProcessingBarIndex == 0)
			{
				SetValue(ref tr, ref up, ref down);
				ATR.Set(tr);
				DMUpCalc.Set(up);
				DMDownCalc.Set(down);
				ADXSeries.Set(50);
				return;
			}
			SetValues(ref tr, ref up, ref down);
			ATR.Set(DestinationML(ATR[1], tr, Period));
			DMUpCalc.Set(DestinationML(DMUpCalc[1], up, Period));
			DMDownCalc.Set(DestinationML(DMDownCalc[1], down, Period));
			UpdateValues();
		}

		/// <summary>
		/// The first bar's values: its range as the true range, no directional move.
		/// </summary>
		private void SetValue(ref double a, ref double b, ref double c)
		{
			a = High[0] - Low[0];
			b = 0;
			c = 0;
		}

		/// <summary>
		/// The true range (a) and Wilder's directional moves up (b) and down (c): only the larger of the up and the
		/// down move counts, and only when it is positive. The raw moves are kept in DMUpMax and DMDownMin.
		/// </summary>
		private void SetValues(ref double a, ref double b, ref double c)
		{
			double up = High[0] - High[1], down = Low[1] - Low[0];
			DMUpMax.Set(up);
			DMDownMin.Set(down);
			a = Math.Max(High[0] - Low[0], Math.Max(Math.Abs(High[0] - Close[1]), Math.Abs(Low[0] - Close[1])));
			b = up > down && up > 0 ? up : 0;
			c = down > up && down > 0 ? down : 0;
		}

		/// <summary>
		/// +DI and -DI from the smoothed moves over the smoothed true range, their directional index (DX), and the
		/// ADX as Wilder's average of the DX.
		/// </summary>
		private void UpdateValues()
		{
			double diPlus = ATR[0] == 0 ? 0 : 100 * DMUpCalc[0] / ATR[0];
			double diMinus = ATR[0] == 0 ? 0 : 100 * DMDownCalc[0] / ATR[0];
			ADXCalc.Set(diPlus + diMinus == 0 ? 0 : 100 * Math.Abs(diPlus - diMinus) / (diPlus + diMinus));
			ADXSeries.Set(((Period - 1) * ADXSeries[1] + ADXCalc[0]) / Period);
		}

		/// <summary>
		/// Wilder's running sum over c bars: the last sum a less its c-th part, plus the new value b.
		/// </summary>
		private double DestinationML(double a, double b, double c)
		{
			return a - a / c + b;
		}
	}
}
