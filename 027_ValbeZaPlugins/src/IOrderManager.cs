/*
 * Control whose one added member puts it into a read-only state.
 */
namespace ValbeZa.Plugins
{
    public interface IOrderManager : IControl
    {
        void SetReadOnlyState();
    }
}
