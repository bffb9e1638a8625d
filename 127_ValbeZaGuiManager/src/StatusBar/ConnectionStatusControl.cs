using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// The status icon drawn before a connection's name: a dot in the status colour.
    /// </summary>
    internal static class ConnectionStatusControl
    {
        internal static List<Bitmap> getImages(Color color)
        {
            var image = new Bitmap(12, 12);
            using (var g = Graphics.FromImage(image))
            using (var brush = new SolidBrush(color))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(brush, 1, 1, 10, 10);
            }
            return new List<Bitmap> { image };
        }
    }
}
