/*
 * Computes two adaptive moving averages of the input series, MAMA and FAMA. OnInit adds both
 * outputs and allocates ten helper series. Each OnCalculate call works on one bar: it smooths the
 * price, runs it through a chain of Hilbert filter stages that each store this bar's value in a
 * helper series, and derives a clamped cycle period that sets the next bar's filter gain. The
 * bar-to-bar phase change becomes the EMA factor for both lines. Later stages read earlier bars of
 * the helper series, so bars must be calculated in order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{

	[Description("This automatically adapting moving average has a period length that is determined by means of various complex calculations. This complex indicator has its origins in publications by John Ehlers. Ehlers calculates cycles for the price movements to determine the length and intensity of single trend phases. Working with the length of the cycles, the weighting factor for the moving average can be established in several different ways. FAMA This indicator is a second line – the name FAMA can be found in various publications. This line is similar to the underlying exponential moving average and can be used as a trigger line.")]
	public class MAMA : Indicator
	{
		#region Private Member Fields

		private double _fastLimit;
		private double _slowLimit;
		private DataSeries _smooth;
		private DataSeries _detrender;
		private DataSeries _i1;
		private DataSeries _q1;
		private DataSeries _i2;
		private DataSeries _q2;
		private DataSeries _re;
		private DataSeries _im;
		/// <summary>
		/// The smoothed cycle length in bars; its value on the previous bar sets the filter gain
		/// and bounds the next raw period.
		/// </summary>
		private DataSeries _period;
		private DataSeries _smoothPeriod;

		#endregion

		#region Initialization

		/// <summary>
		/// This method is used to configure indicator and is called when indicator
		/// is initialized.
		/// </summary>
		protected override void OnInit()
		{
			Add(new OutputDescriptor(new Pen(Color.DodgerBlue, 1) { DashStyle = DashStyle.Solid }, OutputSerieDrawStyle.Line, "MAMA"));
			Add(new OutputDescriptor(new Pen(Color.DodgerBlue, 1) { DashStyle = DashStyle.Solid }, OutputSerieDrawStyle.Line, "FAMA"));

			// With a positive FastLimit that is not above SlowLimit, both limits become equal, so
			// alpha stays at FastLimit on every bar.
			if (_fastLimit <= _slowLimit)
				_slowLimit = _fastLimit;
			_smooth = new DataSeries(this);
			_detrender = new DataSeries(this);
			_i1 = new DataSeries(this);
			_q1 = new DataSeries(this);
			_i2 = new DataSeries(this);
			_q2 = new DataSeries(this);
			_re = new DataSeries(this);
			_im = new DataSeries(this);
			_period = new DataSeries(this);
			_smoothPeriod = new DataSeries(this);
		}

		#endregion

		#region Calculation

		/// <summary>
		/// Indicator logic.
		/// </summary>
        protected override void OnCalculate()
        {
            // Ehlers' MESA adaptive moving average: the dominant cycle's phase, from a Hilbert transform of the
            // smoothed input, sets the factor of an EMA between SlowLimit and FastLimit; FAMA follows MAMA at half of it.
            double price = InSeries[0];
            // Smoothing reads three bars back and the Hilbert stages read six. These early bars
            // copy the price, so bar 6 starts MAMA and FAMA from it.
            if (ProcessingBarIndex < 6)
            {
                _smooth.Set(price);
                Mama.Set(price);
                Fama.Set(price);
                return;
            }
            // A previous period of 20 gives 0.075 * 20 + 0.54 = 2.04.
            double gain = 0.075 * _period[1] + 0.54;
            // Weights 4, 3, 2 and 1 over the last four prices: 10, 9, 8 and 7 give (40 + 27 + 16 +
            // 7) / 10 = 9.
            _smooth.Set((4 * price + 3 * InSeries[1] + 2 * InSeries[2] + InSeries[3]) / 10);
            _detrender.Set(Hilbert(_smooth) * gain);
            _q1.Set(Hilbert(_detrender) * gain);
            _i1.Set(_detrender[3]);
            double jI = Hilbert(_i1) * gain, jQ = Hilbert(_q1) * gain;
            _i2.Set(0.2 * (_i1[0] - jQ) + 0.8 * _i2[1]);
            _q2.Set(0.2 * (_q1[0] + jI) + 0.8 * _q2[1]);
            _re.Set(0.2 * (_i2[0] * _i2[1] + _q2[0] * _q2[1]) + 0.8 * _re[1]);
            _im.Set(0.2 * (_i2[0] * _q2[1] - _q2[0] * _i2[1]) + 0.8 * _im[1]);
            // Atan returns radians, so 2π over the angle is bars per cycle: an angle of π/10 gives
            // 20. If either part is 0, the previous period is kept.
            double period = _im[0] != 0 && _re[0] != 0 ? 2 * Math.PI / Math.Atan(_im[0] / _re[0]) : _period[1];
            // The period may change by at most a factor per bar. A previous 20 and a raw 40 give
            // 30 here, then 0.2 * 30 + 0.8 * 20 = 22 below.
            period = Math.Min(Math.Max(period, 0.67 * _period[1]), 1.5 * _period[1]);
            period = Math.Min(Math.Max(period, 6), 50);
            _period.Set(0.2 * period + 0.8 * _period[1]);
            _smoothPeriod.Set(0.33 * _period[0] + 0.67 * _smoothPeriod[1]);
            // Never below 1, so FastLimit divided by it never grows above FastLimit.
            double deltaPhase = Math.Max(1, Phase(1) - Phase(0));
            // With limits 0.5 and 0.05, a phase change of 5 gives 0.1. A change of 20 gives 0.025,
            // which is raised to 0.05.
            double alpha = Math.Max(_fastLimit / deltaPhase, _slowLimit);
            Mama.Set(alpha * price + (1 - alpha) * Mama[1]);
            Fama.Set(0.5 * alpha * Mama[0] + (1 - 0.5 * alpha) * Fama[1]);
        }


		private static double Hilbert(DataSeries series)
		{
			// The weights cancel in pairs, so a constant series yields 0.
			return 0.0962 * series[0] + 0.5769 * series[2] - 0.5769 * series[4] - 0.0962 * series[6];
		}

		/// <summary>
		/// The cycle's phase in degrees, barsAgo bars back.
		/// </summary>
		private double Phase(int barsAgo)
		{
			// Atan keeps the result between -90 and 90 degrees. A zero i1 returns 0 instead of
			// dividing by it.
			return _i1[barsAgo] == 0 ? 0 : Math.Atan(_q1[barsAgo] / _i1[barsAgo]) * 180 / Math.PI;
		}
        #endregion

        #region Properties
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Mama
        {
            get { return Outputs[0]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Fama
        {
            get { return Outputs[1]; }
        }

        [DisplayName("Fast Limit")]
        [Description("Upper limit of the alpha used when calculating values.")]
        [InputParameter]
        public double FastLimit
        {
            get => _fastLimit;
            set => _fastLimit = value;
        }
        /// <summary>
        /// Default property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Default
        {
            // The same series as Mama.
            get { return Outputs[0]; }
        }

        [DisplayName("Slow Limit")]
        [Description("Lower limit of the alpha used when calculating values.")]
        [InputParameter]
        public double SlowLimit
        {
            get => _slowLimit;
            set => _slowLimit = value;
        }
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange { get { return 0; } }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return this; }
        }

        public override ConditionsFilter ConditionFilter => ConditionsFilter.PriceLine;
        #endregion
    }
}
