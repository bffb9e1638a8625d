namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion  

	/// <summary>
	/// Interface for choop chat settings
	/// </summary>
    public interface IChoopChatSettings
    {
		/// <summary>
		/// Screen sharing variable
		/// </summary>
        string ScreenSharingSourceId { get; }
    }
}
