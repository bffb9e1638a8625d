/*
 * Tab page that acts as an IControlHost, so a hosted control can live in a tab. IsValid always
 * returns true.
 */
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.UserControls;

namespace WindowTabs
{
    internal class ControlHostTab : TabPage, IControlHost
    {
        public int Id { get; }

        public bool IsWindow { get; }

        public bool IsValid
        {
            get { return true; }
        }

        public bool IsActive { get; }

        public System.Drawing.Icon Icon { get; set; }

        public bool CanActivate { get; }

        /// <summary>
        /// This explicit interface property stores its own value, so setting it through
        /// IControlHost does not change TabPage.Text.
        /// </summary>
        string IControlHost.Text { get; set; }

        public void Activate()
        {
        }

        public void Close()
        {
        }
    }
}
