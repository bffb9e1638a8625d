/*
 * Contract for listing, reading and choosing the video recording device and for controlling its
 * local preview, with a configuration change event. VideoDeviceManagerImpl below implements it by
 * calling into native functions, and each Async and Sync pair returns the same result type.
 */
using System;
using System.Threading.Tasks;
using raldaNo.RenderControlLibrary;

namespace raldaNo.InterfaceLib
{
    public interface IVideoDeviceManager
    {
        event EventHandler VideoDeviceConfigurationChanged;

        Task<QueryDevicesResult> getVideoRecordingDevicesAsync();

        QueryDevicesResult getVideoRecordingDevicesSync();

        Task<QueryDeviceResult> getVideoRecordingDeviceAsync();

        QueryDeviceResult getVideoRecordingDeviceSync();

        Task<ResultEnum> setVideoRecordingDeviceAsync(Device videoDevice);

        ResultEnum setVideoRecordingDeviceSync(Device videoDevice);

        ResultEnum addVideoPreviewControl(DirectXRenderSlaveControl control);

        ResultEnum removeVideoPreviewControl(DirectXRenderSlaveControl control);

        Task<ResultEnum> enableVideoPreviewAsync(bool bEnable);

        ResultEnum enableVideoPreviewSync(bool bEnable);
    }
}
