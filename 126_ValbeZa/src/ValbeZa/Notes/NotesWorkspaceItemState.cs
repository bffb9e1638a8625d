using System;

using ValbeZa.Plugins;

namespace ValbeZa.Notes
{
    /// <summary>
    /// Panel state saved with the workspace and handed back when it is restored.
    /// </summary>
    public class NotesWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId
        {
            get { return NotesManager.PluginGuid; }
        }

        public bool IsDefaultCaption { get; set; }

        /// <summary>
        /// Holds the NoteStyle enum as an int.
        /// </summary>
        public int NotesStyle { get; set; }

        public int InstrumentId { get; set; }
    }
}
