/*
 * Declares listing and selecting video recording devices, attaching or detaching DirectX preview
 * controls, and switching the preview on or off, in async and sync forms, plus a
 * configuration-changed event.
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

        Task<ResultEnum> setVideoRecordingDeviceAsync(Device videoDevice);

        ResultEnum setVideoRecordingDeviceSync(Device videoDevice);

        /// <summary>
        /// Adding a control is synchronous and returns its ResultEnum directly.
        /// </summary>
        ResultEnum addVideoPreviewControl(DirectXRenderSlaveControl control);

        ResultEnum removeVideoPreviewControl(DirectXRenderSlaveControl control);

        Task<ResultEnum> enableVideoPreviewAsync(bool bEnable);

        ResultEnum enableVideoPreviewSync(bool bEnable);
    }
}
