/*
 * Holds the trading pad state of one chart. It keeps the parent chart given at construction and a
 * list of bindings that each pair a pad template with a pad. It also keeps fields for the active
 * and previous pads, the initial pad states with their activate state, and handlers for three
 * events. Each event has its own pair of add and remove methods.
 */
using System;
using System.Collections.Generic;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;

namespace ChartTradingPadController
{
    internal sealed class ChartTradingPadController2 : IDisposable
    {
        private readonly CtlChart parent;
        private List<BaseWorkspaceItemState> initialTradingPads;
        private ChartTradingPadsTemplateItem.TradingPadActivateState initialState;
        /// <summary>
        /// Starts as null, like the other reference fields that the constructor does not set.
        /// </summary>
        private IChartTradingPad activePad;
        /// <summary>
        /// Readonly and created in the constructor, so this list is never null and is never
        /// replaced. It is only added to or cleared.
        /// </summary>
        private readonly List<TradingPadBinding> bindings;
        private IChartTradingPad previousPad;
        /// <summary>
        /// These three handler fields match the three Add/Remove method pairs above, one field for
        /// each event.
        /// </summary>
        private EventHandler stateChanged;
        private EventHandler<EventArgs<int>> activePadIndexChanged;
        private EventHandler<EventArgs<string>> padNameChanged;

        internal void AddStateChangedHandler(EventHandler handler)
        {
        }

        internal void RemoveStateChangedHandler(EventHandler handler)
        {
        }

        internal void AddActivePadIndexChangedHandler(EventHandler<EventArgs<int>> handler)
        {
        }

        internal void RemoveActivePadIndexChangedHandler(EventHandler<EventArgs<int>> handler)
        {
        }

        internal void AddPadNameChangedHandler(EventHandler<EventArgs<string>> handler)
        {
        }

        internal void RemovePadNameChangedHandler(EventHandler<EventArgs<string>> handler)
        {
        }

        public ChartTradingPadController2(CtlChart parent)
        {
            this.parent = parent;
            // Creating the list here means no member needs a null check before it reads or changes
            // the bindings.
            this.bindings = new List<TradingPadBinding>();
        }

        public void SetInitialTradingPadsAndState(ChartTradingPadsTemplateItem item)
        {
        }

        public IChartTradingPad GetActivePad()
        {
            return null;
        }

        public void ApplyTemplate(IChartTradingPadTemplate template)
        {
        }

        private void OpenTemplate(IChartTradingPadTemplate template, TradingPanelCollapsedStatus? collapsedStatus)
        {
        }

        private void ShowPad(IChartTradingPad pad)
        {
        }

        private void HidePad(IChartTradingPad pad)
        {
        }

        public void ActivatePad(IChartTradingPad pad)
        {
        }

        private void OpenPad(IChartTradingPad pad, bool activate)
        {
        }

        public void ReloadPads()
        {
        }

        public IChartTradingPadTemplate GetSelectedTemplate()
        {
            return null;
        }

        public void Dispose()
        {
        }

        private void ClearPads()
        {
        }

        private void OnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
        }

        private void RestoreInitialPads()
        {
        }

        public IChartTradingPadTemplate GetDefaultTemplate()
        {
            return null;
        }

        public bool ContainsTemplate(IChartTradingPadTemplate template)
        {
            return true;
        }

        private void RegisterPad(IChartTradingPad pad)
        {
        }

        public ChartTradingPadsTemplateItem GetTemplateItem()
        {
            return null;
        }

        private void OnTradingPadChanged(object sender, TradingPadChangedEventArgs e)
        {
        }

        private void UpdateTabWindows()
        {
        }

        private void OnPadNameChanged(object sender, EventArgs<string> e)
        {
        }

        private void OnActivePadIndexChanged(object sender, EventArgs<int> e)
        {
        }

        private void RaiseStateChanged()
        {
        }

        private void UpdateSplitter()
        {
        }

        private bool IsTemplateOpen(IChartTradingPadTemplate template)
        {
            return true;
        }

        private bool IsActiveBinding(TradingPadBinding binding)
        {
            return true;
        }

        /// <summary>
        /// Pairs a template with a pad. Both fields are readonly, so a binding never changes after
        /// it is made. To rebind a pad, replace its binding with a new one.
        /// </summary>
        private class TradingPadBinding
        {
            public readonly IChartTradingPadTemplate Template;
            public readonly IChartTradingPad Pad;

            public TradingPadBinding(IChartTradingPadTemplate template, IChartTradingPad pad)
            {
                this.Template = template;
                this.Pad = pad;
            }
        }
    }
}
