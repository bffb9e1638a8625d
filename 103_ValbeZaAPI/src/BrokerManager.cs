using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// The brokers the program connects through: one a datafeed manager of the core, by its name.
    /// </summary>
    internal sealed class BrokerManager
    {
        public static readonly BrokerManager Instance = new BrokerManager();

        public IEnumerable<Broker> Brokers
        {
            get { return (Core.Instance?.DatafeedManagers ?? Enumerable.Empty<IDatafeedManager>()).Select(m => new Broker { BrokerName = m.Name }); }
        }

        internal sealed class Broker
        {
            public string BrokerName { get; set; }
        }
    }
}
