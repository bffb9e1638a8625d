/*
 * Plots an RSI whose period follows the input's short-term volatility: each bar stores the 5-bar
 * standard deviation in _volatility, averages it over 10 bars, and derives the period that is
 * passed to RSI together with Smooth.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("The (DMI) Dynamic Momentum Index developed by Tushar Chande and Stanley Kroll .")]
   	public class DMIndex : Indicator
    {
        private int _period;
        private int _count;
        private DataSeries _volatility;

        #region Properties

        [InputParameter]
        [Description("Smooth factor RSI")]
        public int Smooth { get; set; }

        #endregion

        #region Methods

        protected override void OnInit()
        {
			IsSuitableForDailyChart = true;
			
			OutputDescriptor plot = new OutputDescriptor(Color.YellowGreen, OutputSerieDrawStyle.Line, "DMIndex");
			Add(plot);
			IsOverlay = false;
			_volatility = new DataSeries(this);
        }

        

        protected override void OnCalculate()
        {
            // Chande and Kroll: the RSI's period shrinks as the 5-bar standard deviation grows against its 10-bar
            // average (14 bars at the average), kept within 5 to 30 bars.
            _volatility.Set(StdDev(InSeries, 5)[0]);
            double average = SMA(_volatility, 10)[0];
            _count = ProcessingBarIndex + 1;
            // Before the tenth bar, or when the deviation is 0 and would divide by zero, OutSeries
            // is not set for that bar; _volatility is set above this test so later averages still
            // include it.
            if (_count < 10 || _volatility[0] == 0) return;
            // Average 2 and deviation 4 give 14 * 2 / 4 = 7 bars; average 4 and deviation 1 give
            // 56, capped at 30; the cast truncates 7.9 to 7.
            _period = Math.Max(5, Math.Min(30, (int)(14 * average / _volatility[0])));
            OutSeries.Set(RSI(InSeries, _period, Smooth)[0]);
        }
               
        #endregion

        #region NonVisible Properties

        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange { get { return 0.0; } }

        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange { get { return 0.0; } }
       
        public override ConditionsFilter ConditionFilter
        {
            get{ return ConditionsFilter.ExtremeOnly;}
        }
        #endregion
    }
}
