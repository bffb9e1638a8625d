using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.LMAX.ClientApp
{
    /// <summary>The accounts and open positions of a logged-in session.</summary>
    internal class LmaxTradingManager
    {
        private readonly List<DatafeedPosition> _positions = new List<DatafeedPosition>();

        public List<DatafeedAccount> Accounts { get; } = new List<DatafeedAccount>();

        public IEnumerable<DatafeedPosition> GetOpenedPositions(LmaxDataFeed feed) => _positions;
    }
}
