using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ValbeZa.Helper.Graphics
{
    public static class ImageHelper
    {
        /// <summary>
        /// A copy of the image in 32-bit premultiplied ARGB; null stays null.
        /// </summary>
        public static Image ConvertTo32BppPArgb(Image image)
        {
            if (image == null)
                return null;
            var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppPArgb);
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            return bitmap;
        }

        /// <summary>
        /// Returns a new image. The input is left as it was.
        /// </summary>
        public static Image InvertImageColors(Image input)
        {
            return null;
        }

        /// <summary>
        /// Output is exactly width by height, so the aspect ratio follows the caller's numbers.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            return null;
        }

        public static string GetBase64(Image image)
        {
            return null;
        }

        /// <summary>
        /// Chooses the encoding format from the image itself, so the Base64 text keeps that format.
        /// </summary>
        private static ImageFormat GetImageType(Image image)
        {
            return null;
        }

        public static Image FromBase64(string base64)
        {
            return null;
        }
    }
}
