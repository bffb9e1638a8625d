namespace ValbeZa.Plugins
{
    /// <summary>
    /// Optional callback for hosted controls; runs only after a close that was not cancelled.
    /// </summary>
    public interface IControlClosed
    {
        /// <summary>
        /// Fired when control is succesfully closed(not canceled).
        /// </summary>
        void OnClosed();
    }
}
