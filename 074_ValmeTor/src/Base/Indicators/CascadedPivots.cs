/*
 * Declares a chart indicator, derived from ValmeTorIndicator, that pairs four swing sensitivities
 * with four output series named Slow, Medium, Fast and Quick. Its OnInit and OnCalculate hooks
 * have empty bodies, so attaching it runs no calculation of its own. Each public member returns
 * the default value of its type.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;

namespace ValmeTor.Base.Indicators
{
	[Description("Shows how the Slow, Medium, Fast and Quick Swing is performing. e.g. if all Swings are at the bottom would indicate a bullish market and vice versa.")]
	public class CascadedPivots : ValmeTorIndicator
	{
        /// <summary>
        /// Sensitivity values step down from 21 for the slow swing through 13 and 5 to 2 for the
        /// quick one. Each value sits beside the SwingHandler field of the same speed declared
        /// below.
        /// </summary>
        int sensibilityFactorSlow = 21;
        int sensibilityFactorMedium = 13;
        int sensibilityFactorFast = 5;
        int sensibilityFactorQuick = 2;
        SwingHandler swingQuick;
        SwingHandler swingFast;
        SwingHandler swingMedium;
        SwingHandler swingSlow;

        #region IndicatorDefaults Methods
        protected override void OnInit()
		{
		}
		#endregion

		#region IIndicatorCalculate Methods
        protected override void OnCalculate()
		{
            
		}

        /// <summary>
        /// Returns 0 for any handler and offset, and reads neither argument.
        /// </summary>
        private int DataPrevious(SwingHandler a, int b)
        {
            return new int(); 
        }
		#endregion

		#region Plot Method
        /// <summary>
        /// Shown to the user as an input parameter. The getter yields 0 and the setter drops the
        /// assigned value, so sensibilityFactorSlow keeps 21. The Medium, Fast and Quick properties
        /// below behave the same way.
        /// </summary>
        [InputParameter, Description("")]
        public int SensibilityFactorSlow
        {
            get{ return new int(); }
            set{ }
        }
        [Description(""), InputParameter]
        public int SensibilityFactorMedium
        {
            get{ return new int(); }
            set{ }
        }
        [InputParameter, Description("")]
        public int SensibilityFactorFast
        {
            get{ return new int(); }
            set{ }
        }
        [InputParameter, Description("")]
        public int SensibilityFactorQuick
        {
            get{ return new int(); }
            set{ }
        }    
		#endregion

        #region Public Properties
        /// <summary>
        /// Hidden from the property grid and skipped by XML serialization. Like Medium, Fast and
        /// Quick, it returns default(DataSeries) on every read.
        /// </summary>
        [Browsable(false), XmlIgnore()]
        public DataSeries Slow
        {
            get{ return default(DataSeries);}
        }

        [Browsable(false), XmlIgnore()]
        public DataSeries Medium
        {
            get{ return default(DataSeries);}
        }

        [Browsable(false), XmlIgnore()]
        public DataSeries Fast
        {
            get{ return default(DataSeries);}
        }

        [Browsable(false), XmlIgnore()]
        public DataSeries Quick
        {
            get{ return default(DataSeries);}
        }
        #endregion
	}
}
