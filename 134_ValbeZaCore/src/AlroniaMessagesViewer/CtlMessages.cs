/*
 * Lists server messages in a grid, one row per message Id, with a context menu to show, mark as
 * read or delete the selected message. A dictionary keeps the row for each Id. Status changes
 * rewrite that row in place, unknown Ids add a row at the top, and deletions remove the row.
 * Message-handler events are subscribed in the constructor and marshalled to the UI thread when
 * needed. OnClosed unsubscribes them and tells the Manager the list is gone. Grid layout and the
 * caption flag come from a workspace state and are saved back to one.
 */
#region Using directives

using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Core.AlroniaMessagesViewer
{
    internal class CtlMessages : AlroniaBaseUserControl, IWorkspaceItem, ICaptionProvider
    {
        private readonly Manager _manager;

        private Font _boldFont;
        /// <summary>
        /// Every row is added or removed through this map, and users cannot add rows, so grid and
        /// map stay in step.
        /// </summary>
        private readonly Dictionary<long, DataGridViewRow> _messageDict = new Dictionary<long, DataGridViewRow>();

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

        public CtlMessages(Manager manager, ServerMessagesViewerWorkspaceItemState wState)
        {
            _manager = manager;
            InitializeComponent();

            // The setter already runs UpdateCaption, which copes with ControlHost not existing
            // yet.
            IsDefaultCaption = wState.IsDefaultCaption;
            if (wState.DgvState != null)
                contentDataGridView.InitState(wState.DgvState);

            // Events can arrive before OnLoad. They add rows early, and OnLoad's pass then updates
            // those rows by Id instead of duplicating them.
            var messageHandler = _manager.Core.MessageHandler;
            messageHandler.MessageStatusChanged += m_server_MessageStatusChanged;
            messageHandler.MessageDeleted += m_server_MessageDeleted;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LocalizeLabels();
            HandleThemes();

            // Each row comes in on top, so the oldest goes first.
            foreach (var message in _manager.Core.MessageHandler.GetMessages().Reverse())
                UpdateMessage(message);
            _isLoaded = true;
        }

        public override void OnClosed()
        {
            var messageHandler = _manager.Core.MessageHandler;
            messageHandler.MessageStatusChanged -= m_server_MessageStatusChanged;
            messageHandler.MessageDeleted -= m_server_MessageDeleted;
            // Clearing the Manager's reference sends later notifications to a dialog or the tray,
            // not to this closed list.
            _manager.CtlMessagesClosed();
            base.OnClosed();
        }

        private void LocalizeLabels()
        {
            colStatus.HeaderText = "Status";
            colDate.HeaderText = "Date";
            colSubject.HeaderText = "Subject";
            colSender.HeaderText = "Sender";
            cmdShow.Text = "Show";
            cmdMarkRead.Text = "Mark as read";
            cmdDelete.Text = "Delete";
        }

        private void CtlMessages_WorkspaceItemCaptionChanged(object sender, EventArgs e)
        {
            UpdateCaption();
        }

        private void UpdateCaption()
        {
            // With a custom caption, neither Text nor the host's title is touched.
            if (IsDefaultCaption)
                Text = DefaultCaption;
            if (ControlHost != null && IsDefaultCaption)
                ControlHost.Text = DefaultCaption;
        }

        /// <summary>
        /// Selects the message's row.
        /// </summary>
        internal void SelectMessage(IServerMessage message)
        {
            DataGridViewRow row;
            // Ids without a row are ignored.
            if (!_messageDict.TryGetValue(message.Id, out row))
                return;

            contentDataGridView.ClearSelection();
            row.Selected = true;
        }

        private void m_server_MessageStatusChanged(object sender, EventArgs<IServerMessage> e)
        {
            // BeginInvoke queues the update on the UI thread without waiting for it.
            if (InvokeRequired)
                BeginInvoke(new Action(() => UpdateMessage(e.Value)));
            else
                UpdateMessage(e.Value);
        }

        /// <summary>
        /// A message the list doesn't hold yet comes in on top.
        /// </summary>
        private void UpdateMessage(IServerMessage message)
        {
            DataGridViewRow row;
            if (!_messageDict.TryGetValue(message.Id, out row))
            {
                // Inserts one empty row at index 0. The stored row reference stays valid as later
                // inserts shift its index. Example: Ids 5 then 7 give rows 7, 5, and a further
                // event for Id 5 only rewrites that row.
                contentDataGridView.Rows.Insert(0, 1);
                row = contentDataGridView.Rows[0];
                _messageDict[message.Id] = row;
            }

            UpdateRow(row, GetSmallFont(), GetBoldDefaultFont(), message);
        }

        private void m_server_MessageDeleted(object sender, EventArgs<IServerMessage> e)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => RemoveMessage(e.Value)));
            else
                RemoveMessage(e.Value);
        }

        private void RemoveMessage(IServerMessage message)
        {
            DataGridViewRow row;
            // A deletion for a message never listed does nothing.
            if (!_messageDict.TryGetValue(message.Id, out row))
                return;

            _messageDict.Remove(message.Id);
            contentDataGridView.Rows.Remove(row);
        }

        private void HandleThemes()
        {
            contentDataGridView.BackgroundColor = BackColor;
            contentDataGridView.DefaultCellStyle.BackColor = BackColor;
            contentDataGridView.DefaultCellStyle.ForeColor = ForeColor;
        }

        private Font GetBoldDefaultFont()
        {
            // Built once from the font in use at the first call, then cached; Dispose releases it.
            return _boldFont ?? (_boldFont = new Font(GetSmallFont(), FontStyle.Bold));
        }

        private Font GetSmallFont()
        {
            // Falls back to the control's own font when the grid sets no cell font.
            return contentDataGridView.DefaultCellStyle.Font ?? Font;
        }

        /// <summary>
        /// A message not read yet stands in bold.
        /// </summary>
        private void UpdateRow(DataGridViewRow row, Font font, Font boldFont, IServerMessage msg)
        {
            // SelectedMessage reads the message back from Tag for the menu commands.
            row.Tag = msg;
            row.Cells[colStatus.Index].Value = TranslateMessageStatus(msg.Status);
            // Local time in the culture's short date plus short time pattern.
            row.Cells[colDate.Index].Value = msg.Timestamp.ToLocalTime().ToString("g");
            row.Cells[colSubject.Index].Value = msg.Name;
            row.Cells[colSender.Index].Value = "ValbeZa";
            // New and Open both count as unread and get bold. Closed, Expired and any other status
            // use the regular font.
            row.DefaultCellStyle.Font = msg.Status == MessageStatus.New || msg.Status == MessageStatus.Open ? boldFont : font;
        }

        private static string TranslateMessageStatus(MessageStatus messageStatus)
        {
            // Any status not listed falls back to its enum name.
            switch (messageStatus)
            {
                case MessageStatus.New:
                    return "New";
                case MessageStatus.Open:
                    return "Unread";
                case MessageStatus.Closed:
                    return "Read";
                case MessageStatus.Expired:
                    return "Expired";
                default:
                    return messageStatus.ToString();
            }
        }

        public IEnumerable<IWorkspaceItem> SubItems => new IWorkspaceItem[0];

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // The Manager calls this when the workspace is saved.
            return new ServerMessagesViewerWorkspaceItemState { DgvState = contentDataGridView.GetState(), IsDefaultCaption = IsDefaultCaption };
        }

        private bool _isDefaultCaption = true;

        public bool IsDefaultCaption
        {
            get { return _isDefaultCaption; }
            set
            {
                _isDefaultCaption = value;
                UpdateCaption();
            }
        }

        public string DefaultCaption => "Server Messages";

        /// <summary>
        /// MultiSelect is off, so the first selected row is the only one. A row whose Tag is not a
        /// message gives null.
        /// </summary>
        private IServerMessage SelectedMessage => contentDataGridView.SelectedRows.Count > 0 ? contentDataGridView.SelectedRows[0].Tag as IServerMessage : null;

        /// <summary>
        /// A click beside the rows leaves no message selected.
        /// </summary>
        private void ContentDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (contentDataGridView.HitTest(e.X, e.Y).RowIndex < 0)
                contentDataGridView.ClearSelection();
        }

        private void ContentDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click selects the row under the mouse first, so the context menu acts on
            // that row rather than the earlier selection.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0)
                return;

            contentDataGridView.ClearSelection();
            contentDataGridView.Rows[e.RowIndex].Selected = true;
        }

        private void MenuStripMessage_Opening(object sender, CancelEventArgs e)
        {
            var message = SelectedMessage;
            if (message == null)
            {
                // No selection, no menu.
                e.Cancel = true;
                return;
            }

            // Mark as read is enabled only while the message is New or Open.
            cmdMarkRead.Enabled = message.Status == MessageStatus.New || message.Status == MessageStatus.Open;
        }

        private void MessagesViewer_CommandClicked(object sender, CommandEventArgs e)
        {
            // Each command acts on the current selection and does nothing when none is selected.
            if (e.Command == cmdShow)
                ShowMessage();
            else if (e.Command == cmdMarkRead && SelectedMessage != null)
                _manager.Core.MessageHandler.MarkMessageAsReaded(SelectedMessage);
            else if (e.Command == cmdDelete)
                DeleteMessage();
        }

        private void ShowMessage()
        {
            var message = SelectedMessage;
            if (message != null)
                _manager.ShowMessageDialog(message);
        }

        private void DeleteMessage()
        {
            var message = SelectedMessage;
            if (message != null)
                _manager.Core.MessageHandler.DeleteMessage(message);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _boldFont?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only grid with single full-row selection and four columns, where Subject
        /// fills the leftover width. The context menu holds three commands. Double-clicking a data
        /// row shows its message; header clicks (row index -1) are ignored.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            contentDataGridView = new AlroniaDataGridView();
            colStatus = new DataGridViewTextBoxColumn { Name = "colStatus", Width = 70 };
            colDate = new DataGridViewTextBoxColumn { Name = "colDate", Width = 120 };
            colSubject = new DataGridViewTextBoxColumn { Name = "colSubject", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            colSender = new DataGridViewTextBoxColumn { Name = "colSender", Width = 90 };
            menuStripMessage = new NContextMenu(components);
            cmdShow = new NCommand();
            cmdMarkRead = new NCommand();
            cmdDelete = new NCommand();

            contentDataGridView.Columns.AddRange(colStatus, colDate, colSubject, colSender);
            contentDataGridView.Dock = DockStyle.Fill;
            contentDataGridView.AllowUserToAddRows = false;
            contentDataGridView.ReadOnly = true;
            contentDataGridView.RowHeadersVisible = false;
            contentDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            contentDataGridView.MultiSelect = false;
            contentDataGridView.ContextMenuStrip = menuStripMessage;
            contentDataGridView.MouseDown += ContentDataGridView_MouseDown;
            contentDataGridView.CellMouseDown += ContentDataGridView_CellMouseDown;
            contentDataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) ShowMessage(); };

            menuStripMessage.Commands.AddRange(new[] { cmdShow, cmdMarkRead, cmdDelete });
            menuStripMessage.Opening += MenuStripMessage_Opening;
            menuStripMessage.Command += MessagesViewer_CommandClicked;

            Controls.Add(contentDataGridView);
            Name = "CtlMessages";
            Size = new Size(500, 300);
        }
    }
}
