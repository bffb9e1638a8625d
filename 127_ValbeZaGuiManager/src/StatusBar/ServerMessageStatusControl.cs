using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Control that shows the current server message inside the ServerMessageStatusPanel.
    /// </summary>
    internal sealed class ServerMessageStatusControl : StatusBarControlBase
    {
        private readonly Label _lblMessage;

        public ServerMessageStatusControl()
        {
            _lblMessage = new Label
            {
                Dock = DockStyle.Fill,
                AutoEllipsis = true,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };
            Controls.Add(_lblMessage);
        }

        /// <summary>
        /// Height of the panel when the message started.
        /// </summary>
        public int OriginalHeight { get; set; }

        public void SetMessage(string message)
        {
            _lblMessage.Text = message;
        }
    }
}
