#region Using directives

using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Core.AlroniaMessagesViewer
{
    /// <summary>
    /// The message list grid: a workspace item whose layout and caption state are saved with the
    /// workspace.
    /// </summary>
    internal class CtlMessages : AlroniaBaseUserControl, IWorkspaceItem, ICaptionProvider
    {
        private readonly Manager _manager;

        private Font _boldFont;
        /// <summary>
        /// Maps a message key to its grid row, so status changes and deletions can find the row
        /// without scanning the grid.
        /// </summary>
        private readonly Dictionary<long, DataGridViewRow> _messageDict = new Dictionary<long, DataGridViewRow>();

        /// <summary>
        /// Set once the control has loaded, so work that needs the grid can tell whether it is
        /// ready.
        /// </summary>
        private bool _isLoaded;

        private IContainer components;
        private AlroniaDataGridView contentDataGridView;
        private NContextMenu menuStripMessage;
        private NCommand cmdShow;
        private NCommand cmdMarkRead;
        private NCommand cmdDelete;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colSubject;
        private DataGridViewTextBoxColumn colSender;

        /// <summary>
        /// The workspace state passed in carries the saved grid layout and caption flag to restore.
        /// </summary>
        public CtlMessages(Manager manager, ServerMessagesViewerWorkspaceItemState wState)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
        }

        public override void OnClosed()
        {
        }

        private void LocalizeLabels()
        {
        }

        private void CtlMessages_WorkspaceItemCaptionChanged(object sender, EventArgs e)
        {
        }

        private void UpdateCaption()
        {
        }

        /// <summary>
        /// Server event for a changed message status; the matching row is updated through
        /// UpdateMessage.
        /// </summary>
        private void m_server_MessageStatusChanged(object sender, EventArgs<IServerMessage> e)
        {
        }

        private void UpdateMessage(IServerMessage message)
        {
        }

        /// <summary>
        /// Server event for a deleted message; the matching row is removed through RemoveMessage.
        /// </summary>
        private void m_server_MessageDeleted(object sender, EventArgs<IServerMessage> e)
        {
        }

        private void RemoveMessage(IServerMessage message)
        {
        }

        private void HandleThemes()
        {
        }

        private Font GetBoldDefaultFont()
        {
            return null;
        }

        private Font GetSmallFont()
        {
            return null;
        }

        private void UpdateRow(DataGridViewRow row, Font font, Font boldFont, IServerMessage msg)
        {
        }

        private static string TranslateMessageStatus(MessageStatus messageStatus)
        {
            return null;
        }

        public IEnumerable<IWorkspaceItem> SubItems => null;

        /// <summary>
        /// Produces the state that is written into the saved workspace for this list.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }

        public bool IsDefaultCaption
        {
            get { return true; }
            set { }
        }

        public string DefaultCaption => null;

        private void ContentDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles mouse-down on a cell, before the context menu opens.
        /// </summary>
        private void ContentDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void MenuStripMessage_Opening(object sender, CancelEventArgs e)
        {
        }

        private void MessagesViewer_CommandClicked(object sender, CommandEventArgs e)
        {
        }

        private void ShowMessage()
        {
        }

        private void DeleteMessage()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
