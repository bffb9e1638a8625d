using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The program's main window as the account disclaimer reaches it: the core's main window, and the picture box
    /// that stands in its absolute middle centre (made hidden on first use; the disclaimer hides it once the user
    /// agrees). Without a main window the picture box stands alone.
    /// </summary>
    public sealed class ApplicationWindow
    {
        private const string PictureBoxName = "AbsoluteMiddleCenterPictureBox";
        private static PictureBox _standalonePictureBox;

        private readonly Form _window;

        private ApplicationWindow(Form window)
        {
            _window = window;
        }

        public static ApplicationWindow Instance
        {
            get { return new ApplicationWindow(global::ValbeZa.Plugins.Core.Instance?.GuiManager?.MainWindow); }
        }

        public PictureBox AbsoluteMiddleCenterPictureBox
        {
            get
            {
                if (_window == null)
                    return _standalonePictureBox ?? (_standalonePictureBox = new PictureBox { Name = PictureBoxName, Visible = false });

                var pictureBox = _window.Controls[PictureBoxName] as PictureBox;
                if (pictureBox == null)
                {
                    pictureBox = new PictureBox { Name = PictureBoxName, Visible = false, Anchor = AnchorStyles.None, SizeMode = PictureBoxSizeMode.AutoSize };
                    pictureBox.SizeChanged += (s, e) => pictureBox.Location = new System.Drawing.Point((_window.ClientSize.Width - pictureBox.Width) / 2, (_window.ClientSize.Height - pictureBox.Height) / 2);
                    _window.Controls.Add(pictureBox);
                    pictureBox.BringToFront();
                }
                return pictureBox;
            }
        }
    }
}
