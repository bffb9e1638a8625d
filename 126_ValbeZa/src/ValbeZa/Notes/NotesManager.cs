/*
 * Plugin that owns the notes database and store, and saves and restores the notes window with the
 * workspace. Init calls SetupTable, which creates the database file with its Notes table when the
 * file is missing and then builds the NoteStore, so GetNoteStore returns null until Init has run.
 * Each NotesControl registers itself through RegisterControl. SavePluginWorkspaceState saves that
 * control's state only while it is on a form, and RestorePluginState builds a control from saved
 * state and adds it to the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlServerCe;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using Nevron.UI.WinForm.Controls;

using ValbeZa.Helper;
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

        internal static readonly Guid PluginGuid = new Guid("33365087-E6B8-4516-982E-D917AA4790CB");
        public override Guid Id { get { return PluginGuid; } }
        public override string Name { get { return "NotesManager"; } }
        public override string Description { get { return Globals.RM.GetString("Plugin.Description"); } }

        public override void Init(ICore core)
        {
            base.Init(core);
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
            BaseWorkspaceItemState.RegisterType(typeof(NotesWorkspaceItemState));
        }


        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (state != null)
            {
                // Guid.ToString gives lower-case text, so it is upper-cased to match the literal,
                // which is the text of PluginGuid in upper case.
                switch (state.PluginId.ToString().ToUpperInvariant())
                {
                    case "33365087-E6B8-4516-982E-D917AA4790CB":
                        // A state whose PluginId matches but that is not a NotesWorkspaceItemState
                        // makes this cast throw InvalidCastException.
                        NotesControl noteswspaceitem = new NotesControl(this, (NotesWorkspaceItemState)state);
                        
                        return noteswspaceitem;
                }
            }

            return null;
        }

        /// <summary>
        /// The notes window, while it is open, is kept with the workspace and opened again at the next start.
        /// </summary>
        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            // With no control registered, or one not placed on any form, nothing is saved.
            return _control?.FindForm() == null ? null : _control.Save(guiStates);
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            // Other state types, and states Restore does not accept, give null and add nothing. A
            // missing GUI or host manager also skips the add.
            if (Restore(state as WorkspaceItemState, states) is NotesControl control)
                Core.GuiManager?.HostManager?.AddControl(control, "Notes", "Notes");
        }

        internal void RegisterControl(NotesControl control)
        {
            // Only the last control created is kept, and it is the one saved with the workspace.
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
            // The notes database in the user directory; its table is created with the database.
            var path = Path.Combine(Core.GetUserDirectory(), "Notes.sdf");
            var connectionString = "Data Source=" + path;
            // The table is created only with a new file; an existing file is used as it is.
            if (!File.Exists(path))
            {
                new SqlCeEngine(connectionString).CreateDatabase();
                using (var connection = new SqlCeConnection(connectionString))
                using (var command = new SqlCeCommand { Connection = connection, CommandText = "CREATE TABLE Notes (Id INT, InstrumentId INT, Timestamp DATETIME, Text NTEXT)" })
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            _noteStore = new NoteStore(Core, connectionString);
        }

        #endregion
    }
}
