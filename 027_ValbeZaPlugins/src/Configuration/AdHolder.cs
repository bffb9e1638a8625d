/*
 * Places that can hold an ad: the status bar, the splash screen, the save-workspace and shop
 * dialogs, or Random.
 */
namespace ValbeZa.Plugins.Configuration
{
    public enum AdHolder
    {
        StatusBar,

        Random,

        SaveWorkspaceDialog,

        SplashScreen,

        ShopDialog
    }
}
