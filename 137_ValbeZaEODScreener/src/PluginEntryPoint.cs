using ValbeZa.Plugins;

namespace ValbeZa.EODScreener
{
    /// <summary>
    /// The core the screener plug-in was started by, and the subscription level its licence gives:
    /// the highest edition (Universe) only is the maximum level; without a licence validator, none.
    /// </summary>
    internal static class PluginEntryPoint
    {
        public static ICore Core { get; set; }

        public static AtSubscriptionLevel SubscriptionLevel
        {
            get { return Core?.LicenseValidator?.IsUniverse == true ? AtSubscriptionLevel.Maximum : AtSubscriptionLevel.None; }
        }
    }
}
