namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provide a implementation on your datafeed if you want to show a icon within the window caption.
    /// Eg. when you have allowed users to connect to this data feed. If not allowed no need of showing a icon.
    /// Within Datafeeds: "ChallengeDatafeed", "Order"
    /// </summary>
    public interface ICaptionImageProvider 
    {
        /// <summary>
        /// Index of the icon shown in the window caption.
        /// </summary>
        int ImageIndex { get; set; }
    }
}
