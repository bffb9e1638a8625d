/*
 * Declares one parameterless Init method for explicit initialization.
 */
namespace ValbeZa.Plugins
{
    public interface IInitable
    {
        void Init();
    }
}
