/*
 * Audio stream contract that adds its language list plus volume and mute control, each in Async
 * and Sync forms.
 */
using System;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public interface IAudioStream : IStream
    {
        Language[] Languages { get; }

        Task<ResultEnum> setVolumeAsync(UInt32 uiPrecentage);

        ResultEnum setVolumeSync(UInt32 uiPrecentage);

        Task<ResultEnum> muteAsync(bool bMute);

        ResultEnum muteSync(bool bMute);
    }
}
