namespace BrokerSession
{
    /// <summary>An order sent to the server, kept by the trade response handler until answered.</summary>
    internal sealed class OrderRecord
    {
    }
}
