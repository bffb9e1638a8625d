namespace WindowNavigation
{
    /// <summary>
    /// The system a watched window belongs to: the operating system's own windows, or the broker's
    /// workstation that the IB datafeed drives.
    /// </summary>
    internal enum DatafeedSystemType
    {
        Windows,
        IBDatafeed
    }
}
