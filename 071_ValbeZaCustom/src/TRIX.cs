/*
 * Computes a percent rate of change of a triple-smoothed exponential average of the input, plus a
 * smoothed signal line, as two outputs drawn below the price chart. OnInit registers the outputs
 * in order, and the Default and Signal properties read them back by index, so OnCalculate writes
 * each bar through them. Period drives all three EMA passes, and SignalPeriod only the signal.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator trix
/// </description>
/// 

#region ValbeZa Automaticaly Generated Code. DO NOT CHANGE!

namespace ValbeZa.Custom
{
    [Description("The TRIX indicator was developed by Jack Hutson. It is a 1-day rate-of-change indicator, meaning that day 2 is divided by day 1, day 3 by day 2 and so on, and this is applied to a triple exponential moving average of the closing prices. The result is a zero line fluctuating oscillator which, based on its stability, is used as trend indicator.")]
    public class TRIX : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            // Output order matters: Default reads Outputs[0] and Signal reads Outputs[1], so
            // reordering these descriptors swaps which series each property returns.
            Add(new OutputDescriptor(System.Drawing.Color.Green, "Default"));
            Add(new OutputDescriptor(System.Drawing.Color.DarkViolet, "Signal"));
        }
        /// <summary>
        /// The one-bar change of the triple EMA of the input, in percent; the signal is its EMA over SignalPeriod.
        /// </summary>
        protected override void OnCalculate()
        {
            // Bar 0 has no earlier value to compare with, so both outputs stay unset there.
            if (ProcessingBarIndex == 0)
                return;
            EMA tripleEma = EMA(EMA(EMA(InSeries, Period), Period), Period);
            // Example: a triple EMA of 101 now and 100 one bar ago gives 100 × (101 − 100) / 100 =
            // 1.
            Default.Set(100 * (tripleEma[0] - tripleEma[1]) / tripleEma[1]);
            // Default was just set above, so this bar's value is already part of the signal's
            // input.
            Signal.Set(EMA(Default, SignalPeriod)[0]);
        }

        #region Properties

		[Description("Count of historical Bars.")]
		[InputParameter]
		public int Period
		{
			get { return _Period; }
			set { _Period = value; }
		}
		private int _Period;        
		[Description("Period to calculate signal line.")]
		[DisplayName("Signal period")]
		[InputParameter]
		public int SignalPeriod
		{
			get { return _SignalPeriod; }
			set { this._SignalPeriod = value; }
		}
		private int _SignalPeriod;
		/// <summary>
		/// The second output ("Signal"), after "Default".
		/// </summary>
		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries Signal
		{
			get { return Outputs[1]; }
		}
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries Default
		{
			get { return Outputs[0]; }
		}
		[Browsable(false)]
		[XmlIgnore()]
		public override double MiddleRange
		{
			get
			{
				return 0;
			}
		}     

        #endregion

        public override ConditionsFilter ConditionFilter
        {
            get 
            {
				return ConditionsFilter.Macd;
			}
        }
   }
}

#endregion
