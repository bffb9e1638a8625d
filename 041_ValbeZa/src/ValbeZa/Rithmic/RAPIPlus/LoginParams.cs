using System.Linq;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// Connection parameters for subscription data, order processing, historical data and PnL data
    /// obtained from Rithmic Support (https://rithmicsupport.zendesk.com/hc/en-us/articles/360000984727-What-are-the-Rithmic-Connection-Points-)
    /// </summary>
    public class LoginParams
    {
        /// <summary>
        /// Contains the connection point to be used when connecting to the Market Data Plant
        /// e.g. rituz01.rithmic.com:65000
        /// </summary>
        public string MarketDataConnectionPoint { get; set; }

        /// <summary>
        /// Contains the connection point to be used when connecting to the History Plant
        /// </summary>
        public string HistoryConnectionPoint { get; set; }

        /// <summary>
        /// Contains the connection point to be used when connecting to the Order Plant
        /// </summary>
        public string TradingSystemConnectionPoint { get; set; }

        /// <summary>
        /// Contains the connection point to be used when connecting to the Pnl Plant
        /// </summary>
        public string PlConnectionPoint { get; set; }

    }

    /// <summary>
    /// The LoginRepositoryParams configuration is optional and is only needed when a Rithmic Application Developer 
    /// would want to use the Repository and Update class.
    /// </summary>
    public class LoginRepositoryParams
    {

        /// <summary>
        /// Contains the connection point to be used when connecting to the Login Agent
        /// Consult your Rithmic representative for further information
        /// </summary>
        public string ConnectionPoint { get; set; }


    }
}
