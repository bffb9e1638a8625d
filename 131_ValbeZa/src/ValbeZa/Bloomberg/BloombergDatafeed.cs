  using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ValbeZa.Bloomberg.Helper;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Plugins.Tasks;
using Bloomberglp.Blpapi;

namespace ValbeZa.Bloomberg
{
    /// <summary>
    /// Bloomberg-backed datafeed for the trading platform. Each interface it lists adds a
    /// capability the platform can query: connection, level 1 quotes, history, ticks, ask/bid
    /// history, option chains, brands and history validation.
    /// </summary>
    public class BloombergDatafeed : DatafeedBase, IDatafeedLevel1, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOptionInstruments, IDatafeedBrands, IDatafeedHistoryValidator
    {
        /// <summary>
        /// Runs with empty behaviour, so connection parameters are neither stored nor validated
        /// here.
        /// </summary>
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
        }

        /// <summary>
        /// Gets the current status of the data feed connection
        /// </summary>
        /// <returns>Returns the connection status <see cref="DatafeedConnectionStatus"/>. </returns>
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override event EventHandler<EventArgs> ConnectionStatusChanged;

        public override event EventHandler<EventArgs> ReconnectRequested;

        /// <summary>
        /// Connects to the datafeed
        /// </summary>
        /// <param name="cancellationToken">The cancel token.</param>
        /// <param name="isManualConnection">Event was launched from manual action</param>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
        }

        /// <summary>
        /// Disconnects from the datafeed
        /// </summary>
        /// <param name="isManualDisconnect">Event was launched from manual action</param>
        public override void Disconnect(bool isManualDisconnect)
        {
        }

        /// <summary>
        /// Returns null rather than an adjusted request, so callers must not assume a converted
        /// request comes back.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return null;
        }

        /// <summary>
        /// Keeps no state per request here, so the requestId passed to StopAsyncGet has nothing to
        /// cancel.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
        }

        /// <summary>
        /// Stops the request for historical data.
        /// Use this method as a cleanup when the request's ResultCallback is called with ready = false
        /// </summary>
        /// <param name="requestId">Request ID</param>
        public void StopAsyncGet(int requestId)
        {
        }

        private void CleanUpHistoryRequest(int requestId)
        {
        }

        /// <summary>
        /// Returns null, so callers must handle a missing limits object before reading any limit.
        /// </summary>
        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        /// <summary>
        /// The open of a bar is taken from the first tick that falls inside that bar.
        /// </summary>
        public OpenPriceStrategy OpenPriceStrategy => ValbeZa.Plugins.OpenPriceStrategy.FirstTickOfTheBar;

        public event EventHandler<Level1QuoteEventArgs> NewQuote;

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;

        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        /// <summary>
        /// Subscribes to quote for given instrument
        /// </summary>
        /// <param name="instrument">Instrument to subscribe to</param>
        public void Subscribe(Instrument instrument)
        {
        }

        /// <summary>
        /// Returns default(SubscribeType), the enum's zero value, for every instrument.
        /// </summary>
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            return default(SubscribeType);
        }

        /// <summary>
        /// Internal entry point for quotes coming from the subscription side; NewQuote is never
        /// raised here.
        /// </summary>
        internal void HandleQuote(Level1Quote q)
        {
        }

        public void AsyncGetTicks(int requestId,
            IInstrument instrument,
            DateTime fromDateTime,
            DateTime toDateTime,
            DatafeedHistoryTicksCallback callback)
        {
        }

        public void StopAsyncGetTicks(int requestId)
        {
        }

        /// <summary>
        /// False means option chains are not requested one future expiration at a time.
        /// </summary>
        public bool RequestOptionsForSingleFutureExpirationInTime => false;

        /// <summary>
        /// Returns a null Task instead of a completed one, so awaiting the result would throw.
        /// </summary>
        public Task<AvailableOptionsParameters> GetAvailableOptionsParametersAsync(IInstrument masterInstrument, CancellationToken ct)
        {
            return null;
        }

        public void SubscribeOptionsUpdates(IInstrument option)
        {
        }

        public SubscribeType UnSubscribeOptions(IInstrument option)
        {
            return default(SubscribeType);
        }

        public event EventHandler<OptionUpdateArgs> NewOptionsUpdate;

        internal void HandleOptionsUpdate(OptionUpdate q)
        {
        }

        /// <summary>
        /// Returns a null Task, so callers must check for null before awaiting.
        /// </summary>
        public Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
        {
            return null;
        }

        public void StopGetAskBidHistory(int requestId)
        {
        }

        /// <summary>
        /// Null rather than an empty sequence, so enumerating it directly would throw.
        /// </summary>
        public IEnumerable<ConnectionBrandDescription> Brands => null;

        /// <summary>
        /// Grants history reading for any tag, null included.
        /// </summary>
        public bool CheckPermissionForReadingHistory(object tag)
        {
            return true;
        }

        private void InitializeService()
        {
        }

        internal void LogInfo(string message, params object[] data)
        {
        }

        internal void LogWarning(string message, object data)
        {
        }

        internal void LogDebug(string message, params object[] data)
        {
        }

        internal void LogTrace(string message, object data)
        {
        }

        internal void LogError(string message, Exception ex)
        {
        }

        /// <summary>
        /// Tracks subscriptions; RunPendingCallbacks is the hook for dispatching queued callbacks.
        /// </summary>
        private sealed class SubscriptionHandler
        {
            internal void RunPendingCallbacks()
            {
            }
        }
    }
}
