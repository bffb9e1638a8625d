namespace ValbeZa.Controls
{
    /// <summary>
    /// Ids of the commands the controls' own context menus offer.
    /// </summary>
    public static class DefaultCommandIds
    {
        public const string RestoreColumnLayout = "RestoreColumnLayout";
        public const string HideCurrentColumn = "HideCurrentColumn";
        public const string ShowColumnList = "ShowColumnList";
        public const string ShowColumn = "ShowColumn";
    }
}
