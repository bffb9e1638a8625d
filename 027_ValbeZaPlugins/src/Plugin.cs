namespace ValbeZa.Plugins
{
    /// <summary>
    /// Ids of the features a plug-in announces to the core (ICore.OnFeatureAvailabilityChanged).
    /// </summary>
    public static class Plugin
    {
        /// <summary>
        /// The plug-in offers a toolbar item in the workspace window.
        /// </summary>
        public const string WorkspaceWindowToolbar = "WorkspaceWindowToolbar";
    }
}
