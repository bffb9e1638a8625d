/*
 * Declares an indicator described as showing the instrument's performance for today as a
 * percentage. Its two hooks are empty, and ActualPerformance returns default(DataSeries) on every
 * read.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValmeTor.Base.Indicators
{
	[Description("Displays the todays performance of the instrument as a percentage value.")]
	public class TodaysPerformance : ValmeTorIndicator
	{
        #region IndicatorDefaults Methods
        protected override void OnInit()
		{
		}
		#endregion

		#region IIndicatorCalculate Methods
        protected override void OnCalculate()
		{
		}
		#endregion

        #region Public Properties
        [Browsable(false), XmlIgnore()]
        public DataSeries ActualPerformance
        {
            get{ return default(DataSeries);}
        } 
        #endregion
	}
}
