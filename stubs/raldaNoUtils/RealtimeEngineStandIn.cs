// Stand-in for the native realtime-session engine (see DllLoader.cs): a plain engine on a machine with no audio,
// video or screen-capture device and no session server. Its exports answer as the interface library (040)
// expects of the native side:
//  - init, destroy and the setters (server url, login, token, device-change and session event callbacks) succeed;
//    the event callbacks are kept and never raised, since nothing changes;
//  - the device and screen lists (audio playback and recording, video recording, monitors, windows) complete at
//    once with Success and no entries;
//  - every other call (a current device, selecting a device, previews, screenshots, connecting, sessions and their
//    streams) completes, or returns, Error: there is nothing to act on.
// Completion callbacks are called before the export returns, with the pData they were given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace raldaNo.Utils
{
    public sealed class RealtimeEngineStandIn
    {
        private const int Success = 0;
        private const int Error = 1;

        private static readonly HashSet<string> ListQueries = new HashSet<string>
        {
            "getAudioPlaybackDevices", "getAudioRecordingDevices", "getVideoRecordingDevices", "getMonitors", "getWindows",
        };

        private static readonly HashSet<string> Exports = new HashSet<string>(ListQueries.Concat(new[]
        {
            "init", "destroy",
            "getAudioPlaybackDevice", "getAudioRecordingDevice", "setAudioPlaybackDevice", "setAudioRecordingDevice",
            "setAudioPlaybackVolume", "muteAudioPlayback", "playAudioTestSound", "enableAudioRecordVolumeLevelCapturing",
            "setAudioDeviceConfigurationChangedCallback",
            "getVideoRecordingDevice", "setVideoRecordingDevice", "addVideoPreviewControl", "removeVideoPreviewControl",
            "enableVideoPreview", "setVideoDeviceConfigurationChangedCallback",
            "getFullDesktop", "getScreenshot", "setScreenCaptureDevice", "addScreenCapturePreviewControl",
            "removeScreenCapturePreviewControl", "enableScreenCapturePreview", "setMonitorConfigurationChangedCallback",
            "setServerUrl", "setConnectClientId", "setConnectLogin", "setConnectPassword", "setConnectToken",
            "connectToServer", "disconnectFromServer", "getConnectToken", "setConnectionStateChangedCallback",
            "createRealtimeSession", "joinRealtimeSession", "terminateRealtimeSession", "doesRealtimeSessionExist",
            "startRealtimeSession", "stopRealtimeSession", "stopRealtimeSessionStream",
            "startRealtimeSessionAudioSharing", "startRealtimeSessionAudioSharingWithLanguages",
            "stopRealtimeSessionAudioSharing", "muteRealtimeSessionAudioStream", "setRealtimeSessionAudioStreamVolume",
            "shareRealtimeSessionScreen", "shareRealtimeSessionVideo",
            "addRealtimeSessionScreenStreamRenderControl", "addRealtimeSessionVideoStreamRenderControl",
            "removeRealtimeSessionScreenStreamRenderControl", "removeRealtimeSessionVideoStreamRenderControl",
            "setRealtimeSessionActiveSpeakerChangedCallback", "setRealtimeSessionClientsJoinedCallback",
            "setRealtimeSessionClientsLeftCallback", "setRealtimeSessionNewAudioStreamCallback",
            "setRealtimeSessionNewScreenStreamCallback", "setRealtimeSessionNewVideoStreamCallback",
            "setRealtimeSessionReconnectedCallback", "setRealtimeSessionReconnectingCallback",
            "setRealtimeSessionStartedCallback", "setRealtimeSessionStoppedCallback",
            "setRealtimeSessionScreenStreamResolutionChangedCallback",
            "setRealtimeSessionAudioStreamReconnectedCallback", "setRealtimeSessionAudioStreamReconnectingCallback",
            "setRealtimeSessionAudioStreamStoppedCallback", "setRealtimeSessionScreenStreamReconnectedCallback",
            "setRealtimeSessionScreenStreamReconnectingCallback", "setRealtimeSessionScreenStreamStoppedCallback",
            "setRealtimeSessionVideoStreamReconnectedCallback", "setRealtimeSessionVideoStreamReconnectingCallback",
            "setRealtimeSessionVideoStreamStoppedCallback",
        }));

        private readonly Dictionary<string, Delegate> _eventCallbacks = new Dictionary<string, Delegate>();

        public static bool HasExport(string name)
        {
            return Exports.Contains(name);
        }

        /// <summary>
        /// Runs an export with its arguments; the result is converted to the export's return type.
        /// </summary>
        public object Call(string name, Type returnType, object[] args)
        {
            var succeeds = name == "init" || name == "destroy" || name.StartsWith("set", StringComparison.Ordinal) && !IsActOnDevice(name);
            if (name.StartsWith("set", StringComparison.Ordinal) && name.EndsWith("Callback", StringComparison.Ordinal))
            {
                lock (_eventCallbacks)
                    _eventCallbacks[name] = args.OfType<Delegate>().FirstOrDefault();
            }
            else
            {
                var callbackIndex = Array.FindIndex(args, a => a is Delegate);
                if (callbackIndex >= 0 && name != "init")
                {
                    var pData = args.Skip(callbackIndex + 1).OfType<IntPtr>().FirstOrDefault();
                    Complete((Delegate)args[callbackIndex], pData, ListQueries.Contains(name) || succeeds ? Success : Error);
                }
            }

            if (returnType == typeof(void))
                return null;
            var code = succeeds ? Success : Error;
            return returnType.IsEnum ? Enum.ToObject(returnType, code) : Convert.ChangeType(code == Success, returnType);
        }

        /// <summary>
        /// Selecting a device or setting a volume acts on a device, which this machine doesn't have.
        /// </summary>
        private static bool IsActOnDevice(string name)
        {
            return name.EndsWith("Device", StringComparison.Ordinal) || name.EndsWith("Volume", StringComparison.Ordinal);
        }

        /// <summary>
        /// Calls a completion callback: its first IntPtr is pData, its result code the given one, the rest empty
        /// (no entries, no device, no text). Callbacks without a result code report events, not completions.
        /// </summary>
        private static void Complete(Delegate callback, IntPtr pData, int code)
        {
            var parameters = callback.GetType().GetMethod("Invoke").GetParameters();
            if (!parameters.Any(p => p.ParameterType.IsEnum))
                return;
            var values = new object[parameters.Length];
            var pDataGiven = false;
            for (var i = 0; i < parameters.Length; i++)
            {
                var type = parameters[i].ParameterType;
                if (type == typeof(IntPtr))
                {
                    values[i] = pDataGiven ? IntPtr.Zero : pData;
                    pDataGiven = true;
                }
                else if (type.IsEnum)
                    values[i] = Enum.ToObject(type, code);
                else if (type.IsValueType)
                    values[i] = Activator.CreateInstance(type);
                else
                    values[i] = null;
            }
            callback.DynamicInvoke(values);
        }
    }
}
