using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserCode;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts
{
    /// <summary>
    /// Stop escort that derives from StopBase and exposes a Bollinger Band deviation and period
    /// count as user inputs.
    /// </summary>
    public class Stop_BollingerBands : StopBase
    {
        #region Properties

        /// <summary>
        /// XmlIgnore keeps this value out of XML serialization, so it is not saved or restored
        /// through XmlSerializer.
        /// </summary>
        [InputParameter]
        [Description("According to Bollinger Band deviation")]
        [XmlIgnore()]
        public double Deviation { get; set; }

        /// <summary>
        /// Also excluded from XML serialization, like Deviation.
        /// </summary>
        [XmlIgnore()]
        [InputParameter]
        [Description("Bollinger Band periods")]
        public int Periods { get; set; }

        #endregion

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// Clones this escort
        /// </summary>
        /// <returns>Cloned escort</returns>
        public override object CloneEscort()
        {
            Stop_BollingerBands escort = new Stop_BollingerBands
            {
            };

            return escort;
        }

        /// <summary>
        /// Always reports success, whatever parent, preference manager or session is passed.
        /// </summary>
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, string analyzerSession)
        {
            return true;
        }

        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            return 0;
        }

        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
        {
            return 0;
        }


        /// <summary>
        /// Always returns true for every instance.
        /// </summary>
        public override bool IsInitialStop()
        {
            return true;
        }

    }
}
