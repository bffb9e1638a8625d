/*
 * Builds shareable trading set-up content from either a trade or a loose set of orders, keeping
 * symbol, time-frame name, order snapshots and a trade id. The public constructor goes through
 * SetupTradingSetupContent. Later, GetDescriptionOfChanges sends the stored order ids to the core
 * data service for comparison and turns the result into text. Symbol, TimeFrame and Orders raise
 * change notifications, but TradeId does not.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Helper.ZendaRia.SharedData;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders;

using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa;
using Newtonsoft.Json;

namespace ValbeZa.ChartManager.ZendaRia.SharedContentModels
{
    /// <summary>
    /// Meta Tag to share a trading a set-up
    /// Contains the order info of the open entry order and potentially open exit orders
    /// </summary>
    public class TradingSetupSharedContent : SharedContentBase, ITradingSharedContent
    {
        private int _tradeId;
        private string _symbol;
        private string _timeFrame;
        private List<OrderInfo> _orders;

        [JsonIgnore]
        public IEnumerable<int> OrderIds
        {
            // Select throws if _orders is still null, as it is after the parameterless constructor
            // until Orders is assigned. The ids are projected anew on each enumeration.
            get { return _orders.Select(x => x.Id); }
        }

        /// <summary>
        /// Stored as "TradeId" with a capital T, unlike the camel-case keys of the other
        /// properties. It stays 0 when the content is built without a trade.
        /// </summary>
        [JsonProperty("TradeId")]
        public int TradeId
        {
            get { return _tradeId; }
            set { _tradeId = value; }
        }

        /// <summary>
        /// The symbol (e.g. AAPL) of the instrument the content is for
        /// </summary>
        [JsonProperty("symbol")]
        public string Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The timeFrame (e.g. Day, 60 Mins) of the chart the content is for
        /// </summary>
        [JsonProperty("timeFrame")]
        public string TimeFrame
        {
            get { return _timeFrame; }
            set
            {
                _timeFrame = value;
                RaisePropertyChanged();
            }
        }

        [JsonProperty("orders")]
        public List<OrderInfo> Orders
        {
            get { return _orders; }
            set
            {
                _orders = value;
                RaisePropertyChanged();
            }
        }

        public TradingSetupSharedContent()
        {
        }

        public TradingSetupSharedContent(IInstrument instrument, ITimeFrame timeFrame, IEnumerable<ITradingOrder> orders, ITradingTrade trade)
        {
            SetupTradingSetupContent(instrument, timeFrame, orders, trade);
        }

        public override string GetName()
        {
            return $"{Symbol}_{TimeFrame}_TradingSetup";
        }

        public override string GetDescriptionOfChanges(ICore core, ISharedContent content)
        {
            // The ids come from the stored snapshots rather than live orders, and _orders must be
            // set or Select throws.
            var tradeChanges = core.ZendaRiaDataService.CompareTradingOrders(_orders.Select(o => o.Id).AsEnumerable());

            // The first snapshot is passed along, or null when the list is empty. The style hides
            // the change marker but shows entry, exit and stop-loss prices.
            return tradeChanges.GetDescription(_orders.FirstOrDefault(), core,
                 new OrderUpdateStyle
                 {
                     ShowChange = false,
                     ShowEntryOrderPrice = true,
                     ShowExitOrderPrice = true,
                     ShowStopLoss = true
                 });
        }

        private void SetupTradingSetupContent(IInstrument instrument, ITimeFrame timeFrame, IEnumerable<ITradingOrder> orders, ITradingTrade trade)
        {
            // A trade takes precedence: its own instrument, time frame and orders are used, and
            // the instrument, timeFrame and orders arguments are ignored.
            if (trade != null)
            {
                Symbol = trade.Instrument.Symbol;
                // The cast requires the trade's time frame to implement ITimeFrame, otherwise it
                // throws InvalidCastException.
                TimeFrame = ((ITimeFrame)trade.TimeFrame).Name;
                Orders = OrderInfo.Create(trade.Orders).ToList();
                // Written to the field directly, so no property-changed notification is raised for
                // the trade id.
                _tradeId = trade.TradeId;
            }
            else
            {
                // Without a trade, instrument and timeFrame must be non-null, and the trade id
                // keeps its default of 0.
                Symbol = instrument.Symbol;
                TimeFrame = timeFrame.Name;
                Orders = OrderInfo.Create(orders).ToList();
            }
        }

        private bool IsOpenOrder(ITradingOrder order)
        {
        return !order.IsFilled;
        }
        /// <summary>
        /// The set-up subclass inherits this TradingPlusPlus mime type.
        /// </summary>
        public override ZendaRiaMimeType MimeType => ZendaRiaMimeValbeZa.TradingPlusPlus;
    }
}
