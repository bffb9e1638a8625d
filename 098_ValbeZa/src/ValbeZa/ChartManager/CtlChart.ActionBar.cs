#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ActionBarControls;
using ValbeZa.ChartManager.ActionBar;
using ValbeZa.Plugins;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's action bar (ActionBarControl) above the chart: the instrument lists (a click lists the list's
    /// instruments and the one picked goes on the chart), buy and sell (a market order of the chart's instrument
    /// through the trading manager), the orders templates (a click applies one on the chart) and the quick
    /// indicators (a click puts the indicator on the chart, or takes it off). A strategy on the chart can put its entry
    /// signals in place of the plain buy and sell (SetBuySellActions): a click on one goes to the strategy.
    /// </summary>
    public sealed partial class CtlChart
    {
        private ActionBarControl _actionBar;

        internal ActionBarControl ActionBarControl { get { return _actionBar; } }

        private void InitActionBar()
        {
            _actionBar = new ActionBarControl { Dock = DockStyle.Top, Height = 24 };
            _actionBar.AddInstListItemHandler(OnActionBarInstListClicked);
            _actionBar.AddBuySellHandler(OnActionBarBuySellClicked);
            _actionBar.AddOrderTemplateHandler(OnActionBarOrderTemplateClicked);
            _actionBar.AddIndicatorsAddedHandler((s, e) => OnActionBarIndicatorClicked(e.Item, true));
            _actionBar.AddIndicatorsRemovedHandler((s, e) => OnActionBarIndicatorClicked(e.Item, false));
            Controls.Add(_actionBar);
            IndicatorAdded += (s, e) => UpdateActionBar();
            IndicatorRemoved += (s, e) => UpdateActionBar();
            var ordersTemplates = _core?.ChartManager?.OrdersTemplatesGuiHandler as OrdersTemplatesGuiHandler;
            if (ordersTemplates != null)
            {
                EventHandler onTemplates = (s, e) => UpdateActionBar();
                ordersTemplates.TemplatesChanged += onTemplates;
                Disposed += (s, e) => ordersTemplates.TemplatesChanged -= onTemplates;
            }
            HistoryRequestChanged += (s, e) => UpdateActionBar();
            ConnectDataFeed();
        }

        public bool IsActionBarEnabled
        {
            get { return _actionBar.Visible; }
            set { _actionBar.Visible = value; }
        }

        public bool IsCustomActionBar()
        {
            return false;
        }

        public void UpdateActionBar(bool reset)
        {
            UpdateActionBar();
        }

        private List<ChartBuySellEntrySignalDesc> _buySellActions;

        /// <summary>
        /// Shows a buy and sell pair on the action bar for each of the entry signals, in place of the plain one (none:
        /// the plain one again).
        /// </summary>
        public void SetBuySellActions(IEnumerable<ChartBuySellEntrySignalDesc> actions)
        {
            _buySellActions = actions?.ToList();
            UpdateActionBar();
        }

        /// <summary>
        /// Lists the list's instruments under its button; the instrument picked goes on the chart.
        /// </summary>
        private void OnActionBarInstListClicked(object sender, ActionInstListItemEventArgs e)
        {
            var menu = new ContextMenuStrip();
            foreach (var instrument in e.Item.InstrumentList ?? Enumerable.Empty<Instrument>())
            {
                var picked = instrument;
                menu.Items.Add(instrument.Symbol, null, (s, a) => ShowInstrument(picked)).Name = instrument.Symbol;
            }
            menu.Show(_actionBar, _actionBar.PointToClient(MousePosition));
        }

        /// <summary>
        /// Shows the instrument on the chart in the chart's time frame and range.
        /// </summary>
        internal void ShowInstrument(Instrument instrument)
        {
            if (_historyRequest == null || instrument == null)
                return;
            // A chart that got no bars (its request emptied) asks for the 300 bars a new chart asks for.
            HistoryRequest = _historyRequest.BarsCount > 0 ? new DatafeedHistoryRequest(_historyRequest) { Instrument = instrument }
                : new DatafeedHistoryRequest(instrument, _historyRequest.TimeFrame, 300);
        }

        /// <summary>
        /// A market order of one of the chart's instrument, bought or sold as the button says, through the trading
        /// manager when it can trade the instrument.
        /// </summary>
        private void OnActionBarBuySellClicked(object sender, ActionBuySellItemEventArgs e)
        {
            var strategy = _runningStrategies.FirstOrDefault();
            if (e.Item?.Desc != null && strategy != null && _core?.StrategyManager != null)
            {
                _core.StrategyManager.ProcessChartBuySellAction(strategy, this, e.Item.Desc, e.Action);
                return;
            }
            var trading = _core?.TradingManager;
            if (trading == null || Instrument == null || !trading.CanTrade(Instrument))
                return;
            trading.SubmitOrder(new Order4Place
            {
                Instrument = Instrument,
                OrderDirection = e.Action == ChartBuySellAction.Buy ? OrderDirection.Buy : OrderDirection.Sell,
                Quantity = 1,
                Type = OrderType.Market,
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Day
            }, true);
        }

        /// <summary>
        /// Applies the orders template on the chart: its orders and alerts at their distances from the last price.
        /// </summary>
        private void OnActionBarOrderTemplateClicked(object sender, ActionOrderTemplateEventArgs e)
        {
            _core?.ChartManager?.OrdersTemplatesGuiHandler?.ProcessApply(this, e.Item.OrderTemplateName);
        }

        /// <summary>
        /// The working orders of the chart's instrument on its account.
        /// </summary>
        private IEnumerable<ITradingOrder> WorkingOrders()
        {
            var trading = _core?.TradingManager;
            var account = trading == null || Instrument == null ? null : trading.GetAccount(Instrument);
            return account == null ? Enumerable.Empty<ITradingOrder>() : trading.GetOpenedOrders(account, Instrument).ToList();
        }

        /// <summary>
        /// Puts the quick indicator on the chart (restored from its state, or made by its name) or takes it off.
        /// </summary>
        private void OnActionBarIndicatorClicked(ActionIndicatorsItem item, bool add)
        {
            if (!add)
                foreach (var id in _indicatorsById.Where(i => i.Value.GetType().Name == item.Name).Select(i => i.Key).ToList())
                    RemoveIndicator(id);
            else
            {
                var api = _core?.ApiManager;
                var indicator = item.State != null && api?.TASerializator != null
                    ? api.TASerializator.Restore(item.State) as IIndicator
                    : api?.CreateIndicator(item.Name);
                if (indicator != null)
                    SetIndicators(_indicators.Concat(new[] { indicator }).ToList());
            }
            UpdateActionBar();
        }
    }
}
