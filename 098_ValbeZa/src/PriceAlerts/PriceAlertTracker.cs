using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml.Alerts;
using DRASALIA;

namespace PriceAlerts
{
    /// <summary>
    /// Connects one chart's price alert lines with the plugin-level IPriceAlert objects.
    /// </summary>
    internal sealed class PriceAlertTracker
    {
        private readonly CtlChart chart;

        /// <summary>
        /// Each tracker is bound to a single chart for its whole lifetime; the reference is never
        /// reassigned.
        /// </summary>
        public PriceAlertTracker(CtlChart chart)
        {
            this.chart = chart;
        }

        public void SetAlerts(IEnumerable<IPriceAlert> alerts)
        {
        }

        public IPriceAlert CreateAlert(double price)
        {
            return null;
        }

        /// <summary>
        /// WrapAlert and UnwrapAlert convert between a chart line and its alert, the two directions
        /// of one mapping.
        /// </summary>
        public IPriceAlert WrapAlert(ChartPriceAlert line)
        {
            return null;
        }

        public ChartPriceAlert UnwrapAlert(IPriceAlert alert)
        {
            return null;
        }

        public void HandleAlertAction(IPriceAlert alert, AlertEventArgs.AlertAction action)
        {
        }

        public void ClearAlerts()
        {
        }

        /// <summary>
        /// Turns alert handling on or off for this chart without removing the registered alerts.
        /// </summary>
        public void SetAlertsEnabled(bool enabled)
        {
        }

        private void RegisterAlert(IPriceAlert alert)
        {
        }

        private void RemoveAlertActions(IPriceAlert alert)
        {
        }

        private void EditLine(ChartPriceAlert line)
        {
        }

        private void ApplyLineAction(ChartPriceAlert line, ChartPanel panel, ChartPriceAlert.ActionType actionType)
        {
        }
    }
}
