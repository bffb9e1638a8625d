/*
 * A target escort with reset, validation and a fixed-target flag.
 */
namespace ValbeZa.Plugins
{
    public interface ITargetBase : IEscortBase
    {
        void Reset();
        bool Validate();
        bool IsFixTarget { get; }
    }
}
