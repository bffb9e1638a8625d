/*
 * Settable launch choices: whether to share the screen, the webcam and audio, each paired with the
 * name of the room to share it in.
 */
using System.Windows;

namespace ValbeZa.Plugins
{
    public interface IZendaRiaLaunchSettings
    {
        bool LaunchScreenSharing { get; set; }
        bool LaunchWebcamSharing { get; set; }
        bool LaunchAudioSharing { get; set; }
        string RoomToShareScreen { get; set; }
        string RoomToShareWebcam { get; set; }
        string RoomToShareAudio { get; set; }
    }
}
