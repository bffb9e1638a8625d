/*
 * Wraps one OptionUpdate as event data; the reference is passed through, not cloned.
 */
using System;

namespace ValbeZa.Plugins.Instruments
{
    public class OptionUpdateArgs : EventArgs
    {
        public readonly OptionUpdate OptionUpdate;

        public OptionUpdateArgs(OptionUpdate optionUpdate)
        {
            OptionUpdate = optionUpdate;
        }
    }
}
