/*
 * Declares a realtime session identified by SessionId: start and stop it, switch sharing of video,
 * audio and screen on or off in async and sync form, and subscribe to events for start, stop,
 * clients joining or leaving, active speaker changes and new incoming streams.
 */
using System;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public interface IRealtimeSession
    {
        event EventHandler Started;

        /// <summary>
        /// Stopped carries a ResultEnum giving the outcome, unlike Started.
        /// </summary>
        event RealtimeSessionTypes.RealtimeSessionStoppedEventHandler Stopped;

        event RealtimeSessionTypes.ClientsJoinedEventHandler ClientsJoined;

        event RealtimeSessionTypes.ClientsLeftEventHandler ClientsLeft;

        event RealtimeSessionTypes.ActiveSpeakerChangedEventHandler ActiveSpeakerChanged;

        event RealtimeSessionTypes.NewVideoStreamEventHandler NewVideoStream;

        event RealtimeSessionTypes.NewAudioStreamEventHandler NewAudioStream;

        event RealtimeSessionTypes.NewScreenCaptureStreamEventHandler NewScreenCaptureStream;

        String SessionId { get; }

        void start();

        void stop();

        Task<ResultEnum> shareVideoAsync(bool bShare);

        ResultEnum shareVideoSync(bool bShare);

        Task<ResultEnum> shareAudioAsync(bool bShare);

        ResultEnum shareAudioSync(bool bShare);

        Task<ResultEnum> shareScreenAsync(bool bShare);

        ResultEnum shareScreenSync(bool bShare);
    }
}
