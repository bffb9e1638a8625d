/*
 * Names three volume modes, Auto, Real and Tick, as an internal enum.
 */
using MtApi5;

namespace ValbeZa.MetnorneTix5.Helpers
{
    internal enum MT5VolumeMode
    {
        Auto,
        Real,
        Tick
    }
}
