using System;
using ValbeZa.RalvoZa.Configuration;

namespace ValbeZa.RalvoZa.Impl
{
    /// <summary>
    /// The one dxFeed connection the program's RalvoZa datafeeds share, started with the settings the last
    /// initialized datafeed loaded.
    /// </summary>
    internal sealed class dxFeedManager
    {
        public static dxFeedManager Instance { get; } = new dxFeedManager();

        private dxFeedManager()
        {
            DataFeed.IsConnectedChanged += (s, e) => IsConnectedChanged?.Invoke(this, e);
        }

        public DxFeed DataFeed { get; } = new DxFeed();

        internal FeedSettings Settings { get; set; }

        public event EventHandler IsConnectedChanged;

        public void Start()
        {
            if (Settings == null)
                throw new InvalidOperationException("The RalvoZa datafeed was not initialized");
            DataFeed.Start(Settings);
        }

        public void Stop() => DataFeed.Stop();
    }
}
