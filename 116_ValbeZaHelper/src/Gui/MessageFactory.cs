using System.Windows.Forms;

using ValbeZa.Plugins;

namespace ValbeZa.Helper.Gui
{
    /// <summary>
    /// Builds a message step by step (text, caption) and shows it: through the main window's message box service
    /// when the program has one, else as a plain message box.
    /// </summary>
    public sealed class MessageFactory
    {
        private string _text;
        private string _caption;

        public static MessageFactory Create()
        {
            return new MessageFactory();
        }

        public MessageFactory Message(string format, params object[] args)
        {
            _text = args == null || args.Length == 0 ? format : string.Format(format, args);
            return this;
        }

        public MessageFactory Caption(string caption)
        {
            _caption = caption;
            return this;
        }

        /// <summary>
        /// Shows the message as information with an OK button.
        /// </summary>
        public DialogResult ProcessInformationDialog()
        {
            var msgBox = Core.Instance?.GuiManager?.HostManager?.MsgBox;
            if (msgBox != null)
                return msgBox.ShowMessage(_text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return MessageBox.Show(_text, _caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
