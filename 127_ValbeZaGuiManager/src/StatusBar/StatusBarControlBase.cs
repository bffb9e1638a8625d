/*
 * Supplies the shared status colors for the status bar's user controls; subclasses may override
 * the three middle levels, while unknown stays gray and error stays red.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    internal class StatusBarControlBase : UserControl
    {
        protected Color ColorUnknown => Color.Gray;
        protected virtual Color ColorLowOrGood => Color.Green;
        protected virtual Color ColorMedium => Color.GreenYellow;
        protected virtual Color ColorMediumHigh => Color.Yellow;
        protected Color ColorHighOrError => Color.Red;

        internal StatusBarControlBase()
        {
        }
    }
}
