using System;

using System.Xml.Serialization;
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

        /// <summary>
        /// The instrument shown; only its Id is saved, and it is found again by that Id.
        /// </summary>
        [XmlIgnore]
        public IInstrument Instrument { get; set; }
    }
}
