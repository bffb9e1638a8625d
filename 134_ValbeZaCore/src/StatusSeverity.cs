namespace ValbeZa.Core
{
    /// <summary>
    /// How a connection status reads: connected, on the way, or failed.
    /// </summary>
    internal enum StatusSeverity
    {
        Success,
        Pending,
        Failure
    }
}
