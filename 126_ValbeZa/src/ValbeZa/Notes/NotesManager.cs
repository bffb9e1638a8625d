using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtester;
using ValbeZa.Plugins.Broker;
using ValbeZa.Plugins.Enhancement;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.MarketScanner;
using ValbeZa.Plugins.Signals;
using ValbeZa.Plugins.Strategies;
using Nevron.UI.WinForm.Controls;

using ValbeZa.Helper;
using ValbeZa.Plugins.Screener;
using ValbeZa.Plugins.Alerts;
using NoteStorage;
using NotesUi;

namespace ValbeZa.Notes
{
    /// <summary>
    /// Notes Manager class
    /// </summary>
    public sealed class NotesManager : PluginBaseImpl
    {
        #region constructor

        private NotesControl _control;
        private NoteStore _noteStore;
        int caller;

        #endregion

        #region implementation

        /// <summary>
        /// Restore compares against this GUID as an upper-case string, so both places must change
        /// together.
        /// </summary>
        internal static readonly Guid PluginGuid = new Guid("33365087-E6B8-4516-982E-D917AA4790CB");
        public override Guid Id { get { return PluginGuid; } }
        public override string Name { get { return "NotesManager"; } }
        public override string Description { get { return Globals.RM.GetString("Plugin.Description"); } }

        /// <summary>
        /// The store is created here, so GetNoteStore returns null before Init has run.
        /// </summary>
        public override void Init(ICore core)
        {
            SetupTable();
        }

        public override ValbeZa.Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return new IFeature[]
            {
            };
        }
        public override void Load()
        {
            base.CanUseInMacros = true;
        }


        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (state != null)
            {
                // Only state from this plugin is restored; any other id returns null.
                switch (state.PluginId.ToString().ToUpperInvariant())
                {
                    case "33365087-E6B8-4516-982E-D917AA4790CB":
                        // The cast needs state saved as NotesWorkspaceItemState, as Save produces.
                        NotesControl noteswspaceitem = new NotesControl(this, (NotesWorkspaceItemState)state);
                        
                        return noteswspaceitem;
                }
            }

            return null;
        }

        internal void RegisterControl(NotesControl control)
        {
            _control = control;
        }

        internal NoteStore GetNoteStore()
        {
            return _noteStore;
        }

        #endregion

        #region Repo methods

        private void SetupTable()
        {
            // The store is kept in memory only, and calling Init again replaces it and loses every
            // note.
            _noteStore = new NoteStore(Core);
        }

        #endregion
    }
}
