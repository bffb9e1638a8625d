using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
    /// <summary>
    /// The DOM plug-in: creates the DOM ladder (a trading pad) for an instrument.
    /// </summary>
    public sealed class DOMManager : PluginBaseImpl, IDOMManager
    {
        internal static readonly Guid PluginId = new Guid("8E41C2B7-6A05-4D93-B1F8-3C7E92A5D146");

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "DOM"; }
        }

        public override string Description
        {
            get { return "DOM ladder with order entry"; }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            DOMSettings.Core = core;
            BaseWorkspaceItemState.RegisterType(typeof(DomWorkspaceItemState));
            BaseWorkspaceItemState.RegisterType(typeof(TimesSalesWorkspaceItemState));
            BaseWorkspaceItemState.RegisterType(typeof(TimesSalesTemplate));
        }

        /// <summary>
        /// The DOM or time and sales window of a saved state opens again in a document of the main window,
        /// under the caption the File menu gives it.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var timeSalesState = state as TimesSalesWorkspaceItemState;
            if (timeSalesState != null)
            {
                var timeSales = (TimeSalesControl)CreateTimeSalesControl();
                timeSales.ApplyTemplate(timeSalesState.Template);
                timeSales.Instrument = timeSalesState.InstrumentState?.Create(Core);
                Core.GuiManager?.HostManager?.AddControl(timeSales, "Time and Sales", timeSales.Instrument?.Symbol);
                return timeSales;
            }
            var domState = state as DomWorkspaceItemState;
            if (domState == null)
                return null;
            var pad = (DomTradingPad)CreateTradingPad(Guid.NewGuid(), null, domState);
            pad.SetParameters(null, domState.InstrumentState?.Create(Core), null);
            Core.GuiManager?.HostManager?.AddControl(pad, "Super DOM (testing purposes only)", pad.Instrument?.Symbol);
            return pad;
        }

        /// <summary>
        /// The ladder, with its trade context menus (the plug-in host) on it.
        /// </summary>
        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            var pad = new DomTradingPad(Core);
            var host = new DomContextMenuPlugin.DomPluginHost(this);
            host.Init();
            host.SetContext(pad);
            return pad;
        }

        /// <summary>
        /// The licence check stays with the core's features; the DOM adds none of its own.
        /// </summary>
        public bool CheckLicense()
        {
            return true;
        }

        public ITimeSalesControl CreateTimeSalesControl()
        {
            return new TimeSalesControl(Core);
        }
    }
}
