namespace ValbeZa.Controls
{
    /// <summary>
    /// Names of the settings files the controls keep per workspace.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Holds True when the user chose not to see the message box again.
        /// </summary>
        public const string DoNotUserDialogWhenClosingFileNameWithExtension = "DoNotUserDialogWhenClosing.txt";
    }
}
