/*
 * Computes a true strength index. The one-bar change of the input and its absolute size are each
 * smoothed twice by hand-written exponential averages kept in four private series. Their ratio,
 * scaled to percent, becomes the single output. Each bar blends in the previous bar's entries of
 * the same series, so bars are processed in order from bar 0.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator tsi
/// </description>
/// 

#region ValbeZa Automaticaly Generated Code. DO NOT CHANGE!

namespace ValbeZa.Custom
{
    [Description("The Time-Series-Forecast is similar to a moving average. The trend is established according to a regression equation using the smallest square formula. The aim is to extrapolate the future price movements based on the currently existing data.")]
    public class TSI : Indicator
    {
        private DataSeries _fastEma;
        private DataSeries _fastAbsEma;
        private DataSeries _slowEma;
        private DataSeries _slowAbsEma;

        protected override void OnInit()
        {
            IsOverlay = false;
            _fastEma = new DataSeries(this);
            _fastAbsEma = new DataSeries(this);
            _slowEma = new DataSeries(this);
            _slowAbsEma = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Green, "TSI"));
        }

        protected override void OnCalculate()
        {
            // The one-bar change and its size, each smoothed by an EMA over Slow and that by one over Fast:
            // TSI = 100 × smoothed change / smoothed size.
            double change = ProcessingBarIndex == 0 ? 0 : InSeries[0] - InSeries[1];
            // These are the usual EMA weights. Slow 25 gives 2 / 26 ≈ 0.077, so each new change
            // moves the slow average about 7.7% of the way toward it.
            double slowK = 2.0 / (Slow + 1), fastK = 2.0 / (Fast + 1);
            // Bar 0 has no prior average, so each series is seeded with its raw value there
            // instead of being blended with [1].
            bool first = ProcessingBarIndex == 0;
            _slowEma.Set(first ? change : slowK * change + (1 - slowK) * _slowEma[1]);
            _slowAbsEma.Set(first ? System.Math.Abs(change) : slowK * System.Math.Abs(change) + (1 - slowK) * _slowAbsEma[1]);
            // The fast pass smooths the slow series, not the raw change. Each of these Set calls
            // reads the [0] value set on the line just above, so their order matters.
            _fastEma.Set(first ? _slowEma[0] : fastK * _slowEma[0] + (1 - fastK) * _fastEma[1]);
            _fastAbsEma.Set(first ? _slowAbsEma[0] : fastK * _slowAbsEma[0] + (1 - fastK) * _fastAbsEma[1]);
            // Until some nonzero change occurs, the size average is zero and the output is left
            // unset. This always holds on bar 0. With Fast and Slow of at least 1, every weight is
            // non-negative, so the result stays within −100 to 100.
            if (_fastAbsEma[0] != 0)
                OutSeries.Set(100 * _fastEma[0] / _fastAbsEma[0]);
        }

        #region Properties

		[InputParameter]
		[Description("Count of historical Bars for the fast EMA")]
		public int Fast
		{
			get { return _Fast; }
			set { _Fast = value; }
		}
		private int _Fast;        
		[InputParameter]
		[Description("Count of historical Bars for the slow EMA")]
		public int Slow
		{
			get { return _Slow; }
			set { _Slow = value; }
		}
		private int _Slow;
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
