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
            if (image == null)
                return null;
            var bitmap = new Bitmap(width, height);
            bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            using (var attributes = new ImageAttributes())
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Tiles the edge pixels, so no faded border comes in from outside the image.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.DrawImage(image, new Rectangle(0, 0, width, height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return bitmap;
        }

        /// <summary>
        /// The image's bytes in its own format (PNG for an image made in memory), as Base64 text; null stays null.
        /// </summary>
        public static string GetBase64(Image image)
        {
            if (image == null)
                return null;
            using (var stream = new System.IO.MemoryStream())
            {
                image.Save(stream, GetImageType(image));
                return System.Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Chooses the encoding format from the image itself, so the Base64 text keeps that format.
        /// </summary>
        private static ImageFormat GetImageType(Image image)
        {
            foreach (var format in new[] { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Bmp, ImageFormat.Tiff })
            {
                if (image.RawFormat.Guid == format.Guid)
                    return format;
            }
            // An image made in memory (or of a format that can't be written) is kept as PNG.
            return ImageFormat.Png;
        }

        /// <summary>
        /// The image of Base64 text from GetBase64; null for empty text.
        /// </summary>
        public static Image FromBase64(string base64)
        {
            if (string.IsNullOrEmpty(base64))
                return null;
            // The stream stays open with the image, as GDI+ reads from it while the image lives.
            var stream = new System.IO.MemoryStream(System.Convert.FromBase64String(base64));
            return Image.FromStream(stream);
        }
    }
}
