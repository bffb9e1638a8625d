/*
 * Pairs a result code with the captured screenshot bitmap.
 */
using System.Drawing;

namespace raldaNo.InterfaceLib.ScreenCaptureManagerTypes
{
    public struct ScreenshotResult
    {
        public ResultEnum eResult;
        public System.Drawing.Bitmap bitmapScreenshot;

    }

}
