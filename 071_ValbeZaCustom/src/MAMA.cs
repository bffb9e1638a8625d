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

			// SlowLimit is never left above FastLimit. Fast 0.05 with Slow 0.5 becomes Slow 0.05,
			// and equal values stay unchanged.
			if (_fastLimit <= _slowLimit)
				_slowLimit = _fastLimit;
		}

		#endregion

		#region Calculation

		/// <summary>
		/// Indicator logic.
		/// </summary>
		protected override void OnCalculate()
		{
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
            // This is the same series as Mama. It is exposed under the name callers expect for the
            // primary output.
            get { return Outputs[0]; }
        }

        /// <summary>
        /// The only adjustment is the cap to FastLimit in OnInit. There is no lower bound on this
        /// value.
        /// </summary>
        [DisplayName("Slow Limit")]
        [Description("Lower limit of the alpha used when calculating values.")]
        [InputParameter]
        public double SlowLimit
        {
            get => _slowLimit;
            set => _slowLimit = value;
        }
        /// <summary>
        /// MiddleRange is fixed at 0.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange { get { return 0; } }

        /// <summary>
        /// The indicator itself serves as the sensor series, so it can be consumed wherever an
        /// IDataSeries is expected.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return this; }
        }

        /// <summary>
        /// Conditions compare this line against price instead of a zero or signal line.
        /// </summary>
        public override ConditionsFilter ConditionFilter => ConditionsFilter.PriceLine;
        #endregion
    }
}
