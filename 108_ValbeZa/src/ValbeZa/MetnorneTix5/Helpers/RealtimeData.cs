/*
 * Pairs an eagerly created, mutable Level1Quote with a nullable last daily volume.
 */
using ValbeZa.Plugins;

namespace ValbeZa.MetnorneTix5.Helpers
{
    internal sealed class RealtimeData
    {
        public Level1Quote Quote = new Level1Quote();
        public long? LastDailyVolume;
    }
}
