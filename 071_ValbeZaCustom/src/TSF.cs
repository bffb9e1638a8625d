/*
 * Produces a time-series forecast: the end of the least-squares line over the last Period input
 * values, carried Forecast bars further along that line's slope. OnCalculate waits until a full
 * window exists, stores the result in a private series and then copies it to the single output,
 * which Sensor also exposes.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator tsf
/// </description>
/// 

#region ValbeZa Automaticaly Generated Code. DO NOT CHANGE!

namespace ValbeZa.Custom
{
    [Description("The Time-Series-Forecast is similar to a moving average. The trend is established according to a regression equation using the smallest square formula. The aim is to extrapolate the future price movements based on the currently existing data.")]
    public class TSF : Indicator
    {
        /// <summary>
        /// Holds one forecast per bar before it is copied to the output.
        /// </summary>
        private DataSeries _forecastSeries;

        protected override void OnInit()
        {
            _forecastSeries = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "TSF"));
        }

        protected override void OnCalculate()
        {
            // With Period 5 the first value appears on bar 4. A Period of zero or less never
            // produces output.
            if (_Period <= 0 || ProcessingBarIndex < _Period - 1)
                return;
            _forecastSeries.Set(GetTSF());
            OutSeries.Set(_forecastSeries[0]);
        }

        #region Methods

     private double GetTSF()
		{
		// The regression line of the last Period values carried Forecast bars past this one.
		double end = LinReg(InSeries, _Period)[0];
		// For a line fitted over n points, end − mean = slope × (n − 1) / 2, so slope = 2 × (end −
		// SMA) / (n − 1). Example: n 5, end 110 and SMA 106 give slope 2, and Forecast 3 gives
		// 116. With n 1 there is no slope, so only end is returned.
		return _Period < 2 ? end : end + _Forecast * (end - SMA(InSeries, _Period)[0]) * 2 / (_Period - 1);
		}

		#endregion
		

        #region Properties

		[InputParameter]
		[Description("The forecast period.")]
		public int Forecast
		{
			get { return _Forecast; }
			set { _Forecast = value; }
		}
		private int _Forecast;        
		[Description("Count of historical Bars")]
		[InputParameter]
		public int Period
		{
			get { return _Period; }
			set { _Period = value; }
		}
		private int _Period;        
		[Browsable(false)]
		[XmlIgnore()]
		public override double MiddleRange
		{
			get
			{
				return 0;
			}
		}      
		[Browsable(false)]
		[XmlIgnore()]
		public override IDataSeries Sensor
		{
			get { return Outputs[0]; }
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
