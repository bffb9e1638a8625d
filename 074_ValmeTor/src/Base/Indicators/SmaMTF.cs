/*
 * Declares a simple moving average over a multi-timeframe bar series, set up through a minutes
 * value, a period and a series-type string. The indicator is marked obsolete, and its
 * constructors, OnInit, OnCalculate, PerformSmaMTF and setMA have empty bodies. Its properties
 * hand back 0, 0.0, null or the default series, whatever is assigned to them.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValmeTor.Base.Indicators
{
	public class SmaMTF : ValmeTorIndicator
	{
        int mtfMinutes;
        int period;
        string mtfHash = "";
        /// <summary>
        /// Only _SMASeries gets an object at construction. mtfSMASerie starts null, mtfHash starts
        /// empty and isInitialized starts false.
        /// </summary>
        protected bool isInitialized = false;
        MTFBarSerie mtfSMASerie = null;
        DoubleSeries _SMASeries = new DoubleSeries();

		#region Constructors
        public SmaMTF() : base() { }
        /// <summary>
        /// The input series, minutes, period and series type passed here are not kept anywhere.
        /// </summary>
        public SmaMTF(IDataSeries input, int mTFMinutes, int period, string seriesType) : base() {
            
        }
		#endregion

        #region IIndicatorDefaults Methods
        /// <summary>
        /// Fixed at true, so every SmaMTF reports itself as obsolete.
        /// </summary>
        public override bool Obsolete { get { return true; } }
        protected override void OnInit()
		{
		}
		#endregion

		#region IIndicatorCalculate Methods
        protected override void OnCalculate()
		{
		}

        public void PerformSmaMTF()
        {
            
        }

        private void setMA(double a)
        {
            
        }
		#endregion
        		
		#region Plot Method
        /// <summary>
        /// Values assigned to MTFMinutes, Period or SeriesType are dropped, and reading them gives
        /// 0, 0 and null.
        /// </summary>
        [InputParameter, Description("")]
        public int MTFMinutes
        {
            get{ return new int(); }
            set{ }
        }
        [InputParameter, Description("")]
        public int Period
        {
            get{ return new int(); }
            set{ }
        }
        [InputParameter, Description("")]
        public string SeriesType
        {
            get{ return null; }
            set{ }
        }    
		#endregion

        #region Public Properties
        [Browsable(false), XmlIgnore()]
        public DataSeries MA
        {
            get{ return default(DataSeries);}
        }

        /// <summary>
        /// Both base overrides return defaults: MiddleRange gives 0.0 and Sensor gives
        /// default(IDataSeries).
        /// </summary>
        [Browsable(false), XmlIgnore()]
        public override double MiddleRange
        {
            get{ return new double();}
        }

        [Browsable(false), XmlIgnore()]
        public override IDataSeries Sensor
        {
            get{ return default(IDataSeries);}
        }
        #endregion
	}
}
