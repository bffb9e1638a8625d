using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace DatafeedTracking
{
    internal sealed partial class DatafeedAccountTracker
    {
        private async Task OnDatafeedChangedAsync(TradingDatafeedChangedEventArgs e)
        {
            ProcessDatafeedChange(e);
            await CheckDatafeedAsync();
        }

        /// <summary>
        /// Hands the trades held back while the datafeeds changed on again.
        /// </summary>
        private Task CheckDatafeedAsync()
        {
            if (_temporarilyBlockedTrades != null)
                foreach (var trade in _temporarilyBlockedTrades.ToArray())
                    HandleDocument(trade);
            return Task.FromResult(true);
        }
    }
}
