/*
 * Connects to and serves a datafeed built on a native dxFeed connection. Connect builds a Config
 * from endpoints in the subscription container, creates the EOD feature, clears the shared
 * price-per-contract tables, then opens the connection and sets a status. The native disconnect
 * callback leads to Disconnect(false), which closes the connection, resets the status and clears
 * the override maps. History and tick requests with no instrument are answered asynchronously with
 * ErrorDataNotSubscribed; others go to DatafeedHistoryFactory. Subscription methods only copy
 * option contract prices or log, and several interface methods return fixed results.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using com.dxfeed.api;
using com.dxfeed.native;
using ValbeZa.RalvoZa.Helper;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.RalvoZa
{
    public sealed partial class RalvoZaDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedTicks, IDatafeedLevel1,
        IDatafeedLevel2, IDatafeedTimeSales, IDatafeedAskBidHistory
    {
        public override DatafeedConnectionStatus ConnectionStatus
        {
            // The getter reads the connectionStatus field and the setter does nothing, so
            // assigning the property has no effect; this class changes status through
            // SetConnectionStatus.
            get { return connectionStatus; }
            protected set { }
        }

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.FirstBarDeviation;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            base.Initialize(connectParams);

            SetConnectionStatus(DatafeedConnectionStatus.None, "init", "none", null);
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            base.Connect(cancellationToken, isManualConnection);

            string historyServer = instance.subscriptionContainer["galHistoryServer"];
            if (!historyServer.ToLower().StartsWith("http://")
                && !historyServer.ToLower().StartsWith("https://")
                && !historyServer.ToLower().StartsWith("{socket}:"))
                historyServer = "{socket}:" + historyServer;
            var endpoint = Tuple.Create("", "");
            // The NDF credentials reuse the same pair as the main endpoint.
            var endpointNDF = endpoint;

            // True only when the NDF user name is non-blank after trimming.
            bool futureOptionsAccessible = !string.IsNullOrEmpty(endpointNDF.Item1.Trim());

            // Fixes the retry count at 100 and both connection limits at 100, and passes 200 as
            // the callback timeout.
            cfg = new Config(
                historyServer: historyServer,
                level1Server: instance.subscriptionContainer["galOnDemandEndpoint"],
                level2Server: instance.subscriptionContainer["galLevel2Endpoint"],
                timeSalesServer: instance.subscriptionContainer["galTimeAndSalesEndpoint"],
                eodServer: instance.subscriptionContainer["galEodEndpoint"],
                endpointUser: endpoint.Item1,
                endpointPass: endpoint.Item2,
                endpointNDFUser: endpointNDF.Item1,
                endpointNDFPass: endpointNDF.Item2,
                retries: 100,
                callbackTimeout: 200,
                maxConnectionsTotal: 100,
                maxConnectionsPerRoute: 100,
                futureOptionsAccessible: futureOptionsAccessible
            );

            log.Info("EOD server: " + cfg.EODServer);

            // Must come after cfg is built, since the EOD feature is constructed from it.
            eodFeature = new EOD(cfg);

            // Clears the three price tables so entries from an earlier connection are not reused
            // by Subscribe or counted by UnSubscribe.
            PricePerContractService.FUTURES_OPTIONS.Clear();
            PricePerContractService.FUTURES.Clear();
            PricePerContractService.OPTIONS.Clear();

            // The source cancels itself one minute after creation, and its token is handed to
            // ConnectToServer.
            var cancellator = new global::ValbeZa.Plugins.Tasks.AlroniaCancellationTokenSource();
            cancellator.CancelAfter(TimeSpan.FromMinutes(1));

            // On failure ConnectToServer has already set a status and disconnected, so neither
            // branch below runs.
            var connected = ConnectToServer(cancellator.Token);

            // When the connection attempt succeeded, only the first instance reports Connecting;
            // any other instance reports that limits are overflowed.
            if (AmIFirst && connected)
            {
                SetConnectionStatus(DatafeedConnectionStatus.Connecting, "connecting", "while",
                    null);
            }
            else if (connected)
            {
                SetConnectionStatus(DatafeedConnectionStatus.LimitsOverflowed, "limits", "overflowed",
                    string.Empty);
            }

            // Runs whether or not the connection succeeded.
            RicsAndConidsPriceSupport.Load();
        }

        /// <summary>
        /// A failed native connection is logged, reported according to whether this is the first
        /// instance, and followed by a manual-style disconnect; it returns false.
        /// </summary>
        private bool ConnectToServer(AlroniaCancellationToken cancellationToken)
        {
            try
            {
                // Success means only that the NativeConnection constructor did not throw. It uses
                // the prefixed history address and registers the disconnect and status-change
                // handlers.
                dxFeedConnection = new NativeConnection(cfg.HistoryServer, OnDisconnected, OnConnectionStatusChanged);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);

                if (AmIFirst)
                {
                    // The message is built lazily by a delegate. It names the EOD server when one
                    // is set, otherwise the history server, plus "EOD" or "Datafeed" depending on
                    // UseEOD.
                    SetConnectionStatus(DatafeedConnectionStatus.Disconnecting, "problem", "with",
                        () => string.Format("Connection {0} to {1} failed [3]",
                            cfg.EODServer ?? cfg.HistoryServer,
                            cfg.UseEOD ? "EOD" : "Datafeed"));
                }
                else
                {
                    SetConnectionStatus(DatafeedConnectionStatus.LimitsOverflowed, "limits", "overflowed",
                        string.Empty);
                }

                // The cleanup is passed as a manual disconnect.
                Disconnect(true);
                return false;
            }
        }

        /// <summary>
        /// Only logs the new native status; the datafeed's own status is not changed here.
        /// </summary>
        private void OnConnectionStatusChanged(IDxConnection connection,
            global::com.dxfeed.api.connection.ConnectionStatus oldStatus,
            global::com.dxfeed.api.connection.ConnectionStatus newStatus)
        {
            log.Info("Dxfeed status changed:" + newStatus);
        }

        /// <summary>
        /// Reports Disconnecting, then Disconnect(false) resets the status to None when this
        /// instance is the current Datafeed.
        /// </summary>
        private void OnDisconnected(IDxConnection connection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Disconnecting, "datafeed", "disconnecting",
                string.Empty);
            Disconnect(false);
        }

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public event EventHandler<Level1QuoteEventArgs> NewQuote;

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;

        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;

        /// <summary>
        /// The base disconnect runs first, then the native connection is closed. The status resets
        /// to None only when Datafeed refers to this instance, and the override maps are emptied.
        /// </summary>
        public override void Disconnect(bool isManualDisconnect)
        {
            base.Disconnect(isManualDisconnect);

            if (dxFeedConnection != null)
                dxFeedConnection.Disconnect();

            if (Datafeed == this)
                SetConnectionStatus(DatafeedConnectionStatus.None, "init", "none", null);

            if (overrideMaps.Count > 0)
            {
                overrideMaps.Clear();
            }
        }

        /// <summary>
        /// Every request is treated as supported and returned unchanged.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return request;
        }

        /// <summary>
        /// A missing instrument is answered on another thread via ThreadHelper.AsyncCall, with
        /// ErrorDataNotSubscribed and null data; a null callback is tolerated. Any other request
        /// goes to the history factory under the same id.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            if (request.Instrument == null)
            {
                ThreadHelper.AsyncCall(() =>
                {
                    callback?.Invoke(requestId,
                        new DatafeedHistoryStatusItem(requestId,
                            false,
                            DatafeedHistoryStatus.ErrorDataNotSubscribed),
                        null);
                });
            }
            else
            {
                DatafeedHistoryFactory.StartAsyncGetHistory(requestId, request, callback);
            }
        }

        public void StopAsyncGet(int requestId)
        {
            DatafeedHistoryFactory.StopAsyncGet(requestId);
        }

        public DatafeedLimits GetDatafeedLimits()
        {
            // Falls back to a default DatafeedLimits when no policy limits are set.
            return PolicyDatafeedLimits ?? new DatafeedLimits();
        }

        /// <summary>
        /// Follows the same rule as AsyncGetHistory: a null instrument yields an asynchronous
        /// ErrorDataNotSubscribed, and anything else goes to the factory.
        /// </summary>
        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback)
        {
            if (instrument == null)
            {
                ThreadHelper.AsyncCall(() =>
                {
                    callback?.Invoke(requestId,
                        new DatafeedHistoryStatusItem(requestId,
                            false,
                            DatafeedHistoryStatus.ErrorDataNotSubscribed),
                        null);
                });
            }
            else
            {
                DatafeedHistoryFactory.StartAsyncGetTicks(requestId, instrument, fromDateTime, toDateTime, callback);
            }
        }

        public void StopAsyncGetTicks(int requestId)
        {
            DatafeedHistoryFactory.StopAsyncGetTicks(requestId);
        }

        /// <summary>
        /// Only options are affected. Their price per contract is looked up by type and symbol and
        /// converted from double to decimal; when the lookup fails the instrument is left as it
        /// was.
        /// </summary>
        public void Subscribe(Instrument instrument)
        {
            string symbol = instrument.Symbol;

            if (instrument.InstrumentType == InstrumentType.Option)
            {
                double pricePerContract;
                if (PricePerContractService.TryGetPricePerContract(instrument.InstrumentType, symbol, out pricePerContract))
                    instrument.PricePerContract = (decimal)pricePerContract;
            }
        }

        /// <summary>
        /// Removes the symbol from each of the three price tables. For example, a symbol found only
        /// in FUTURES gives count 1 and InActive, while a symbol found nowhere gives
        /// ActiveElsewhere.
        /// </summary>
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            int count = 0;

            if (PricePerContractService.FUTURES_OPTIONS.ContainsKey(instrument.Symbol))
            {
                PricePerContractService.FUTURES_OPTIONS.Remove(instrument.Symbol);
                count++;
            }

            if (PricePerContractService.FUTURES.ContainsKey(instrument.Symbol))
            {
                PricePerContractService.FUTURES.Remove(instrument.Symbol);
                count++;
            }

            if (PricePerContractService.OPTIONS.ContainsKey(instrument.Symbol))
            {
                PricePerContractService.OPTIONS.Remove(instrument.Symbol);
                count++;
            }

            if (count > 0)
                return SubscribeType.InActive;

            return SubscribeType.ActiveElsewhere;
        }

        /// <summary>
        /// Applies the same option pricing as Subscribe, then logs with InstanceId first ({1}) and
        /// the instrument second ({0}).
        /// </summary>
        public void SubscribeLevel2(Instrument instrument)
        {
            string symbol = instrument.Symbol;

            if (instrument.InstrumentType == InstrumentType.Option)
            {
                double pricePerContract;
                if (PricePerContractService.TryGetPricePerContract(instrument.InstrumentType, symbol, out pricePerContract))
                    instrument.PricePerContract = (decimal)pricePerContract;
            }

            log.Debug("{1}SubscribeLevel2: {0}", instrument, InstanceId);
        }

        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            // Always reports InActive without changing any state.
            return SubscribeType.InActive;
        }

        public void SubscribeTimeSales(Instrument instrument)
        {
            log.Debug("{1}SubscribeTimeSales: {0}", instrument, InstanceId);
        }

        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {
            return SubscribeType.InActive;
        }

        /// <summary>
        /// Returns an already completed task whose result is null.
        /// </summary>
        public Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
        {
            return Task.FromResult<AskBidHistoryData>(null);
        }

        public void StopGetAskBidHistory(int requestId)
        {
        }

        private void OnConnectionEvent(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Polls every 100 ms on a task while queued messages wait with no connection, or while the
        /// message thread is still alive. The result is always true once polling ends.
        /// </summary>
        private Task<bool> WaitForMessageQueue()
        {
            return Task.Factory.StartNew(() =>
            {
                while ((msgQueue != null && msgQueue.Count > 0 && !Connected) ||
                       (msgThreadRunner != null && msgThreadRunner.IsAlive))
                {
                    Thread.Sleep(100);
                }

                return true;
            });
        }

        internal IDxSubscription CreateSnapshotSubscription(global::com.dxfeed.api.data.EventType eventType, DateTime time, IDxSnapshotListener listener, string symbol, TimeSpan timeout)
        {
            // Returns null without creating a subscription, so callers receive no subscription
            // object.
            return null;
        }

        internal IDxSubscription CreateSubscription(global::com.dxfeed.api.data.EventType eventType, global::com.dxfeed.api.data.EventSubscriptionFlag flags, IDxEventListener listener)
        {
            return null;
        }

        internal IDxSubscription CreateTimeSubscription(global::com.dxfeed.api.data.EventType eventType, DateTime time, global::com.dxfeed.api.data.EventSubscriptionFlag flags, IDxEventListener listener)
        {
            return null;
        }

        internal IDxPriceLevelBook CreatePriceLevelBook(string symbol, IDxPriceLevelBookListener listener)
        {
            // Returns null, so no price level book is created.
            return null;
        }

        private void ReleaseResources()
        {
        }
    }
}
