namespace ValbeZa.OrderStream
{
    /// <summary>
    /// Where an order-stream series takes its ticks from: ask/bid history of the instrument's
    /// datafeed, or only the realtime time and sales from now on.
    /// </summary>
    public enum OrderStreamSource
    {
        History,
        Realtime
    }
}
