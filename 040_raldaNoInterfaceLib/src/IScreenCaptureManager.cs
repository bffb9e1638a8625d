/*
 * Contract for screen capture: list monitors and windows, or get the full desktop as a device. It
 * can take a screenshot of a given device, choose which device is captured, and attach, detach or
 * switch a local preview. Monitor configuration changes arrive as an event, and most calls come in
 * Async and Sync pairs.
 */
using System;
using System.Threading.Tasks;
using raldaNo.InterfaceLib.ScreenCaptureManagerTypes;
using raldaNo.RenderControlLibrary;

namespace raldaNo.InterfaceLib
{
    public interface IScreenCaptureManager
    {
        event EventHandler MonitorConfigurationChanged;

        Task<QueryDevicesResult> getMonitorsAsync();

        QueryDevicesResult getMonitorsSync();

        Task<QueryDeviceResult> getFullDesktopAsync();

        QueryDeviceResult getFullDesktopSync();

        Task<QueryDevicesResult> getWindowsAsync();

        QueryDevicesResult getWindowsSync();

        Task<ScreenshotResult> getScreenshotAsync(Device device);

        ScreenshotResult getScreenshotSync(Device device);

        Task<ResultEnum> setScreenCaptureDeviceAsync(Device videoDevice);

        ResultEnum setScreenCaptureDeviceSync(Device videoDevice);

        ResultEnum addScreenCapturePreviewControl(DirectXRenderSlaveControl control);

        ResultEnum removeScreenCapturePreviewControl(DirectXRenderSlaveControl control);

        Task<ResultEnum> enableScreenCapturePreviewAsync(bool bEnable);

        ResultEnum enableScreenCapturePreviewSync(bool bEnable);
    }
}
