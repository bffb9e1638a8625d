namespace ValbeZa.Plugins
{
    /// <summary>
    /// Optional callback for hosted controls; setting cancel to true keeps the control open, and
    /// OnClosed is then not raised.
    /// </summary>
    public interface IControlClosing
    {
        /// <summary>
        /// Fired when control going to closed.
        /// </summary>
        void OnClosing(ref bool cancel);
    }
}
