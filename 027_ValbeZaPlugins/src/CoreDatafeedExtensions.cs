namespace ValbeZa.Plugins
{
    public static class CoreDatafeedExtensions
    {
        extension(ICore core)
        {
            /// <summary>
            /// The core's datafeeds as one source of realtime data (its realtime manager): their quotes, connections and
            /// closed bars (BarClosed).
            /// </summary>
            public IRealtimeManager Datafeed => core.RealtimeManager;
        }
    }
}
