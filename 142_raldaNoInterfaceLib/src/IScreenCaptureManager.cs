/*
 * Declares screen capture source handling: list monitors and windows as devices, take a screenshot
 * of one, choose the capture device, and attach preview controls and switch the preview on or off.
 */
using System;
using System.Threading.Tasks;
using raldaNo.RenderControlLibrary;

namespace raldaNo.InterfaceLib
{
    public interface IScreenCaptureManager
    {
        event EventHandler MonitorConfigurationChanged;

        Task<QueryDevicesResult> getMonitorsAsync();

        QueryDevicesResult getMonitorsSync();

        Task<QueryDevicesResult> getWindowsAsync();

        QueryDevicesResult getWindowsSync();

        /// <summary>
        /// The screenshot comes back together with its ResultEnum in one ScreenshotResult rather
        /// than as a bare Bitmap.
        /// </summary>
        Task<ScreenCaptureManagerTypes.ScreenshotResult> getScreenshotAsync(Device device);

        ScreenCaptureManagerTypes.ScreenshotResult getScreenshotSync(Device device);

        Task<ResultEnum> setScreenCaptureDeviceAsync(Device videoDevice);

        ResultEnum setScreenCaptureDeviceSync(Device videoDevice);

        ResultEnum addScreenCapturePreviewControl(DirectXRenderSlaveControl control);

        ResultEnum removeScreenCapturePreviewControl(DirectXRenderSlaveControl control);

        Task<ResultEnum> enableScreenCapturePreviewAsync(bool bEnable);

        ResultEnum enableScreenCapturePreviewSync(bool bEnable);
    }
}
