/*
 * Byte-backed replay data state: recording, finished, replaying or paused.
 */
namespace ValbeZa.Plugins
{
    public enum ReplayDataState : byte
    {
        Recording,
        Finished,
        Replaying,
        Paused
    }
}
