namespace ValmeTor.PreferenceManager
{
    using ValbeZa.Plugins;

    /// <summary>
    /// What ZendaRia shares when it starts (screen, webcam, audio) and into which room.
    /// </summary>
    public class ZendaRiaLaunchSettings : IZendaRiaLaunchSettings
    {
        #region Properties

        public bool LaunchScreenSharing { get; set; }
        public bool LaunchWebcamSharing { get; set; }
        public bool LaunchAudioSharing { get; set; }
        public string RoomToShareScreen { get; set; }
        public string RoomToShareWebcam { get; set; }
        public string RoomToShareAudio { get; set; }

        #endregion
    }
}
