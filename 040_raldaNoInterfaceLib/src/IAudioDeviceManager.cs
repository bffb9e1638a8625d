/*
 * Contract for choosing audio recording and playback devices, reading the current ones, and
 * setting playback volume and mute. Events report device configuration changes and recording
 * volume levels. Most operations come in pairs: an Async form that returns a Task, and a Sync form
 * that returns the same result type directly. Level reporting has its own on/off switch, and the
 * test sound call returns nothing.
 */
using System;
using System.Threading.Tasks;
using raldaNo.InterfaceLib.AudioDeviceManagerTypes;

namespace raldaNo.InterfaceLib
{
    public interface IAudioDeviceManager
    {
        event EventHandler AudioDeviceConfigurationChanged;

        event AudioRecordVolumeLevelEventHandler AudioRecordVolumeLevel;

        Task<QueryDevicesResult> getAudioRecordingDevicesAsync();

        QueryDevicesResult getAudioRecordingDevicesSync();

        Task<QueryDevicesResult> getAudioPlaybackDevicesAsync();

        QueryDevicesResult getAudioPlaybackDevicesSync();

        Task<ResultEnum> setAudioRecordingDeviceAsync(Device audioDevice);

        ResultEnum setAudioRecordingDeviceSync(Device audioDevice);

        Task<ResultEnum> setAudioPlaybackDeviceAsync(Device audioDevice);

        ResultEnum setAudioPlaybackDeviceSync(Device audioDevice);

        Task<QueryDeviceResult> getAudioRecordingDeviceAsync();

        QueryDeviceResult getAudioRecordingDeviceSync();

        Task<QueryDeviceResult> getAudioPlaybackDeviceAsync();

        QueryDeviceResult getAudioPlaybackDeviceSync();

        Task<ResultEnum> setAudioPlaybackVolumeAsync(UInt32 uiPrecentage);

        ResultEnum setAudioPlaybackVolumeSync(UInt32 uiPrecentage);

        Task<ResultEnum> muteAudioPlaybackAsync(bool bMute);

        ResultEnum muteAudioPlaybackSync(bool bMute);

        void enableAudioRecordVolumeLevelReporting(bool bEnable);

        void playAudioTestSound();

    }

}
