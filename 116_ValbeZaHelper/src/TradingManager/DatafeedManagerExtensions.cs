using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public static class DatafeedManagerExtensions
    {
        /// <summary>
        /// The trading datafeed of this manager that an account trading the instrument is connected through.
        /// </summary>
        public static IDatafeed GetActiveDatafeed(this IDatafeedManager datafeedManager, IInstrument instrument)
        {
            var tradingManager = CoreInstanse.Current?.TradingManager;
            var account = tradingManager?.GetAccount(instrument);
            if (account?.Datafeed != null && account.Datafeed.DatafeedManager == datafeedManager)
                return account.Datafeed;
            return tradingManager?.CurrentDatafeeds.FirstOrDefault(d => d.DatafeedManager == datafeedManager);
        }
    }
}
