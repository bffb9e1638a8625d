using System.Drawing;
using System.Windows.Forms;
using DRASALIA;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's quick trader (135's ChartQuickTrader): on the price panel when the chart's template shows it, its
    /// clicks placing orders of the chart's instrument (CtlChart.PictureAndOrders.cs SubmitOrder), its levels the chart's order book.
    /// IChart.QuickTrader hands out CtlChart.DisposeAndQuickTraderAdapter.cs's QuickTraderAdapter over it.
    /// </summary>
    public sealed partial class CtlChart
    {
        private ChartQuickTrader _quickTrader;
        private bool _showQuickTrader;
        private QuickTraderSettings _quickTraderSettings;

        /// <summary>
        /// Whether the quick trader stands on the chart's price panel.
        /// </summary>
        internal bool ShowQuickTrader
        {
            get { return _showQuickTrader; }
            set
            {
                _showQuickTrader = value;
                PutQuickTraderOnPanel();
            }
        }

        public IChartQuickTrader QuickTrader
        {
            get { return new QuickTraderAdapter(this); }
        }

        /// <summary>
        /// Puts the quick trader on the price panel (made with its first showing) or takes it off; SetBars puts it on
        /// the panels it makes again.
        /// </summary>
        private void PutQuickTraderOnPanel()
        {
            if (_showQuickTrader && _quickTrader == null)
            {
                _quickTrader = new ChartQuickTrader { DistanceToPriceScale = 12, DistanceBetweenBuySell = 2, Level2GetterCallback = GetVolumeProfile };
                _quickTrader.NewMarketOrder += (s, e) => SubmitOrder(e, OrderType.Market);
                _quickTrader.NewLimitOrder += (s, e) => SubmitOrder(e, OrderType.Limit);
                _quickTrader.NewStopOrder += (s, e) => SubmitOrder(e, OrderType.Stop);
                _quickTrader.NewStopLimitOrder += (s, e) => SubmitOrder(e, OrderType.StopLimit);
                ApplyQuickTraderSettings(_quickTraderSettings);
                _onLevel2 = update => ApplyLevel2Update(update, update.Size == 0 ? Operation.Remove : Operation.Update);
                Disposed += (s, e) => SubscribeLevel2(null);
            }
            if (_quickTrader != null && !Equals(_level2Instrument, Instrument))
                SubscribeLevel2(Instrument);
            if (_quickTrader == null || _chart.Panels.Count == 0)
                return;
            var objects = _chart.MainPanel.Objects;
            if (_showQuickTrader && !objects.Contains(_quickTrader))
                objects.Add(_quickTrader);
            else if (!_showQuickTrader && objects.Contains(_quickTrader))
                objects.Remove(_quickTrader);
            _chart.Mark2Invalidate(true);
        }

        private IInstrument _level2Instrument;
        private Level2SubscribeDelegate _onLevel2;

        /// <summary>
        /// The quick trader's levels and its bid and ask come from the order book of the chart's instrument: leaves
        /// the book of the one before (its levels too) and follows the instrument's.
        /// </summary>
        private void SubscribeLevel2(IInstrument instrument)
        {
            var realtime = _core?.RealtimeManager;
            if (realtime == null)
                return;
            if (_level2Instrument != null)
                realtime.UnsubscribeLevel2(_level2Instrument, _onLevel2);
            lock (_level2Bids)
                _level2Bids.Clear();
            lock (_level2Asks)
                _level2Asks.Clear();
            _level2Instrument = instrument;
            if (instrument != null)
                realtime.SubscribeLevel2(instrument, _onLevel2);
        }

        /// <summary>
        /// Opens the quick trader's menu instead of the chart's when the menu is asked for over the quick trader.
        /// </summary>
        internal bool OpenQuickTraderMenu(SingletonServicesControl services)
        {
            var point = _chart.PointToClient(MousePosition);
            if (!_showQuickTrader || _quickTrader == null || !_quickTrader.Bound.Contains(point))
                return false;
            services.CmnQuickTrader.Tag = this;
            services.CmnQuickTrader.Show(_chart, point);
            return true;
        }
    }
}
