// The broker's JSON messages that the order, position and history mappings name (PluginMappingHelper,
// OptionOrder). Their fields are not in the repository and no job reads them yet: each stands as its type.
using Newtonsoft.Json;

namespace App.Orders
{
    /// <summary>The base of the broker's order and position messages.</summary>
    internal abstract class RequestBase
    {
    }
}

namespace App.CashTransactions
{
    internal sealed class CashTransaction
    {
    }
}

namespace App.CashTransfers
{
    internal sealed class CashTransfer
    {
    }
}

namespace App.CashTransferResponses
{
    internal sealed class CashTransferResponse
    {
    }
}

namespace TradeMessages
{
    internal sealed class OrderExecution
    {
    }
}

namespace OrderUpdates
{
    internal sealed class OrderUpdateResponse
    {
    }
}

namespace OrderLegs
{
    internal sealed class OrderLeg
    {
    }
}

namespace EventsResponses
{
    internal sealed class EventsResponse
    {
    }
}

namespace MarketDataRequests
{
    internal sealed class MarketDataRequest
    {
    }
}

namespace Sessions
{
    /// <summary>The answer to the password login: <c>{"data":{"token":"..."}}</c>.</summary>
    internal sealed class SessionResponse
    {
        [JsonProperty("data")]
        public SessionData data { get; set; }
    }

    internal sealed class SessionData
    {
        [JsonProperty("token")]
        public string token { get; set; }
    }
}
