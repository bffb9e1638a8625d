using System;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// Relays the trading manager's cancelled orders and the realtime manager's disconnecting datafeeds; it
    /// listens to them from the first subscription on.
    /// </summary>
    internal sealed class PlatformEventHandler : IPlatformEventHandler
    {
        private readonly ICore _core;
        private EventHandler<OrderEventArgs> _orderCanceled;
        private EventHandler<DatafeedDisconnectedEventArgs> _dataInvalidated;

        public PlatformEventHandler(ICore core)
        {
            _core = core;
        }

        public event EventHandler IsDataConnectionHandlingFinished;

        public event EventHandler<OrderEventArgs> DatafeedOrderCanceled
        {
            add
            {
                if (_orderCanceled == null && _core.TradingManager != null)
                    _core.TradingManager.OrderStateChanged += OnOrderStateChanged;
                _orderCanceled += value;
            }
            remove { _orderCanceled -= value; }
        }

        public event EventHandler<DatafeedDisconnectedEventArgs> DatafeedDataInvalidated
        {
            add
            {
                if (_dataInvalidated == null && _core.RealtimeManager != null)
                    _core.RealtimeManager.DatafeedDisconnecting += OnDatafeedDisconnecting;
                _dataInvalidated += value;
            }
            remove { _dataInvalidated -= value; }
        }

        private void OnOrderStateChanged(object sender, OrderEventArgs e)
        {
            if (e.Order?.State == OrderState.Cancelled)
                _orderCanceled?.Invoke(sender, e);
        }

        private void OnDatafeedDisconnecting(object sender, DatafeedDisconnectedEventArgs e)
        {
            _dataInvalidated?.Invoke(sender, e);
        }
    }
}
