namespace ValmeTor.PreferenceManager
{
    using ValbeZa.Plugins;

    /// <summary>
    /// The ChoopChat settings: the source the screen is shared from.
    /// </summary>
    public class ChoopChatSettings : IChoopChatSettings
    {
        #region Properties

        public string ScreenSharingSourceId { get; set; }

        #endregion
    }
}
