namespace ValbeZa.Plugins
{
    /// <summary>
    /// The action buttons a user control's host gives it.
    /// </summary>
    public class ActionButtons
    {
        /// <summary>
        /// Whether the host loads its default buttons; a control that brings its own OK and Cancel sets it false.
        /// </summary>
        public bool LoadDefaults { get; set; } = true;
    }
}
