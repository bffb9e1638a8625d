/*
 * Datafeed manager, always both broker and datafeed, that raises challenge events to its
 * subscribers.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins
{
    public interface ITraderChallengeDatafeedManager : IDatafeedManagerAlwaysBrokerAndDatafeed
    {
        event EventHandler<ChallengeEventArgs> ChallengeEvent;
    }
}
