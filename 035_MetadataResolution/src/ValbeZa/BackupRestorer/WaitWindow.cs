using System.Windows.Forms;
using ValbeZa.BackupRestorer.Properties;

namespace ValbeZa.BackupRestorer
{
    /// <summary>
    /// Shown while the backup is unpacked; it closes when the restorer calls Application.Exit.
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
