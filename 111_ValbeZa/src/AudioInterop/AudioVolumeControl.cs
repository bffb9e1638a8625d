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

        /// <summary>
        /// The volume to give back when the sound is unmuted.
        /// </summary>
        private static UInt32 _volumeBeforeMute = UInt32.MaxValue;

        #region Methods

        public static UInt32 GetSystemVolume()
        {
            UInt32 volume;
            waveOutGetVolume(IntPtr.Zero, out volume);
            return volume;
        }

        public static void SetSystemVolume(UInt32 newVolume)
        {
            waveOutSetVolume(IntPtr.Zero, newVolume);
        }

        #endregion

        #region Properties

        /// <summary>
        /// True where the sound output answers; where winmm stands nowhere, callers skip the mute logic.
        /// </summary>
        public static Boolean IsAudioAvailable
        {
            get
            {
                try
                {
                    GetSystemVolume();
                    return true;
                }
                catch (DllNotFoundException)
                {
                    return false;
                }
                catch (EntryPointNotFoundException)
                {
                    return false;
                }
            }
        }

        #endregion

        #region Methods

        public static void ToggleMute()
        {
            var volume = GetSystemVolume();
            if (volume == 0)
            {
                SetSystemVolume(_volumeBeforeMute);
            }
            else
            {
                _volumeBeforeMute = volume;
                SetSystemVolume(0);
            }
        }

        public static void ReleaseAudio()
        {
            if (GetSystemVolume() == 0)
                SetSystemVolume(_volumeBeforeMute);
        }

        #endregion
    }
}
