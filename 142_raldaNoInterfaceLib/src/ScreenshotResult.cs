/*
 * Pairs a screenshot bitmap with the result code of the capture call.
 */
using System.Drawing;

namespace raldaNo.InterfaceLib
{
    namespace ScreenCaptureManagerTypes
    {
        public struct ScreenshotResult
        {
            public ResultEnum eResult;
            public Bitmap bitmapScreenshot;
        }
    }
};
