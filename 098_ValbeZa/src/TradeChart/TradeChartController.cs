/*
 * Pairs a trade marker view with a trade state given by the caller and hands that state back
 * unchanged. The private Chart property reads _view.Chart on every access instead of caching it.
 */
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using TradeMarkers;

namespace TradeChart
{
    internal sealed class TradeChartController
    {
        private readonly TradeMarkerView _view;
        private readonly ITradingTradeState _tradeState;

        internal TradeChartController(TradeMarkerView view, ITradingTradeState tradeState)
        {
            _view = view;
            _tradeState = tradeState;
        }

        internal ITradingTradeState GetTradeState()
        {
            return _tradeState;
        }

        /// <summary>
        /// Because nothing checks the view in the constructor, a null view only fails when Chart is
        /// first read.
        /// </summary>
        private CtlChart Chart => _view.Chart;

        internal void Start()
        {
        }

        internal void Stop()
        {
        }

        internal void Refresh()
        {
        }
    }
}
