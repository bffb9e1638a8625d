/*
 * Paints an expander header with a vertical gradient over a rectangle one pixel narrower than r.
 * Both gradient ends come from the palette's ControlBackColor, and color2 is rebuilt from its own
 * channels, so the result is a flat fill of that color.
 */
using Nevron.UI.WinForm.Controls;
using Nevron.GraphicsCore;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValbeZa.Controls.Renderers
{
    public class AlroniaExpanderRenderer : NExpanderRenderer
    {
        protected override void DrawDefaultHeaderBackground(Graphics g, NRectangle r)
        {
            Rectangle rectangle = new Rectangle((int)r.X, (int)r.Y, (int)r.Width - 1, (int)r.Height);
            Color color = NUIManager.Palette.ControlBackColor;
            Color color2 = NUIManager.Palette.ControlBackColor;
            color2 = Color.FromArgb(color2.A, (int)color2.R, (int)color2.G, (int)color2.B);
            using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, color, color2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, rectangle);
            }
        }
    }
}
