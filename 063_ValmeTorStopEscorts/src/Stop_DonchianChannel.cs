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

        protected override void OnInit() 
        {

        }

        protected override void OnCalculate()
        {

        }

        public override object CloneEscort()
        {
            // Returns null, so callers get no copy of this escort.
            return null;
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
            // Returns 0 for either trade direction and any entry price.
            return 0;
        }

        /// <summary>
        /// Used to adjust the stop price according to the calculations in this plugin.
        /// </summary>
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
        {
            // Ignores currentStopPrice and the setup, and always returns 0 as the stop.
            return 0;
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
            // Periods always reads 0 and keeps nothing set on it; XmlIgnore also leaves it out of
            // XML serialization.
            get { return 0; }
            set { }
        }

        [InputParameter()]
        [Description("Calculate on High/Low or Close")]
        public DonchianChannelMode Mode
        {
            get { return _mode; }
            // The setter discards the value, so Mode always returns the default
            // DonchianChannelMode held in _mode, which nothing assigns.
            set { }
        }
    }
}
