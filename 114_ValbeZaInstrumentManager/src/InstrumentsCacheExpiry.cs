/*
 * Expires cached instrument data once a user instrument change is newer than the cached resource,
 * and uses that change time as the cache id.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.InstrumentManager
{
    internal class InstrumentsCacheExpiry : CacheExpiry
    {
        public override bool IsExpired(ICore core, DateTime resourceUtcTime)
        {
            // expire the cache when the user did an instrument management action
            var lastInstrumentChange = core.GetLastUserInstrumentChangeUtc();
            // The change must be strictly newer; equal times keep the cache.
            return lastInstrumentChange > resourceUtcTime;
        }

        public static string GetInstrumentsCacheUniqueId(ICore core, DateTime lastUpdateUtc)
        {
            return core.GetLastUserInstrumentChangeUtc().ToString();
        }
    }
}
