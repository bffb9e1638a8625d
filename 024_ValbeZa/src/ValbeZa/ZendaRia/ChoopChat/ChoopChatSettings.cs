namespace ValbeZa.ZendaRia.ChoopChat
{
    /// <summary>
    /// The meeting page's settings the binder keeps for the page: the screen (or window) it shares.
    /// </summary>
    internal sealed class ChoopChatSettings
    {
        /// <summary>
        /// The id of the shared screen source (CtlSelectScreenSource.ScreenSource); null until one is chosen.
        /// </summary>
        public string ScreenSharingSource { get; set; }
    }
}
