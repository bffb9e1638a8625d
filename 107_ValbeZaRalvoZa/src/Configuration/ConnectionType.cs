namespace ValbeZa.RalvoZa
{
    /// <summary>
    /// The way the feed reaches its market data; both go through the dxFeed event reader.
    /// </summary>
    public enum ConnectionType
    {
        Default,
        dxFeed
    }
}
