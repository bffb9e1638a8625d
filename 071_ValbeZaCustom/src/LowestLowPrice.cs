using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
	[Description("LowestLowPrice delivers the value of the lowest low within a predefined number of periods.")]
	public class LowestLowPrice : Indicator
	{
		#region Private Member Fields

		private int _barsBack;

		#endregion


		#region Initialization

		/// <summary>
		/// This method is used to configure indicator and is called when indicator
		/// is initialized.
		/// </summary>
		protected override void OnInit()
		{
			var dode = "LowestLow";
			Add(new OutputDescriptor(new Pen(Color.DodgerBlue, 1) { DashStyle = DashStyle.Solid }, OutputSerieDrawStyle.Line, dode));

		}

		#endregion

		#region Calculation

		/// <summary>
		/// Indicator logic.
		/// </summary>
		protected override void OnCalculate()
		{
			// Until CurrentBar reaches BarsBack the bar is skipped and nothing is written to the
			// output, so the first BarsBack bars carry no computed lowest low.
			if (ProcessingBarIndex < _barsBack)
				return;

			// set bars back to zero if we only have 1 bar
			var barsBack = _barsBack;
			// This is reachable only when BarsBack is zero or negative. On the very first bar the
			// period passed to Min is then forced to zero.
			if (ProcessingBarIndex < 1) {
				barsBack = 0;
			}

			var lowest = MIN(Low, barsBack);
			Outputs[0][0] = lowest[0];
		}

		#endregion

		#region Indicator overrides

		/// <summary>
		/// Calculates preferred tick size and decimal digits in case of manual scale formatting.
		/// </summary>
		/// <param name="max">The maximum scale value.</param>
		/// <param name="min">The minimum scale value.</param>
		/// <param name="tickSize">The calculated tick size.</param>
		/// <param name="digits">The calculated format digits.</param>
		public override void CalculatePreferedScaleTickSizeAndDigits(double max, double min, out double tickSize, out int digits)
		{
			double g_tickSize, g_minTickSize = 0;
			double valueRange = max - min;

			digits = Instrument.Digits;

			g_tickSize = Math.Pow(10, -1 * digits);

			// The loop scales the tick until range/tick lands between 2 and 6. Example: 2 price
			// decimals and a range of 0.5 go 0.01, 0.02, 0.04, 0.08, 0.16, which stops at a ratio
			// of 3.125 with digits still 2.
			while (true)
			{
				if (valueRange / g_tickSize > 10)
					g_tickSize = g_tickSize * ((g_minTickSize == 0.1) ? 5 : 2);
				else if (valueRange / g_tickSize > 6)
					g_tickSize = g_tickSize * 2;
				else if (g_minTickSize == 0.1 && valueRange / g_tickSize < 4)
				{
					g_tickSize = g_tickSize / 5;
					++digits;
				}
				else if (valueRange > 0 && valueRange / g_tickSize < 2)
				{
					g_tickSize = g_tickSize / 2;
					++digits;
				}
				else
					break;
			}

			tickSize = g_tickSize;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The input price type is fixed to the base value. Assignments through this property are
		/// ignored.
		/// </summary>
		[Browsable(false)]
		public override PriceType InputPriceType
		{
			get { return base.InputPriceType; }
			set { }
		}

		/// <summary>
		/// OnCalculate reads this both as the warm-up bar count and as the Min period.
		/// </summary>
		[Description("Number of bars required to define a trend when a pattern requires a prevailing trend. A value of zero will disable trend requirement.")]
		[InputParameter]
		[DisplayName("Bars Back")]
		public int BarsBack { get => _barsBack; set => _barsBack = value; }


		/// <summary>
		/// This is the same series as the plotted output. It is kept out of XML persistence and the
		/// property grid.
		/// </summary>
		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries LowestLow
		{
			get { return Outputs[0]; }
		}
	}
	#endregion

}
