/*
 * Shows price alerts on one chart as ChartPriceAlert lines, keeping a map from each alert to its
 * line. SetAlerts and HandleAlertAction add, update or remove lines to follow the alert manager.
 * Each line's Action event calls ApplyLineAction, which passes moves, cancels and property
 * requests back to the manager. The isEnabled flag decides whether tracked lines sit on the main
 * panel. Lines stay in the map while they are hidden.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml.Alerts;
using DRASALIA;

namespace PriceAlerts
{
    internal sealed class PriceAlertTracker
    {
        private readonly CtlChart chart;
        /// <summary>
        /// The alert is the key. WrapAlert finds the reverse mapping by scanning the values.
        /// </summary>
        private readonly Dictionary<IPriceAlert, ChartPriceAlert> lines = new Dictionary<IPriceAlert, ChartPriceAlert>();
        /// <summary>
        /// While this is false, lines stay in the map but are kept off the main panel.
        /// </summary>
        private bool isEnabled = true;

        /// <summary>
        /// The alerts that the chart shows.
        /// </summary>
        public IEnumerable<IPriceAlert> Alerts
        {
            // Returns a copy of the keys, so callers can enumerate it while the tracker adds or
            // removes alerts.
            get { return new List<IPriceAlert>(lines.Keys); }
        }

        public PriceAlertTracker(CtlChart chart)
        {
            this.chart = chart;
        }

        public void SetAlerts(IEnumerable<IPriceAlert> alerts)
        {
            // Replaces the current set rather than merging into it. Alerts that RegisterAlert
            // rejects are left out.
            ClearAlerts();
            foreach (var alert in alerts)
                RegisterAlert(alert);
        }

        public IPriceAlert CreateAlert(double price)
        {
            var manager = chart.ChartCore?.AlertManager;
            // Returns null when there is no alert manager or no instrument, so no alert is
            // created.
            if (manager == null || chart.Instrument == null)
                return null;
            // The last close is the price the alert has seen, so it fires when a quote crosses its price from there.
            return manager.AddPriceAlert(new PriceAlertParams
            {
                Instrument = chart.Instrument,
                Price = price,
                TriggerOn = TriggerOnPriceType.Last,
                IsGlobal = false,
                ChartId = chart.Id,
                IsActive = true,
                Is2ShowMessageBox = true,
                DefLastPrice = chart.Bars != null && chart.Bars.Count > 0 ? chart.Bars[chart.Bars.Count - 1].Close : 0
            });
        }

        /// <summary>
        /// A linear scan that compares each line with ==. It returns null when the line is not
        /// tracked.
        /// </summary>
        public IPriceAlert WrapAlert(ChartPriceAlert line)
        {
            foreach (var pair in lines)
                if (pair.Value == line)
                    return pair.Key;
            return null;
        }

        public ChartPriceAlert UnwrapAlert(IPriceAlert alert)
        {
            ChartPriceAlert line;
            // The null check is needed because Dictionary.TryGetValue throws on a null key.
            return alert != null && lines.TryGetValue(alert, out line) ? line : null;
        }

        public void HandleAlertAction(IPriceAlert alert, AlertEventArgs.AlertAction action)
        {
            if (alert == null)
                return;
            // Remove drops the line. An unknown alert is registered, though RegisterAlert may
            // still reject it. A known alert has its line's price, state and text refreshed from
            // the alert. Every non-null alert then redraws the chart.
            if (action == AlertEventArgs.AlertAction.Remove)
                RemoveAlertActions(alert);
            else if (UnwrapAlert(alert) == null)
                RegisterAlert(alert);
            else
            {
                var line = UnwrapAlert(alert);
                line.Price = alert.Price;
                line.State = alert.State;
                line.Text = alert.Reason;
            }
            chart.MarketChart.Mark2Invalidate(true);
        }

        public void ClearAlerts()
        {
            // Iterates over a copy of the keys, because RemoveAlertActions removes entries from
            // the map, and changing a dictionary while enumerating it throws.
            foreach (var alert in new List<IPriceAlert>(lines.Keys))
                RemoveAlertActions(alert);
        }

        public void SetAlertsEnabled(bool enabled)
        {
            isEnabled = enabled;
            // Each line is removed first and added back only when enabled. Calling this twice with
            // true therefore never adds a line twice, and calling it with false leaves every line
            // off the panel.
            foreach (var line in lines.Values)
            {
                chart.MarketChart.MainPanel.Objects.Remove(line);
                if (enabled)
                    chart.MarketChart.MainPanel.Objects.Add(line);
            }
            chart.MarketChart.Mark2Invalidate(true);
        }

        private void RegisterAlert(IPriceAlert alert)
        {
            // A chart shows its own alerts and the global ones of its instrument.
            bool ownAlert = alert.IsGlobal ? Equals(alert.Instrument, chart.Instrument) : alert.ChartId == chart.Id;
            // Skips alerts that belong to another chart or another instrument, alerts that are
            // already tracked, and any chart that has no panels.
            if (!ownAlert || lines.ContainsKey(alert) || chart.MarketChart.Panels.Count == 0)
                return;
            var line = new ChartPriceAlert(alert.Price) { State = alert.State, Text = alert.Reason };
            // This handler routes the line's user actions to ApplyLineAction. RemoveAlertActions
            // unsubscribes it.
            line.Action += ApplyLineAction;
            lines.Add(alert, line);
            // When disabled, the line is still tracked, and a later SetAlertsEnabled(true) puts it
            // on the panel.
            if (isEnabled)
                chart.MarketChart.MainPanel.Objects.Add(line);
        }

        private void RemoveAlertActions(IPriceAlert alert)
        {
            var line = UnwrapAlert(alert);
            if (line == null)
                return;
            line.Action -= ApplyLineAction;
            lines.Remove(alert);
            // Removes the line from every panel, not only the main one.
            foreach (ChartPanel panel in chart.MarketChart.Panels)
                panel.Objects.Remove(line);
        }

        private void EditLine(ChartPriceAlert line)
        {
            // If the core, the manager or the GUI handler is missing, nothing is shown.
            chart.ChartCore?.AlertManager?.GuiHandler?.ShowEditPriceAlert(chart, WrapAlert(line));
        }

        private void ApplyLineAction(ChartPriceAlert line, ChartPanel panel, ChartPriceAlert.ActionType actionType)
        {
            var alert = WrapAlert(line);
            var manager = chart.ChartCore?.AlertManager;
            // The alert is null when the line is no longer in the map.
            if (alert == null || manager == null)
                return;
            switch (actionType)
            {
                case ChartPriceAlert.ActionType.Move:
                    // The moved alert waits again at its new price.
                    manager.EditPriceAlert(alert, new PriceAlertParams
                    {
                        Instrument = alert.Instrument as Instrument,
                        Price = line.Price,
                        TriggerOn = alert.TriggerOn,
                        QuotesProcessMode = alert.QuotesProcessMode,
                        Reason = alert.Reason,
                        IsGlobal = alert.IsGlobal,
                        ChartId = alert.ChartId,
                        Parameter = alert.Parameter,
                        Sound = alert.Sound,
                        IsSoundEnabled = alert.IsSoundEnabled,
                        Is2SendEmail = alert.Is2SendEMail,
                        EmailAddress = alert.EMailAddress,
                        Is2ShowMessageBox = alert.Is2ShowPopup,
                        IsMobileNotification = alert.IsMobileNotification,
                        IsActive = true,
                        DefLastPrice = alert.LastPrice
                    });
                    break;
                case ChartPriceAlert.ActionType.Cancel:
                    // This call does not touch the map. The line stays tracked until
                    // HandleAlertAction is called with Remove for this alert.
                    manager.RemovePriceAlert(alert);
                    break;
                case ChartPriceAlert.ActionType.Properties:
                    EditLine(line);
                    break;
            }
        }
    }
}
