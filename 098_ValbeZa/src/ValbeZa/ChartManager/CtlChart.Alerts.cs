#region Using directives
using System;
using System.Linq;
using DRASALIA;
using ChartToolTips;
using PriceAlerts;
using TimeAlerts;
using ValbeZa.Plugins;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's price alerts: the alert manager's alerts of this chart stand as lines on the price panel (the
    /// PriceAlertTracker), its time alerts as time lines (the TimeAlertManager), and the chart menu's "Add price alert" sets one at the price under the menu. The chart's
    /// tool tip (ChartToolTipHelper) shows the values of the bar under the mouse.
    /// </summary>
    public sealed partial class CtlChart
    {
        private PriceAlertTracker _priceAlertTracker;
        private TimeAlertManager _timeAlertManager;
        private ChartToolTipHelper _toolTips;
        private double _menuPrice = double.NaN;

        internal ICore ChartCore { get { return _core; } }

        internal MarketChart MarketChart { get { return _chart; } }

        internal PriceAlertTracker PriceAlerts { get { return _priceAlertTracker; } }

        /// <summary>
        /// Follows the alert manager's price alerts; the lines are put on the panels again whenever the bars come.
        /// </summary>
        private void InitAlerts()
        {
            // The tool tip shows the values of the bar under the mouse.
            _toolTips = new ChartToolTipHelper(this);
            _chart.MouseMove += (s, e) => _toolTips.HandleMouseMove(e.X, e.Y);
            _chart.MouseLeave += (s, e) => _toolTips.HandleMouseMove(-1, -1);
            _chart.VisibleChanged += (s, e) => _toolTips.HandleMouseMove(-1, -1);
            _priceAlertTracker = new PriceAlertTracker(this);
            _timeAlertManager = new TimeAlertManager(this);
            HandleCreated += (s, e) => FollowAlerts();
            OnHistoryLoaded += (s, e) =>
            {
                FollowAlerts();
                if (_alertManager != null)
                {
                    _priceAlertTracker.SetAlerts(_alertManager.PriceAlerts.ToList());
                    _timeAlertManager.LoadAlerts(_alertManager.TimeAlerts);
                }
            };
        }

        private IAlertManager _alertManager;

        /// <summary>
        /// Follows the alert manager's alerts from the time the core has it (a chart of the workspace opens before
        /// the plug-ins are all loaded).
        /// </summary>
        private void FollowAlerts()
        {
            if (_alertManager != null || _core?.AlertManager == null)
                return;
            var manager = _alertManager = _core.AlertManager;
            EventHandler<AlertEventArgs> onAlert = (s, e) => OnUiThread(() =>
            {
                if (e.Alert is ITimeAlert timeAlert)
                    _timeAlertManager.HandleAlertAction(timeAlert, e.Action);
                else
                    _priceAlertTracker.HandleAlertAction(e.Alert as IPriceAlert, e.Action);
            });
            manager.Alert += onAlert;
            Disposed += (s, e) => manager.Alert -= onAlert;
            _priceAlertTracker.SetAlerts(manager.PriceAlerts.ToList());
            _timeAlertManager.LoadAlerts(manager.TimeAlerts);
        }

        private void OnUiThread(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// Keeps the price at the place where the chart menu opens, for the menu's "Add price alert".
        /// </summary>
        private void KeepMenuPrice()
        {
            var point = _chart.PointToClient(MousePosition);
            var panel = _chart.Panels.Count == 0 ? null : _chart.MainPanel;
            _menuPrice = panel != null && point.Y >= panel.AbsoluteTop && point.Y < panel.AbsoluteTop + panel.AbsoluteHeight
                ? Geometry.GetPriceByY(panel, point.Y)
                : double.NaN;
            if (double.IsNaN(_menuPrice) && _bars != null && _bars.Count > 0)
                _menuPrice = _bars[_bars.Count - 1].Close;
        }

        /// <summary>
        /// Sets a price alert of this chart at the given price (rounded to the chart's digits).
        /// </summary>
        internal IPriceAlert AddPriceAlert(double price)
        {
            FollowAlerts();
            return double.IsNaN(price) ? null : _priceAlertTracker.CreateAlert(Math.Round(price, Digits));
        }
    }
}
