namespace ValbeZa.ZendaRia.Controls.Settings
{
    /// <summary>
    /// The video settings kept as JSON in Settings.YoutubeSettings.
    /// </summary>
    public sealed class YouTubeSettings
    {
        public bool AudioOnly { get; set; }
    }
}
