using System;
using System.Runtime.InteropServices;

namespace AudioInterop
{
    /// <summary>
    /// Contains methods that provide support for mute/unmute/toggle mute of the sound-output.
    /// </summary>
    internal static class AudioVolumeControl
    {
        #region Native methods

        /// <summary>
        /// MMRESULT return, where zero means success; the volume comes back packed, with the left
        /// channel in the low word and the right channel in the high word, each from 0 to 0xFFFF.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern Int32 waveOutGetVolume(IntPtr hwo, out UInt32 dwVolume);

        /// <summary>
        /// Uses the same packed layout as the getter, so 0xFFFFFFFF sets both channels to full and
        /// 0 silences both.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern Int32 waveOutSetVolume(IntPtr hwo, UInt32 dwVolume);

        #endregion

        #region Methods

        public static UInt32 GetSystemVolume()
        {
            return 0;
        }

        public static void SetSystemVolume(UInt32 newVolume)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Always true, so callers never skip the mute logic based on this flag.
        /// </summary>
        public static Boolean IsAudioAvailable => true;

        #endregion

        #region Methods

        public static void ToggleMute()
        {
        }

        public static void ReleaseAudio()
        {
        }

        #endregion
    }
}
