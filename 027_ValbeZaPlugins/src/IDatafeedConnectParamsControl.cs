namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents generic GUI control for connectiong to datafeed resource.
    /// </summary>
    public interface IDatafeedConnectParamsControl : IControl
    {
        /// <summary>
        /// Gets or sets the core.
        /// </summary>
        /// <value>The core.</value>
        ICore Core { get; set; }

        /// <summary>
        /// Gets or sets the connect parameters.
        /// </summary>
        /// <value>The connect parameters.</value>
        DatafeedConnectParameters ConnectParameters { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is edit mode].
        /// </summary>
        /// <value><c>true</c> if [is edit mode]; otherwise, <c>false</c>.</value>
        bool IsEditMode { get; set; }

        /// <summary>
        /// Checks is valid.
        /// </summary>
        /// <returns></returns>
        bool CheckIsValid();

        /// <summary>
        /// Shows the finish disclaimer.
        /// </summary>
        /// <returns></returns>
        bool ShowFinishDisclaimer();

        /// <summary>
        /// Sets up defaults.
        /// </summary>
        /// <param name="connection">The connection.</param>
        void SetUpDefaults(AccountConnection connection);

        /// <summary>
        /// Receives both the previous and the new connection so the control can compare them on
        /// close.
        /// </summary>
        void OnClosing(AccountConnection prevAccConn, AccountConnection accountConnection);
    }
}
