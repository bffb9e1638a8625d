using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.LMAX.ClientApp
{
    /// <summary>Keeps the instruments subscribed to Level 1, time and sales and Level 2 for the session.</summary>
    internal class MarketClient
    {
        private readonly ConnectionManager _connection;
        private readonly Dictionary<int, SubscribeType> _subscriptions = new Dictionary<int, SubscribeType>();

        public MarketClient(ConnectionManager connection)
        {
            _connection = connection;
        }

        public void SubscribeLevel1(Instrument instrument) => Add(instrument, SubscribeType.Level1);
        public void SubscribeTimeSales(Instrument instrument) => Add(instrument, SubscribeType.TimeAndSales);
        public void SubscribeLevel2(Instrument instrument) => Add(instrument, SubscribeType.Level2);

        private void Add(Instrument instrument, SubscribeType type)
        {
            _connection.RequireSession();
            lock (_subscriptions)
            {
                _subscriptions.TryGetValue(instrument.Id, out var types);
                _subscriptions[instrument.Id] = types | type;
            }
        }
    }
}
