using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// The chart drawn once into a bitmap, with the views it was drawn for; the control paints
    /// the bitmap until the size, a view or the cross-hair changes.
    /// </summary>
    public sealed class CachedBitmap : IDisposable
    {
        static readonly Dictionary<string, Size> textSizes = new Dictionary<string, Size>();

        readonly Bitmap bitmap;
        readonly Size size;
        readonly ProjectionX projectionX;
        readonly ProjectionY projectionY;

        public readonly bool CrossHairH;
        public readonly bool CrossHairV;

        public CachedBitmap(Bitmap bitmap, Size size, ProjectionX projectionX, ProjectionY projectionY, bool crossHairH, bool crossHairV)
        {
            this.bitmap = bitmap;
            this.size = size;
            this.projectionX = projectionX;
            this.projectionY = projectionY;
            CrossHairH = crossHairH;
            CrossHairV = crossHairV;
        }

        public bool ShouldRedraw(Size newSize, ProjectionX x, ProjectionY y, ProjectionX cachedX, ProjectionY cachedY)
        {
            return newSize != size || cachedX == null || !x.SameView(cachedX) || (y != null && !y.SameView(cachedY));
        }

        public void Draw(PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
        }

        /// <summary>
        /// Text sizes measured for the labels, kept until the next full redraw.
        /// </summary>
        public static Size MeasureText(string text, Font font)
        {
            string key = font.Name + font.Size + "|" + text;
            Size s;
            if (!textSizes.TryGetValue(key, out s))
                textSizes[key] = s = TextRenderer.MeasureText(text, font);
            return s;
        }

        public static void ResetCache()
        {
            textSizes.Clear();
        }

        public void Dispose()
        {
            bitmap.Dispose();
        }
    }
}
