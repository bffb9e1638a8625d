/*
 * This is immutable event data that pairs a DatafeedLimitTypes value with a details string, both
 * fixed by the constructor.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    public class LimitsOverflowEventArgs : EventArgs
    {
        private readonly DatafeedLimitTypes limits;
        private readonly string details;

        public LimitsOverflowEventArgs(DatafeedLimitTypes limits, string details)
        {
            this.limits = limits;
            this.details = details;
        }

        public DatafeedLimitTypes Limits => limits;
        public string Details => details;
    }
}
