using System;
using ValbeZa.Plugins;
using ValbeZa.UserInterface.QueryService.API.Models;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.Plugins.ZendaRia.Utils;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Feed manager that reports challenge account events.
    /// </summary>
    public interface ITraderChallengeDatafeedManager : IDatafeedManagerAlwaysBrokerAndDatafeed
    {
        event EventHandler<ChallengeEventArgs> ChallengeEvent;
    }
}
