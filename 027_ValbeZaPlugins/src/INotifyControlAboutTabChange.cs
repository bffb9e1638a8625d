/*
 * Control hooks that are called before and after a tab change.
 */
namespace ValbeZa.Plugins
{
    public interface INotifyControlAboutTabChange
    {
        void BeforeTabChange();

        void AfterTabChange();
    }
}
