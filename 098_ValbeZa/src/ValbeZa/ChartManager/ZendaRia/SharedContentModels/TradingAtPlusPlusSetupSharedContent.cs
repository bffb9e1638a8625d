/*
 * Extends trading set-up content with an optional set-up object that JSON stores under "setup".
 * The base constructor runs first and fills symbol, time frame, orders and trade id, and only then
 * is the set-up stored. The mime type and the order-change description are inherited unchanged.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using Newtonsoft.Json;

namespace ValbeZa.ChartManager.ZendaRia.SharedContentModels
{
    /// <summary>
    /// Trading set-up that additionally carries the set-up it was created from
    /// </summary>
    public class TradingAtPlusPlusSetupSharedContent : TradingSetupSharedContent
    {
        private ValbeZaPlusPlusSetup _setup;

        [JsonProperty("setup")]
        public ValbeZaPlusPlusSetup Setup
        {
            get { return _setup; }
            set
            {
                _setup = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Derived from Setup alone, so it is false when the constructor receives a null set-up.
        /// </summary>
        public bool IsPackageStrategy
        {
            get { return Setup != null; }
        }

        public TradingAtPlusPlusSetupSharedContent()
        {
        }

        public TradingAtPlusPlusSetupSharedContent(IInstrument instrument, ITimeFrame timeFrame, IEnumerable<ITradingOrder> orders, ITradingTrade trade, ValbeZaPlusPlusSetup setup)
            : base(instrument, timeFrame, orders, trade)
        {
            Setup = setup;
        }

        public override string GetName()
        {
            // For example, AAPL on Day gives "AAPL_Day_TradingAtPlusPlusSetup".
            return $"{Symbol}_{TimeFrame}_TradingAtPlusPlusSetup";
        }

        /// <summary>
        /// Describes only the order changes, so the set-up itself never appears in the text.
        /// </summary>
        public override string GetDescriptionOfChanges(ICore core, ISharedContent content)
        {
            return base.GetDescriptionOfChanges(core, content);
        }
    }
}
