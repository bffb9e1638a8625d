/*
 * Reports screen recorder progress: the resulting file path, the recorder state and the elapsed
 * time. All three stay settable after construction.
 */
using System;

namespace ValbeZa.Plugins.ScreenRecording
{
    public class ScreenRecordingEventArgs : EventArgs
    {
        public ScreenRecordingEventArgs(string filePath, RecorderState state, TimeSpan elapsed)
        {
            ResultingFilePath = filePath;
            RecorderState = state;
            ElapsedTime = elapsed;
        }

        public string ResultingFilePath { get; set; }

        public RecorderState RecorderState { get; set; }

        public TimeSpan ElapsedTime { get; set; }
    }
}
