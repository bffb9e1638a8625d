/*
 * Lets an object answer whether it counts as default.
 */
namespace ValbeZa.Plugins
{
    public interface IDefaultable
    {
        bool IsDefault();
    }
}
