/*
 * Serializable workspace state for one viewer: its mode, caption flag, grid layout and date
 * filter. LogViewer.Save writes it and LogViewerManager.Restore reads it back.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.LogViewer
{
    public sealed class LogWorkspaceItemState : WorkspaceItemState
    {
        #region Variables
        private bool _logMode;
        private Helper.DGVState _dgvState;
        #endregion

        /// <summary>
        /// Connects this state to LogViewerManager when the workspace is restored.
        /// </summary>
        public override Guid PluginId => LogViewerManager.PluginId;

        /// <summary>
        /// Written as an XML attribute, like IsDefaultCaption, while DGV and FilterState become
        /// child elements.
        /// </summary>
        [XmlAttribute]
        public bool IsLogMode
        {
            get { return _logMode; }
            set { _logMode = value; }
        }

        public Helper.DGVState DGV
        {
            get { return _dgvState; }
            set { _dgvState = value; }
        }

        private bool _isDefaultCaption;

        [XmlAttribute]
        public bool IsDefaultCaption
        {
            get { return _isDefaultCaption; }
            set { _isDefaultCaption = value; }
        }


        private DateRangeFilterState _filterState;

        public DateRangeFilterState FilterState
        {
            get { return _filterState; }
            set { _filterState = value; }
        }


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the state when reading
        /// it.
        /// </summary>
        public LogWorkspaceItemState()
        {
        }
    }
}
