using System.Drawing;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// Image helpers of the chart's menu and toolbar icons.
    /// </summary>
    internal static class ImageUtils
    {
        /// <summary>
        /// A copy of the icon with every visible pixel in the given colour, its transparency kept (the icons of
        /// the dark theme); null stays null.
        /// </summary>
        public static Image LinkedAndColored(Image image, Color color)
        {
            if (image == null)
                return null;
            var source = new Bitmap(image);
            var result = new Bitmap(source.Width, source.Height);
            for (int x = 0; x < source.Width; x++)
                for (int y = 0; y < source.Height; y++)
                    result.SetPixel(x, y, Color.FromArgb(source.GetPixel(x, y).A, color));
            source.Dispose();
            return result;
        }
    }
}
