using System.Windows.Forms;
using ValbeZa.BackupRestorer.Properties;

namespace ValbeZa.BackupRestorer
{
    /// <summary>
    /// Shown while the backup is unpacked; the restorer closes it on its own thread when done.
    /// </summary>
    internal partial class WaitWindow : Form
    {
        public WaitWindow()
        {
            InitializeComponent();

            lblWait.Text = Resources.WaitWindow_Text;
        }
    }
}
