using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Dispatchers;
using ValbeZa.Server.DataModels;
using CultureResources = ValbeZa.CoreComponents.LogViewer.CultureResources;

namespace ValbeZa.CoreComponents.MobileNotifications
{
    /// <summary>
    /// Builds notification texts from trade events, filled orders and datafeed connection changes and hands
    /// them to the manager; the other event handlers are empty.
    /// </summary>
    internal sealed class SystemNotificationsHandler : IInitable
    {
        private readonly MobileNotificationsManager _manager;
        private bool _enabled;
        private readonly QueuedTasksSingleThreadDispatcher _sender;

        public SystemNotificationsHandler(MobileNotificationsManager manager)
        {
            this._manager = manager;
        }

        public void Init()
        {
            var realtimeManager = _manager.Core?.RealtimeManager;
            if (realtimeManager != null)
                realtimeManager.ConnectionStatusChanged += Rt_datafeedConnectionStatusChanged;
            var tradingManager = _manager.Core?.TradingManager;
            if (tradingManager == null)
                return;
            tradingManager.NewTrade += Tm_TradeAdded;
            tradingManager.TradeChanged += Tm_TradeChanged;
            tradingManager.TradeRemoved += Tm_TradeRemoved;
            tradingManager.OrderStateChanged += Tm_OrderChanged;
        }

        /// <summary>
        /// When the user's notifier settings take connection changes, a datafeed's new status is sent with the
        /// datafeeds still connected (or that none is).
        /// </summary>
        private void Rt_datafeedConnectionStatusChanged(object sender, RealTimeManagerDatafeedConnectionStatusEventArgs e)
        {
            if (_manager.Core.PreferenceManager?.MobileNotifiers?.IsConnectionStatusChange != true)
                return;
            var connected = (_manager.Core.RealtimeManager?.ConnectedConnections ?? Enumerable.Empty<IDatafeed>()).Select(d => d.Name).ToList();
            _manager.SendNotification(new MobileNotificationBodyTemplate
            {
                Title = $"{e.Datafeed?.Name}: {e.Status}",
                Body = connected.Count > 0 ? string.Join(", ", connected) : Properties.Resources.Str_SystemNotificationsHandler_SendConnectionsStatus_NoActiveConnections
            });
        }

        private void Tm_TradeAdded(object sender, TradeEventArgs e)
        {
            Tm_TradeChanged(e.Trade, TradeChangeAction.New);
        }

        private void Tm_TradeRemoved(object sender, TradeEventArgs e)
        {
            Tm_TradeChanged(e.Trade, TradeChangeAction.Closed);
        }

        private void Tm_TradeChanged(object sender, TradeEventArgs e)
        {
            Tm_TradeChanged(e.Trade, TradeChangeAction.Changed);
        }

        /// <summary>
        /// Any action outside Add, Change and Remove falls back to the literal "Unknown", which is
        /// not localized.
        /// </summary>
        private static string GetTradeChangeActionStr(TradeChangeAction action)
        {
            switch (action)
            {
                case TradeChangeAction.New:
                    return CultureResources.GetSrStringAdd();

                case TradeChangeAction.Changed:
                    return CultureResources.GetSrStringChange();

                case TradeChangeAction.Closed:
                    return CultureResources.GetSrStringRemove();

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// The body names the trade's instrument, its side and the number of working orders of its account in
        /// that instrument. Nothing is sent while the user's notifier settings leave executions out.
        /// </summary>
        private void Tm_TradeChanged(ITradingTrade trade, TradeChangeAction action)
        {
            if (_manager.Core.PreferenceManager?.MobileNotifiers?.IsExecutions == false)
                return;
            // Example: a trade on symbol X with two active orders gives a body of "X, <position
            // action>, 2".
            MobileNotificationBodyTemplate bodyTemplate = new MobileNotificationBodyTemplate
            {
                Body = $"{trade.Instrument.Symbol}, {trade.Type}, {_manager.Core.TradingManager.GetRegisteredOrders(trade.Account, trade.Instrument).Count(o => o.State == OrderState.Working)}",
                Title = $"{GetTradeChangeActionStr(action)} "
            };
            _manager.SendNotification(bodyTemplate);
        }

        private void Tm_OrderChanged(object sender, OrderEventArgs e)
        {
            Tm_OrderChanged(e.Order);
        }

        /// <summary>
        /// A wholly filled order is an execution: it names the instrument, the side and the filled quantity at
        /// its average fill price, unless the user's notifier settings leave executions out.
        /// </summary>
        private void Tm_OrderChanged(ITradingOrder order)
        {
            if (order == null || !order.IsFilled || _manager.Core.PreferenceManager?.MobileNotifiers?.IsExecutions == false)
                return;
            _manager.SendNotification(new MobileNotificationBodyTemplate
            {
                Body = $"{order.Instrument?.Symbol}, {order.OrderDirection}, {order.FilledQuantity} @ {order.AvgFillPrice}",
                Title = Properties.Resources.Str_SystemNotificationsHandler_OrderFilled_Text
            });
        }

        private void Tracking_Error(IInstrument inst, string exc, object c)
        {
            
        }

        /// <summary>
        /// Always reports that the key expires soon.
        /// </summary>
        private bool LicenseAgent_KeyExpiresSoon()
        {
            
            return true;
        }

        private void TimerTrigger_Trigger(ITimerService sender, int id, object data)
        {
            
        }

        private void UpdateManager_NewUpdateAvailable()
        {
            
        }
    }
}
