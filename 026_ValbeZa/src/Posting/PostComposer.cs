using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.SocialNetworks.Properties;

namespace Posting
{
    /// <summary>
    /// The window in which the user edits a post before it is sent: the network's own text editor holding the
    /// post's message, the post's picture under it, Share and Cancel. Share closes it with OK.
    /// </summary>
    internal class PostComposer : Form
    {
        private readonly IPostContentEditor _editor;

        /// <summary>
        /// Raised with the editor's text each time the user edits it.
        /// </summary>
        public event EventHandler<string> StatusChanged;

        public PostComposer(IPostContentEditor editor, string message, Image image)
        {
            _editor = editor;
            Text = Resources.Str_EditPost_Title;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(480, 420);
            ShowInTaskbar = false;
            _editor.Init();
            _editor.SetContent(message ?? string.Empty);
            _editor.ContentChanged += (s, e) => StatusChanged?.Invoke(this, _editor.GetContent());

            var editorControl = (Control)_editor;
            editorControl.Dock = DockStyle.Fill;
            var picture = new PictureBox { Dock = DockStyle.Bottom, Height = 200, Image = image, SizeMode = PictureBoxSizeMode.Zoom };
            var share = new Button { Text = "Share", Name = "btnShare", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(share);
            Controls.Add(editorControl);
            Controls.Add(picture);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        /// <summary>
        /// The post's text as the user left it.
        /// </summary>
        public string Message => _editor.GetContent();
    }
}
