/*
 * Declares the contract for listing and selecting audio recording and playback devices, each
 * offered as a Task-returning async call and a blocking sync call, plus an event raised when the
 * device configuration changes.
 */
using System;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public interface IAudioDeviceManager
    {
        event EventHandler AudioDeviceConfigurationChanged;

        Task<QueryDevicesResult> getAudioRecordingDevicesAsync();

        QueryDevicesResult getAudioRecordingDevicesSync();

        Task<QueryDevicesResult> getAudioPlaybackDevicesAsync();

        QueryDevicesResult getAudioPlaybackDevicesSync();

        Task<ResultEnum> setAudioRecordingDeviceAsync(Device audioDevice);

        ResultEnum setAudioRecordingDeviceSync(Device audioDevice);

        Task<ResultEnum> setAudioPlaybackDeviceAsync(Device audioDevice);

        ResultEnum setAudioPlaybackDeviceSync(Device audioDevice);
    }
}
