namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// Resource names of the log viewer's texts, read through the Localizer.
    /// </summary>
    internal static class Constants
    {
        public const string MessageCenterSr = "Str_LogViewer_MessageCenter";
        public const string ConfiguratiLogSr = "Str_LogViewer_Log";
        public const string LogYouConfigureSr = "Str_LogViewer_Log";
        public const string ConfirmCleanUpSr = "Str_LogViewer_ConfirmCleanUp";
    }
}
