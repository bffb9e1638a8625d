using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
    /// <summary>
    /// The watch manager plug-in: creates the watch list components, keeps the open ones, and saves
    /// them with the workspace and opens them again when it is restored.
    /// </summary>
    public sealed class WatchManager : PluginBaseImpl, IWatchManager
    {
        internal static readonly Guid PluginId = new Guid("5C2E7A94-3B1D-4F60-9E8A-27D4B6C1F053");
        internal const string WatchTitle = "Watch";

        private readonly List<IWatchComponent> _analysers = new List<IWatchComponent>();

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "WatchManager"; }
        }

        public override string Description
        {
            get { return "Watch lists"; }
        }

        public IList<IWatchComponent> Analysers
        {
            get { return _analysers; }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            BaseWorkspaceItemState.RegisterType(typeof(WatchManagerWorkspaceState));
            BaseWorkspaceItemState.RegisterType(typeof(WatchWorkspaceItemState));
        }

        /// <summary>
        /// A watch saved as part of another window (a list chart group's watch).
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var watchState = state as WatchWorkspaceItemState;
            if (watchState == null)
                return null;
            var watch = (WatchControl)CreateWatchComponent(watchState.WatchType, null);
            watch.Restore(watchState);
            return watch;
        }

        /// <summary>
        /// The watch holds the list's instruments; the template and history requests are not used by
        /// the watch list.
        /// </summary>
        public IWatchComponent CreateWatchComponent(WatchComponentType type, IInstrumentsList instrumentsList, string template = null, List<DatafeedHistoryRequest> requests = null)
        {
            var watch = new WatchControl(Core) { WatchType = type };
            if (instrumentsList != null && Core.InstrumentManager != null)
                foreach (var instrument in Core.InstrumentManager.GetInstruments(instrumentsList.Name) ?? new List<Instrument>())
                    watch.Subscribe(instrument);
            _analysers.Add(watch);
            watch.Disposed += (s, e) => _analysers.Remove(watch);
            return watch;
        }

        public IEnumerable<string> GetInstrumentsListsFromState(WorkspaceItemState state)
        {
            return Enumerable.Empty<string>();
        }

        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            // A list chart group's watch belongs to the group, not to the manager's own windows.
            var watches = _analysers.Where(w => w.ListChartGroup == null).ToList();
            if (watches.Count == 0)
                return null;
            return new WatchManagerWorkspaceState { Watches = watches.Select(w => (WatchWorkspaceItemState)w.Save(guiStates)).ToList() };
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            foreach (var watchState in (state as WatchManagerWorkspaceState)?.Watches ?? new List<WatchWorkspaceItemState>())
            {
                var watch = (WatchControl)CreateWatchComponent(watchState.WatchType, null);
                watch.Restore(watchState);
                Core.GuiManager?.HostManager?.AddControl(watch, WatchTitle, WatchTitle);
            }
        }
    }
}
