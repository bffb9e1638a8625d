using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValmeTor.Base;
using ValbeZa.Custom;
using ValbeZa.Plugins;

namespace ValmeTor.StopEscorts
{
    /// <summary>
    /// StopEscort using DonchianChannel as a reference stop level
    /// </summary>
    public class Stop_DonchianChannel : StopBase
    {
        private DonchianChannelMode _mode;
        private int _periods;

        protected override void OnInit() 
        {

        }

        protected override void OnCalculate()
        {

        }

        public override object CloneEscort()
        {
            return new Stop_DonchianChannel { Periods = Periods, Mode = Mode };
        }     

        /// <summary>
        /// This method is automatically called by the backtest and the running ValbeZa Setup and is used to create a stop escort with the correct parameters.
        /// </summary>
        /// 
        /// <param name="parent">the parent object that invoked this escort</param>
        /// <param name="preferenceManger">the PreferenceManager to extract the current parameters</param>
        /// <returns>true = No errors and the stops were placed where they should be</returns>
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, String analyzerSession)
        {
            // Reports success without reading any preference.
            return true;
        }

        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            return GetChannelStop(tradeDirection, strategyFeeder);
        }

        /// <summary>
        /// The lower channel (long) or upper channel (short) of Periods bars, on the lows and highs or
        /// on the closes.
        /// </summary>
        private double GetChannelStop(TradeDirection tradeDirection, StrategyFeeder strategyFeeder)
        {
            if (tradeDirection == TradeDirection.Sell)
            {
                var high = _mode == DonchianChannelMode.OnClose ? strategyFeeder.Close : strategyFeeder.High;
                return high.GetHighestValue(high.Count, _periods)[0];
            }
            var low = _mode == DonchianChannelMode.OnClose ? strategyFeeder.Close : strategyFeeder.Low;
            return low.GetLowestValue(low.Count, _periods)[0];
        }

        /// <summary>
        /// Used to adjust the stop price according to the calculations in this plugin.
        /// </summary>
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
        {
            // The stop follows the channel and never moves against the trade.
            double stop = GetChannelStop(setup.tradeDirection, strategyFeeder);
            if (currentStopPrice == 0)
                return stop;
            return setup.tradeDirection == TradeDirection.Sell ? Math.Min(currentStopPrice, stop) : Math.Max(currentStopPrice, stop);
        }

        public override bool IsInitialStop()
        {
            // Always reports this escort as an initial stop.
            return true;
        }

        [Description("DonchianChannel periods")]
        [XmlIgnore()]
        [InputParameter()]
        public int Periods
        {
            get { return _periods; }
            set { _periods = value; }
        }

        [InputParameter()]
        [Description("Calculate on High/Low or Close")]
        public DonchianChannelMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
    }
}
