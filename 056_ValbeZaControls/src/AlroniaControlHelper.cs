using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Lookups over a control's child tree.
    /// </summary>
    public static class AlroniaControlHelper
    {
        /// <summary>
        /// The first control of type <typeparamref name="T"/> below <paramref name="parent"/>,
        /// searched depth first, or null.
        /// </summary>
        public static T FindControl<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                    return found;

                var nested = FindControl<T>(child);
                if (nested != null)
                    return nested;
            }

            return null;
        }

        /// <summary>
        /// Paints a cell outside the grid's own painting (the footer row): its background in the
        /// cell style's back colour and its value as text in the fore colour.
        /// </summary>
        public static void PaintForcedWork(this DataGridViewCell cell, Graphics graphics, Rectangle cellBounds, Rectangle rowBounds, int rowIndex)
        {
            var style = cell.Style;
            var clip = Rectangle.Intersect(cellBounds, rowBounds);
            if (clip.Width <= 0 || clip.Height <= 0)
                return;

            var backColor = style.BackColor.IsEmpty ? (cell.DataGridView?.DefaultCellStyle.BackColor ?? SystemColors.Window) : style.BackColor;
            var foreColor = style.ForeColor.IsEmpty ? (cell.DataGridView?.DefaultCellStyle.ForeColor ?? SystemColors.WindowText) : style.ForeColor;
            using (var brush = new SolidBrush(backColor))
                graphics.FillRectangle(brush, clip);

            var text = Convert.ToString(cell.Value);
            if (!string.IsNullOrEmpty(text))
                TextRenderer.DrawText(graphics, text, style.Font ?? cell.DataGridView?.Font ?? Control.DefaultFont, clip, foreColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
