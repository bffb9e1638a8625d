using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager
{
    internal sealed class CustomTabControlRenderer : NTabControlRenderer
    {
        public override void DrawTab(NTab tab, Graphics g)
        {
        }

        /// <summary>
        /// The managed background is painted only in Prime mode. In other modes the base class
        /// leaves it unpainted.
        /// </summary>
        protected override void DrawTabBackground(Graphics g)
        {
            // Only do something when we are Prime UI, else have no (managed) background painted
            if (GuiManager.Mode != AppMode.Prime) return;

            PaintBackground(g);
        }

        private void PaintBackground(Graphics g)
        {
            // Important: Paint the entire background so that there are no parts that won't be painted
            using (var brush = new SolidBrush(Color.FromArgb(255, 255, 255, 255)))
            {
                // Fills the whole control bounds in opaque white so that no area keeps stale
                // pixels.
                g.FillRectangle(brush, TabControl.ClientRectangle);
            }
        }

        /// <summary>
        /// Always black, whatever theme Nevron applies.
        /// </summary>
        protected override Color GetTabTextColor()
        {
            // Important: To get rid of any theme Nevron paints and always have the correct text color, override the base method
            return Color.Black;
        }
    }
}
