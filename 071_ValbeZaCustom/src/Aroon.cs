using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Aroon, developed by Tushar Chande in 1995, specifies if a stock is trending or not and determines the strength of this trend. "Aroon" means "dawn's early light" in Sanskrit. By using this name, the developer expresses one of the functions of this indicator: the beginning of the trend. The Aroon system consists of two separate indicators, the Aroon-Up and Aroon-Down indicators. The Aroon-Up indicator measures the number of days since a x-day high, while the Aroon-Down measures the number of days since a x-day low. So, for example, a 50-day Aroon-Up measures the number of days since a 50-day high, while a 50-day Aroon-Down measures the number of days since a 50-day low. There are several reasons why Aroon differs significantly from momentum oscillators. While most indicators primarily focus on price compared to time, the Aroon indicators pay much more attention to time than to price. Additionally, these indicators can be used to detect emerging trends, anticipate changes in direction and identify periods of consolidation.
	/// </summary>
    [Description("Aroon, an indicator system that determines whether or not a stock is trending and how strong this trend is, was developed by Tushar Chande in 1995. Its name is derived from the Sanskrit “dawn’s early light”. Chande used this name to signify the indicators’ purpose of revealing the start of a new trend. " +
    "These indicators measure the number of periods since the last time the price recorded an x-day high or low. There are two distinct indicators: the Aroon-Up and Aroon-Down, whereby a 50-day Aroon-Up measures the number of days since a 50-day high, and a 50-day Aroon-Down measures the days since a 50-day low. This makes the Aroon indicators significantly different from the usual momentum oscillators, which concentrate on price in relation to time. What makes Aroon indicators unique is that they focus on time in relation to price. Aroon indicators can be used to detect emerging trends, identify consolidations, anticipate reversals and define correction periods.")]
    public class Aroon : Indicator
    {
		#region Variables
		/// <summary>
		/// AroonX and AroonY, the periods of Up and Down, default to 10 bars; AroonHi and AroonLo count the bars
		/// since the period's high and low.
		/// </summary>
		private int _AroonX = 10;
		private int _AroonHi = 0;
		private int _AroonLo = 0;
		private int _AroonY = 10;
		private double _Arondown = 0;
		private double _Aronup = 0;
		#endregion
		
		#region Properties
		
		#region Series
				
		/// <summary>
        /// Gets the down.
        /// </summary>
        /// <value>
        /// The down.
        /// </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries Down
		{
			get
			{
				return Outputs[1];
			}
		}

        /// <summary>
        /// Gets the up.
        /// </summary>
        /// <value>
        /// The up.
        /// </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries Up
		{
			get
			{
				return Outputs[0];
			}
		}
		#endregion
		
        /// <summary>
        /// Historical Bars
        /// </summary>
		[Description("Historical Bars")]
        [InputParameter]
		public int Period
		{ get { return _AroonX; } set { _AroonX = value; _AroonY = value; } }

		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Aroon" /> class.
		/// </summary>
        public Aroon()
		{
			
		}
		#endregion
		
		#region Methods
		#region OnInit
		/// <summary>
		/// Called when [init].
		/// </summary>
		protected override void OnInit()
		{
            Add(new OutputDescriptor(Color.Green, "Up"));
            Add(new OutputDescriptor(Color.Red, "Down"));
            IsOverlay = false;
		}
		#endregion
		/// <summary>
		/// Calculate the indicator.
		/// </summary>
		protected override void OnCalculate()
		{
            if (Period <= 0) return;
            // Bars since the highest high (AroonHi) and the lowest low (AroonLo) of the last Period + 1 bars.
            _AroonHi = 0;
            _AroonLo = 0;
            for (int i = 1; i <= Math.Min(Period, ProcessingBarIndex); i++)
            {
                if (High[i] > High[_AroonHi]) _AroonHi = i;
                if (Low[i] < Low[_AroonLo]) _AroonLo = i;
            }
            _Aronup = GetBarValue(_AroonHi);
            _Arondown = GetBarValue(_AroonLo);
            Up.Set(_Aronup);
            Down.Set(_Arondown);
		}
		#endregion

		#region Methods
        /// <summary>
        /// The Aroon value of an extreme a bars ago: 100 at the current bar, 0 at Period bars ago.
        /// </summary>
        private double GetBarValue(int a)
		{
			return 100.0 * (Period - a) / Period;
		}
		#endregion
    }
}
