namespace ValbeZa.Plugins
{
    /// <summary>
    /// The main window's menus as plug-ins reach them through ICore.ToolBarManager: OtherMenu is the
    /// Tools menu.
    /// </summary>
    public sealed class MainMenuToolBar
    {
        public MainMenuToolBar(ICore core)
        {
            OtherMenu = new MainMenuToolBarMenu(core, "Tools");
        }

        public MainMenuToolBarMenu OtherMenu { get; }
    }
}
