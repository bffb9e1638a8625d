using System.IO;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Files kept per account in the data directory.
    /// </summary>
    public static class InstrumentPathHelper
    {
        /// <summary>
        /// The account's order warnings file, one JSON line per warning; its folder is created when missing.
        /// </summary>
        public static string GetTradingWarningFilePath(ICore core, IAccount account)
        {
            var directory = Path.Combine(core.GetDataDirectory(), "TradingWarnings");
            Directory.CreateDirectory(directory);
            var name = (account.AccountConnection?.ConnectionName ?? account.Broker) + "_" + account.Name;
            return Path.Combine(directory, new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray()) + ".warnings");
        }
    }
}
