using System.Windows.Forms;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The action bar whose show/hide settings ChartActionBarControl reads and sets: shown, kept open, and whether its
    /// settings are stored per user.
    /// </summary>
    internal class CtlActionBar : Control
    {
        public bool AlwaysOpened { get; set; }

        public bool StorePersonalSettings { get; set; }
    }
}
