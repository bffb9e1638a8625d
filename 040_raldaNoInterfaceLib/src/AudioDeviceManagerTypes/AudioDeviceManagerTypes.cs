/*
 * Handler type reporting recording volume level as an unsigned integer.
 */
using System;

namespace raldaNo.InterfaceLib.AudioDeviceManagerTypes
{
    public delegate void AudioRecordVolumeLevelEventHandler(object sender, UInt32 uiLevel);

}
