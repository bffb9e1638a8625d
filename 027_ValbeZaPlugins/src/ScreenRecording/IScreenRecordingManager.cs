/*
 * A plugin that reports its recorder state as one of three values. It supplies an options control,
 * has a single start/stop call and raises events on state change and while recording.
 */
using System;

namespace ValbeZa.Plugins.ScreenRecording {
    public interface IScreenRecordingManager : IPlugin {
        RecorderState RecorderState {
            get;
        }
        BaseUserControl GetScreenRecordingOptions();
        void StartStopRecording();
        event EventHandler<ScreenRecordingEventArgs> RecordingStateChanged;
        event EventHandler<ScreenRecordingEventArgs> OnRecording;
    }
    public enum RecorderState {
        Recording,
        Paused,
        NotRecording
    }
}
