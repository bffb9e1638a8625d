/*
 * Declares a Bollinger-style indicator on ValmeTorIndicator that reports itself obsolete and, as
 * written, computes nothing. Its lifecycle overrides OnInit, OnBarsRequirements and OnCalculate
 * have empty bodies, and so do the helpers PerformBollingerMTF and ArrangeSeriesForPresentation,
 * so no series is filled. Every public accessor returns a constant zero or null, and the parameter
 * setters keep no value, so callers get the same answers whatever is set.
 */
#region Using Directives
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;
using System.ComponentModel;

#endregion

namespace ValmeTor.Base.Indicators
{
    /// <summary>
    /// Bollingerbands based around a MTF indicator.
    /// </summary>
    public class BollingerMTF : ValmeTorIndicator
    {
		#region Variables
		/// <summary>
		/// Declared defaults of 5 minutes, a period of 21 and a multiplier of 2; both constructors
		/// leave them as they are.
		/// </summary>
		int mTFMinutes = 5;
		int bB_Period = 21;
		double bB_NumStdDev = 2;
        /// <summary>
        /// Protected so derived indicators can read it; it starts false.
        /// </summary>
        protected bool isInitialized;

        /// <summary>
        /// Slots for the MTF bar series and the upper, lower and sensor series; they stay null
        /// because nothing in this class assigns them.
        /// </summary>
        private MTFBarSerie _myMTFBarSerie;
        private DoubleSeries _upper;
        private DoubleSeries _lower;
        private DoubleSeries _sensor;
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerMTF()
		{
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="input"></param>
        /// <param name="mTFMinutes"></param>
        /// <param name="period"></param>
        /// <param name="numStdDev"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerMTF(IDataSeries input, int mTFMinutes, int period, double numStdDev)
        {
			
        }

        /// <summary>
        /// This indicator is obsolote.
        /// </summary>
        public override bool Obsolete
        {
			// Returns true on every call, independent of any parameter.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return true;
            }
        }

        #region ValbeZa methods
        /// <summary>
        /// Initialize is called once
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            
        }

        /// <summary>
        /// Empty override, so this indicator adds no bar requirements of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBarsRequirements()
        {
           
        }

        /// <summary>
		/// Main calculation method for indicator
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCalculate()
		{
          
        }
        #endregion
        /// <summary>
        /// This function will call the MTFBarSerie and perform the calculation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformBollingerMTF()
        {
        }
        /// <summary>
        /// This function will push the Average and Bollinger bands to the chart.
        /// </summary>
        /// <param name="averageFromMTFCalcSeries"></param>
        /// <param name="upper"></param>
        /// <param name="lower"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArrangeSeriesForPresentation(double averageFromMTFCalcSeries, double upper, double lower)
        {
        }


        #region Properties
        /// <summary>
        /// Browsable(false) hides the property from a property grid and XmlIgnore keeps it out of
        /// XML serialization; the getter returns null, so callers must check before indexing.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Upper {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return null;
            }
        }
      

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Lower {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return null;
            }
        }

        /// <summary>
        /// The getter always reports 0 and the setter discards its value, so mTFMinutes keeps its
        /// default of 5 whatever is assigned here; Period and NumStdDev below behave the same way.
        /// </summary>
        [Description("")]
        [InputParameter]
        public int MTFMinutes
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return 0;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				
			}
        }

		[Description("")]
		[InputParameter]
		public int Period
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				
			}
		}

        [InputParameter]
        [Description("")]
        public double NumStdDev
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return 0;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				
			}
        }

        #region ValmeTorIndicator
        /// <summary>
        /// UpperRange and LowerRange both report 0, which gives a range of zero width.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override double UpperRange
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return 0;
            }

        }

        [Browsable(false)]
        [XmlIgnore]
        public override double LowerRange
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return 0;
            }
        }

        /// <summary>
        /// Hidden from the grid and from XML like Upper, and returns null rather than the _sensor
        /// field.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override IDataSeries Sensor
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return null;
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
