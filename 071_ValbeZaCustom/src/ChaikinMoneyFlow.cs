/*
 * Computes a money-flow oscillator per bar: each bar in the lookback window weights its volume by
 * where its close sits in its high-low range, and the sum of these weighted volumes is divided by
 * the window's total volume. OnInit registers the single output that OnCalculate writes, and
 * Period sets the window length.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	[Description("Marc Chaikin was the one to develop the Chaikin Money Flow Index, which is a volume indicator that tries to find an answer to the following question: Where is the money flowing into? Into the stock = accumulation, and out of the stock = distribution. Clearly, this applies not only to stocks/shares but also to other instruments. With this, Chaikin attempts to expand on and improve the On-Balance Volume that was developed by Granville. Using the CMF, the position of the closing price within the trading range is placed in relation to the volume. What this essentially means is that the trading volume is multiplied by the price. The trading volume displays the amount of money that has “flowed” into the stock or has been “removed” from the stock; the indicator simply displays whether it has been accumulated (buying pressure) or removed (distribution).")]
    public class ChaikinMoneyFlow : Indicator
    {
        #region Variables
		private int period=20;
		private DataSeries AccumulationDistributionSeries;
		#endregion
		
		#region OnInit()
		/// <summary>
		/// OnInit() Method.
		/// </summary>
		protected override void OnInit()
		{
            Add(new OutputDescriptor(Color.Orange, "CMF"));
            IsOverlay = false;
		}
		#endregion
		
		#region OnCalculate()
		/// <summary>
		/// OnCalculate() Method.
		/// </summary>
		protected override void OnCalculate()
		{
			double volM = 0;
			double totVol = 0;
            // Near the start of the series the window shrinks to ProcessingBarIndex + 1 bars, so
            // no index reaches past the oldest bar.
            for (int k = 0; k < Math.Min(Period, ProcessingBarIndex + 1); k++)
            {
                double HL = High[k] - Low[k];
                // A bar with no range adds its volume to the total but no weighted volume.
                // Example: High 10, Low 8, Close 9.5 gives (1.5 - 0.5) / 2 = 0.5, so volume 100
                // adds 50.
                if (HL != 0)
                    volM += ((Close[k] - Low[k]) - ( High[k] - Close[k])) / HL * Volume[k];   
                totVol += Volume[k];
            }
			// Each multiplier lies between -1 and 1, so the result does too. A window with no
			// volume yields 0.
			if (totVol != 0)
				OutSeries.Set(volM / totVol);
			else
				OutSeries.Set(0);
		}
		#endregion
		
		#region 'Properties'		
		/// <summary>
		/// Gets or sets the Period.
		/// </summary>
		[Description("Count of historical Bars")]
		[InputParameter]
		public int Period
		{
			get { return period; }
			set { period = value; }
		}
		
		/// <summary>
		/// Gets the MiddleRange.
		/// </summary>
		public override double MiddleRange
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the ConditionFilter.
		/// </summary>
		public override ConditionsFilter ConditionFilter
		{
			get { return ConditionsFilter.OscillatorInverseZero; }
		}
		#endregion
	}
}
