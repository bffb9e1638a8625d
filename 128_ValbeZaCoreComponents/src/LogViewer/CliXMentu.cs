namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// Top menus of the main window that a plug-in adds items to.
    /// </summary>
    internal enum CliXMentu
    {
        Tools,
        Help
    }
}
