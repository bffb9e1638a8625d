using System;
using ValbeZa.RalvoZa.Configuration;

namespace ValbeZa.RalvoZa.Impl
{
    /// <summary>
    /// The feed's market-data side over the event reader: its candle options and its connected state, which the reader's
    /// first line sets and a dropped stream clears.
    /// </summary>
    internal class DxFeed
    {
        private DxFeedReader _reader;

        public CandlePriceType CandlePriceType { get; set; }
        public bool RecalculateCandlesLog { get; set; }
        public bool RecalculateCandlesDayly { get; set; }
        public bool IsConnected { get; private set; }

        /// <summary>Raised before the subscriptions are dropped (the reader is replaced or stopped).</summary>
        public event EventHandler BeforeReset;
        public event EventHandler IsConnectedChanged;

        /// <summary>Raised for each event the stream brings.</summary>
        public event EventHandler<MarketDataResponse> MarketData;

        internal void Start(FeedSettings settings)
        {
            Stop();
            _reader = new DxFeedReader(new RealtimeConnector(), settings);
            _reader.Connected += (s, e) => SetConnected(true);
            _reader.Disconnected += (s, e) => SetConnected(false);
            _reader.MarketData += (s, e) => MarketData?.Invoke(this, e);
        }

        internal void Stop()
        {
            if (_reader == null)
                return;
            BeforeReset?.Invoke(this, EventArgs.Empty);
            _reader.Dispose();
            _reader = null;
            SetConnected(false);
        }

        public void Subscribe(string symbol, dxFeedEventType eventType) => _reader?.Subscribe(symbol, eventType);

        public void Unsubscribe(string symbol, dxFeedEventType eventType) => _reader?.Unsubscribe(symbol, eventType);

        private void SetConnected(bool connected)
        {
            if (IsConnected == connected)
                return;
            IsConnected = connected;
            IsConnectedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
