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
        /// <summary>
        /// Four working series, one EMA and one absolute-value EMA each for the fast and the slow
        /// period.
        /// </summary>
        private DataSeries _fastEma;
        private DataSeries _fastAbsEma;
        private DataSeries _slowEma;
        private DataSeries _slowAbsEma;

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        #region Properties

		/// <summary>
		/// Fast and Slow are stored independently, so nothing here keeps Fast below Slow.
		/// </summary>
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
		/// <summary>
		/// The middle line is fixed at zero.
		/// </summary>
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

        /// <summary>
        /// Filtered as a MACD-type indicator rather than as a bounded oscillator.
        /// </summary>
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
