using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Controls;
using ValbeZa.ZendaRia.Controls.Board;

namespace ValbeZa.ZendaRia.ChoopChat
{
    using ZendaRiaBoardWorkspaceState = ValbeZa.ZendaRia.Controls.Board.ZendaRiaBoardWorkspaceState;

    /// <summary>
    /// The meeting board: a window showing the board's meeting page (the service's meeting/&lt;room&gt;, an address
    /// of ours: none stands in the code) through the program's browser component, with the page's script binder
    /// registered on it. Without a browser component the window stays empty.
    /// </summary>
    public sealed class ChoopChat : ZendaRiaBaseControl, IWorkspaceItem, IZendaRiaBoard
    {
        private readonly ZendaRiaBoardWorkspaceState _state;
        private IBrowserComponent _browser;

        internal ChoopChat(BoardHost.ClientManager clientManager, ZendaRiaBoardWorkspaceState workspaceState)
            : base(clientManager.Manager)
        {
            _state = workspaceState;
            JsBinder = new ChoopChatJsBinder(base.ZendaRiaManager.Core);
            JsBinder.SetPrefferedVideoQuality(workspaceState.PrefferedVideoQuality);
            SuspendLayout();
            Name = "ChoopChat";
            Text = workspaceState.Name;
            Size = new System.Drawing.Size(800, 600);
            _browser = base.ZendaRiaManager.Core.BrowserManager?.CreateBrowser(MeetingUri);
            if (_browser is Control view)
            {
                view.Dock = DockStyle.Fill;
                _browser.RegisterJsBinder(JsBinder);
                Controls.Add(view);
            }
            ResumeLayout(false);
        }

        internal ChoopChatJsBinder JsBinder { get; }

        internal Uri MeetingUri => new Uri(base.ZendaRiaManager.ServiceUri, "meeting/" + Uri.EscapeDataString(_state.Name ?? string.Empty));

        /// <summary>
        /// No group model is loaded for a board.
        /// </summary>
        public IZendaRiaGroup YardGroup => null;

        public event EventHandler RequestZendaRiaSettingsEditor;

        public IEnumerable<IWorkspaceItem> SubItems => null;

        /// <summary>
        /// The board's state with the video quality the page last took.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            _state.PrefferedVideoQuality = JsBinder.GetPrefferedVideoQuality();
            return _state;
        }

        protected override void DisposeControl(bool disposing)
        {
            _browser?.Dispose();
            _browser = null;
        }
    }
}
