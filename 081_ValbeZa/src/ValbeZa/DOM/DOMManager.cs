using System;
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

        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            return new DomTradingPad(Core);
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
