/*
 * A combo-box renderer that draws each item exactly as NComboBoxRenderer does and returns item
 * bounds unchanged.
 */
using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ComboRendering
{
    internal class ComboItemRenderer : NComboBoxRenderer
    {
        public override void DrawItem(Graphics graphics, NListBoxItem item)
        {
            base.DrawItem(graphics, item);
        }

        public Rectangle GetItemBounds(Rectangle bounds)
        {
            return bounds;
        }
    }
}
