/*
 * Contract for a live session that is started and stopped. Its lifecycle is followed through
 * Started, Reconnecting, Reconnected and Stopped events. Other events report clients joining,
 * leaving or speaking, and new audio, video and screen streams. Sharing of local video, audio
 * (optionally with a language list) and the screen is switched through paired Async and Sync calls
 * that report a ResultEnum.
 */
using System;
using System.Threading.Tasks;
using raldaNo.InterfaceLib.RealtimeSessionTypes;

namespace raldaNo.InterfaceLib
{
    public interface IRealtimeSession
    {
        event EventHandler Started;

        event EventHandler Reconnecting;

        event EventHandler Reconnected;

        event RealtimeSessionStoppedEventHandler Stopped;

        event ClientsJoinedEventHandler ClientsJoined;

        event ClientsLeftEventHandler ClientsLeft;

        event ActiveSpeakerChangedEventHandler ActiveSpeakerChanged;

        event NewVideoStreamEventHandler NewVideoStream;

        event NewAudioStreamEventHandler NewAudioStream;

        event NewScreenCaptureStreamEventHandler NewScreenCaptureStream;

        void start();

        void stop();

        string SessionId { get; }

        Task<ResultEnum> shareVideoAsync(bool bShare);

        ResultEnum shareVideoSync(bool bShare);

        Task<ResultEnum> startAudioSharingAsync();

        ResultEnum startAudioSharingSync();

        Task<ResultEnum> startAudioSharingWithLanguagesAsync(Language[] languages);

        ResultEnum startAudioSharingWithLanguagesSync(Language[] languages);

        Task<ResultEnum> stopAudioSharingAsync();

        ResultEnum stopAudioSharingSync();

        Task<ResultEnum> shareScreenAsync(bool bShare);

        ResultEnum shareScreenSync(bool bShare);
    }
}
