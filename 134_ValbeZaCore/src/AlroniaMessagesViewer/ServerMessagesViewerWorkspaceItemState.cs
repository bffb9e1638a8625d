/*
 * Serializable workspace state for the message list. It holds the grid's saved layout, null in a
 * fresh state, and whether the default caption is used. That flag starts true and is written as an
 * XML attribute.
 */
#region Using directives

using System;
using System.Xml.Serialization;
using Helper = ValbeZa.Helper;

#endregion

namespace ValbeZa.Core.AlroniaMessagesViewer
{
    [Serializable]
    public class ServerMessagesViewerWorkspaceItemState : ValbeZa.Plugins.WorkspaceItemState
    {
        private Helper.DGVState _dgvState;
        private bool _isDefaultCaption = true;

        public override Guid PluginId => Manager.PluginId;

        public Helper.DGVState DgvState
        {
            get { return _dgvState; }
            set { _dgvState = value; }
        }

        [XmlAttribute]
        public bool IsDefaultCaption
        {
            get { return _isDefaultCaption; }
            set { _isDefaultCaption = value; }
        }
    }
}
