using System;
using ValbeZa.Plugins;

namespace ValbeZa.MarketplaceManager
{
    /// <summary>
    /// An exchange that moves from one time zone to another at a given moment (UTC).
    /// </summary>
    public class TimeShiftDesc
    {
        public Exchanges Exchange { get; set; }

        public string FromTimeZone { get; set; }

        public string ToTimeZone { get; set; }

        public DateTime NearestTimeShiftUtc { get; set; }
    }
}
