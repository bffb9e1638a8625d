/*
 * Bridges the IBApi (TWS API) client library to the rest of the program. The class is the EWrapper
 * that its EClientSocket calls back, and it turns each callback into an EventArgs object for
 * handlers registered through the Add/Remove methods or the few event properties. Outgoing work
 * goes the other way: the public Request, Cancel and Place methods wrap a socket call in a
 * delegate and hand it to QueueClientAction instead of calling the socket at once. Incoming
 * callbacks build an EventInvoker that captures the current handler delegate and queue it the same
 * way. The pendingInvokers and deferredInvokers lists are run by ProcessQueuedInvokers, which
 * DispatchQueuedInvokers marshals onto the ISynchronizeInvoke target given to the constructor.
 * ScheduleRequest must run first: it connects, starts a background reader thread and a one-second
 * heartbeat, while Connect and Dispose stop the heartbeat and disconnect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using ValbeZa.Helper.Datafeed;
using ValbeZa.IBDatafeed.SessionEvents;
using ValbeZa.IBDatafeed.TwsApi;
using ValbeZa.Plugins.Tasks;
using IBApi;

namespace InteractiveBrokersBridge
{
    internal sealed partial class TwsEventWrapper : IBApi.EWrapper, IDisposable
    {
        /// <summary>
        /// Invokers that ProcessQueuedInvokers runs first and then clears. DispatchQueuedInvokers
        /// also uses this list as its lock object and keeps marshalling while it is non-empty, so
        /// the list's count decides how long a dispatch lasts.
        /// </summary>
        private readonly List<TwsEventWrapper.EventInvokerBase> pendingInvokers;
        /// <summary>
        /// Invokers that ProcessQueuedInvokers runs only after every pending invoker of the same
        /// pass has run, then clears; anything placed here fires after the pending batch of that
        /// pass.
        /// </summary>
        private readonly List<TwsEventWrapper.EventInvokerBase> deferredInvokers;
        /// <summary>
        /// Set true by ReadMessagesLoop when it begins on its own thread and false when it leaves,
        /// on both the normal and the exception exit. ScheduleRequest reads it to decide whether to
        /// start another reader thread. It is volatile so a write on the reader thread is seen by
        /// the connecting thread.
        /// </summary>
        private volatile bool isReaderRunning;
        /// <summary>
        /// Set true only at the end of a ScheduleRequest whose eConnect did not throw, and set
        /// false as the first step of Connect.
        /// </summary>
        private volatile bool isConnected;
        /// <summary>
        /// Target that DispatchQueuedInvokers uses to run ProcessQueuedInvokers.
        /// ISynchronizeInvoke.Invoke blocks the caller until the delegate has finished on the
        /// target's thread, which the dispatch loop relies on before it checks the list again.
        /// </summary>
        private ISynchronizeInvoke syncInvoker;
        /// <summary>
        /// Fires OnHeartbeat immediately and then every 1000 ms once ScheduleRequest creates it.
        /// Connect disposes it and sets it to null; Dispose only disposes it.
        /// </summary>
        private Timer heartbeatTimer;
        /// <summary>
        /// Built once in the constructor from two AppContext settings. ProcessPendingMessages runs
        /// each message drain through its Execute method, and Dispose disposes it.
        /// </summary>
        private readonly ActionThrottler throttler;
        /// <summary>
        /// One signal object shared by the client socket and the reader, which is why the
        /// constructor creates it before either of them. ReadMessagesLoop and the thread started by
        /// RunSignalLoop both block on its waitForSignal.
        /// </summary>
        private readonly EReaderMonitorSignal readerSignal;
        /// <summary>
        /// Worker thread that RunSignalLoop starts on each round and joins before draining
        /// messages; Connect sets the reference to null.
        /// </summary>
        private Thread signalThread;
        /// <summary>
        /// Outgoing side of the API. It is created with this instance as its EWrapper, so every
        /// reply the reader decodes comes back through the explicit EWrapper methods of this class.
        /// </summary>
        private readonly EClientSocket clientSocket;
        /// <summary>
        /// Decodes messages the socket has received; each processMsgs call invokes the matching
        /// EWrapper method on whatever thread makes the call.
        /// </summary>
        private readonly EReader reader;
        /// <summary>
        /// Exists only while RunSignalLoop is running, and StopSignalLoop sets it to end the
        /// current waiting thread. It is volatile so StopSignalLoop, called from another thread,
        /// sees the instance RunSignalLoop created and, after the loop ends, its null.
        /// </summary>
        private volatile ManualResetEventSlim stopSignal;
        /// <summary>
        /// One delegate field per callback kind. Each starts null and is combined and split by its
        /// Add/Remove method or event accessor; where a callback raises an event, it reads the
        /// field at that moment and hands it to RaiseEvent, so a field still null then yields an
        /// invoker that does nothing.
        /// </summary>
        private EventHandler<ErrMsgEventArgs> errorHandler;
        private EventHandler<CurrentTimeEventArgs> currentTimeHandler;
        private EventHandler<TickPriceEventArgs> tickPriceHandler;
        private EventHandler<TickSizeEventArgs> tickSizeHandler;
        private EventHandler<TickStringEventArgs> tickStringHandler;
        private EventHandler<TickGenericEventArgs> tickGenericHandler;
        private EventHandler<TickEfpEventArgs> tickEfpHandler;
        private EventHandler<DeltaNeutralValidationEventArgs> deltaNeutralValidationHandler;
        private EventHandler<TickOptionComputationEventArgs> tickOptionComputationHandler;
        private EventHandler<TickSnapshotEndEventArgs> tickSnapshotEndHandler;
        private EventHandler<NextValidIdEventArgs> nextValidIdHandler;
        private EventHandler<ManagedAccountsEventArgs> managedAccountsHandler;
        private EventHandler<ConnectionClosedEventArgs> connectionClosedHandler;
        private EventHandler<AccountSummaryEventArgs> accountSummaryHandler;
        private EventHandler<AccountSummaryEndEventArgs> accountSummaryEndHandler;
        private EventHandler<BondContractDetailsEventArgs> bondContractDetailsHandler;
        private EventHandler<UpdateAccountValueEventArgs> updateAccountValueHandler;
        private EventHandler<UpdatePortfolioEventArgs> updatePortfolioHandler;
        private EventHandler<UpdateAccountTimeEventArgs> updateAccountTimeHandler;
        private EventHandler<AccountDownloadEndEventArgs> accountDownloadEndHandler;
        private EventHandler<OrderStatusEventArgs> orderStatusHandler;
        private EventHandler<OpenOrderEventArgs> openOrderHandler;
        private EventHandler<OpenOrderEndEventArgs> openOrderEndHandler;
        private EventHandler<ContractDetailsEventArgs> contractDetailsHandler;
        private EventHandler<ContractDetailsEndEventArgs> contractDetailsEndHandler;
        private EventHandler<ExecDetailsEventArgs> execDetailsHandler;
        private EventHandler<ExecDetailsEndEventArgs> execDetailsEndHandler;
        private EventHandler<CommissionReportEventArgs> commissionReportHandler;
        private EventHandler<FundamentalDataEventArgs> fundamentalDataHandler;
        private EventHandler<HistoricalDataEventArgs> historicalDataHandler;
        private EventHandler<HistoricalDataUpdateEventArgs> historicalDataUpdateHandler;
        private EventHandler<MarketDataTypeEventArgs> marketDataTypeHandler;
        private EventHandler<UpdateMktDepthEventArgs> updateMktDepthHandler;
        private EventHandler<UpdateMktDepthL2EventArgs> updateMktDepthL2Handler;
        private EventHandler<UpdateNewsBulletinEventArgs> updateNewsBulletinHandler;
        private EventHandler<PositionEventArgs> positionHandler;
        private EventHandler<PositionEndEventArgs> positionEndHandler;
        private EventHandler<RealtimeBarEventArgs> realtimeBarHandler;
        private EventHandler<ScannerParametersEventArgs> scannerParametersHandler;
        private EventHandler<ScannerDataEventArgs> scannerDataHandler;
        private EventHandler<ScannerDataEndEventArgs> scannerDataEndHandler;
        private EventHandler<ReceiveFAEventArgs> receiveFAHandler;
        private EventHandler<VerifyMessageAPIEventArgs> verifyMessageApiHandler;
        private EventHandler<VerifyCompletedEventArgs> verifyCompletedHandler;
        private EventHandler<VerifyAndAuthMessageAPIEventArgs> verifyAndAuthMessageApiHandler;
        private EventHandler<VerifyAndAuthCompletedEventArgs> verifyAndAuthCompletedHandler;
        private EventHandler<DisplayGroupListEventArgs> displayGroupListHandler;
        private EventHandler<DisplayGroupUpdatedEventArgs> displayGroupUpdatedHandler;
        private EventHandler<EventArgs> connectAckHandler;
        private EventHandler<PositionMultiEventArgs> positionMultiHandler;
        private EventHandler<PositionMultiEndEventArgs> positionMultiEndHandler;
        private EventHandler<AccountUpdateMultiEventArgs> accountUpdateMultiHandler;
        private EventHandler<AccountUpdateMultiEndEventArgs> accountUpdateMultiEndHandler;
        private EventHandler<SecurityDefinitionOptionParameterEventArgs> securityDefinitionOptionParameterHandler;
        private EventHandler<SecurityDefinitionOptionParameterEndEventArgs> securityDefinitionOptionParameterEndHandler;
        private EventHandler<SoftDollarTiersEventArgs> softDollarTiersHandler;
        private EventHandler<FamilyCodesEventArgs> familyCodesHandler;
        private EventHandler<SymbolSamplesEventArgs> symbolSamplesHandler;
        private EventHandler<MktDepthExchangesEventArgs> mktDepthExchangesHandler;
        private EventHandler<TickNewsEventArgs> tickNewsHandler;
        private EventHandler<SmartComponentsEventArgs> smartComponentsHandler;
        private EventHandler<TickReqParamsEventArgs> tickReqParamsHandler;
        private EventHandler<NewsProvidersEventArgs> newsProvidersHandler;
        private EventHandler<NewsArticleEventArgs> newsArticleHandler;
        private EventHandler<HistoricalNewsEventArgs> historicalNewsHandler;
        private EventHandler<HistoricalNewsEndEventArgs> historicalNewsEndHandler;
        private EventHandler<HeadTimestampEventArgs> headTimestampHandler;
        private EventHandler<HistogramDataEventArgs> histogramDataHandler;
        private EventHandler<RerouteMktDataReqEventArgs> rerouteMktDataReqHandler;
        private EventHandler<RerouteMktDepthReqEventArgs> rerouteMktDepthReqHandler;
        private EventHandler<MarketRuleEventArgs> marketRuleHandler;
        private EventHandler<PnlEventArgs> pnlHandler;
        private EventHandler<PnlSingleEventArgs> pnlSingleHandler;
        private EventHandler<HistoricalTicksEventArgs> historicalTicksHandler;
        private EventHandler<HistoricalTicksBidAskEventArgs> historicalTicksBidAskHandler;
        private EventHandler<HistoricalTicksLastEventArgs> historicalTicksLastHandler;
        private EventHandler<TickByTickAllLastEventArgs> tickByTickAllLastHandler;
        private EventHandler<TickByTickBidAskEventArgs> tickByTickBidAskHandler;
        private EventHandler<TickByTickMidPointEventArgs> tickByTickMidPointHandler;
        private EventHandler<OrderBoundEventArgs> orderBoundHandler;
        private EventHandler<CompletedOrderEventArgs> completedOrderHandler;
        private EventHandler<EventArgs> completedOrdersEndHandler;
        private EventHandler<GeneralMessageEventArgs> replaceFaEndHandler;
        private EventHandler<GeneralMessageEventArgs> wshMetaDataHandler;
        private EventHandler<GeneralMessageEventArgs> wshEventDataHandler;
        private EventHandler<HistoricalSessionsEventArgs> historicalScheduleHandler;
        private EventHandler<GeneralMessageEventArgs> userInfoHandler;

        /// <summary>
        /// Hands callers inside the assembly the socket itself, so calls made on it skip
        /// QueueClientAction and run at once on the caller's thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EClientSocket GetClientSocket()
        {
            return this.clientSocket;
        }

        /// <summary>
        /// Returns the shared reader; calling processMsgs on it dispatches callbacks on the calling
        /// thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EReader GetReader()
        {
            return this.reader;
        }

        /// <summary>
        /// Carries both errors reported by the API and local failures from connecting,
        /// disconnecting, the reader loops and the heartbeat. Like OpenOrderEnd, ExecDetailsEnd,
        /// PositionEnd and MarketRule, it is exposed as an event with explicit accessors instead of
        /// Add/Remove methods; both forms edit a private field with the same delegate arithmetic.
        /// </summary>
        public event EventHandler<ErrMsgEventArgs> Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.errorHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.errorHandler -= value;
            }
        }

        /// <summary>
        /// Exceptions thrown inside the library keep their message as the text and travel as the
        /// exception of the args, so handlers can inspect the original stack.
        /// </summary>
        void IBApi.EWrapper.error(Exception e)
        {
            this.RaiseError(e.Message, e);
        }

        /// <summary>
        /// Plain-text errors from the library carry no exception object in the args.
        /// </summary>
        void IBApi.EWrapper.error(string str)
        {
            this.RaiseError(str, null);
        }

        /// <summary>
        /// The request id and errorCode are passed on with the text built from errorCode and
        /// errorMsg; advancedOrderRejectJson is not.
        /// </summary>
        void IBApi.EWrapper.error(int id, int errorCode, string errorMsg, string advancedOrderRejectJson)
        {
            // Handlers see the text that FormatErrorMessage builds from the code and message, not
            // errorMsg on its own, and the exception slot is left null.
            this.RaiseEvent<ErrMsgEventArgs>(this.errorHandler, new ErrMsgEventArgs(id, errorCode, FormatErrorMessage(errorCode, errorMsg), null));
        }

        /// <summary>
        /// Creates the shared signal, socket and reader and the throttler. The order of
        /// construction matters: the signal must exist before the socket and the reader that share
        /// it, and the reader needs the socket. Nothing is connected here; ScheduleRequest does
        /// that later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TwsEventWrapper(ISynchronizeInvoke synchronizingObject)
        {
            this.pendingInvokers = new List<TwsEventWrapper.EventInvokerBase>();
            this.deferredInvokers = new List<TwsEventWrapper.EventInvokerBase>();
            // Created first because both the socket and the reader below take this same instance.
            this.readerSignal = new EReaderMonitorSignal();
            // Stored before the socket exists, so the dispatch target is in place before any
            // callback could be produced.
            this.SetSynchronizingObject(synchronizingObject);
            // Passing this instance makes the socket call back into the EWrapper methods below.
            this.clientSocket = new EClientSocket(this, this.readerSignal);
            this.reader = new EReader(this.clientSocket, this.readerSignal);
            // The interval comes from AppContext key initialBatchSizeMs, defaulting to 500 ms and
            // never below 50: a value of 20 becomes 50, 800 stays 800, and an unset key gives 500.
            // The batch cap comes from maxBatchSize with a default of 10000. Both keys are read
            // with 'as int?', so a value stored as a string or any type other than a boxed int
            // counts as unset and falls back to its default.
            this.throttler = new ActionThrottler(TimeSpan.FromMilliseconds(Math.Max(AppContext.GetData("initialBatchSizeMs") as int? ?? 500, 50)), AppContext.GetData("maxBatchSize") as int? ?? 10000);
        }

        /// <summary>
        /// Opens the connection and starts the background work that keeps it serviced. The token is
        /// checked before anything else, so a null token throws ArgumentNullException without
        /// touching the socket. host, port and clientId go straight to eConnect.
        /// </summary>
        public void ScheduleRequest(string host, int port, int clientId, bool isRetry, AlroniaCancellationToken cancellationToken)
        {
            if (cancellationToken is null)
            {
                throw new ArgumentNullException(nameof(cancellationToken));
            }

            try
            {
                // Connects synchronously on the calling thread; the reader thread and heartbeat
                // are started only after this returns.
                this.clientSocket.eConnect(host, port, clientId);
            }
            catch (Exception e)
            {
                // A connect failure is first raised as an Error event and then rethrown, so the
                // caller sees the exception and no reader thread, heartbeat or connected flag is
                // set up.
                this.RaiseError(e.Message, e);
                throw;
            }

            // The flag is set by the new thread once it starts running, so this check skips
            // starting a thread only while an earlier reader loop is still inside its loop.
            if (!this.isReaderRunning)
            {
                ThreadStart threadStart = delegate ()
                {
                    // The loop runs until the socket reports it is disconnected, so the thread's
                    // life follows the connection.
                    this.ReadMessagesLoop();
                };
                Thread thread = new Thread(threadStart);
                // A background thread does not keep the process alive after the foreground threads
                // end.
                thread.IsBackground = true;
                thread.Start();
            }

            // Due time 0 and period 1000 ms: the first heartbeat fires right away and then about
            // once a second, each one sending reqCurrentTime, whose answer returns through the
            // currentTime callback. A new timer is assigned on every call of this method.
            this.heartbeatTimer = new Timer(delegate (object state)
            {
                this.OnHeartbeat(state, EventArgs.Empty);
            }, null, 0, 1000);
            // Set last, so the flag reads true only after the connect succeeded and the reader and
            // heartbeat were started.
            this.isConnected = true;
        }

        /// <summary>
        /// Tears the session down: it clears the connected flag, stops the heartbeat and
        /// disconnects the socket, in that order. Once eDisconnect makes IsConnected false,
        /// ReadMessagesLoop and RunSignalLoop leave their loops at their next check of IsConnected.
        /// </summary>
        public void Connect()
        {
            this.isConnected = false;
            if (this.heartbeatTimer != null)
            {
                // Disposed and nulled before disconnecting, and the null check lets this method
                // run when no timer was ever created.
                this.heartbeatTimer.Dispose();
                this.heartbeatTimer = null;
            }

            try
            {
                // A disconnect failure is raised as an Error event and rethrown; at that point the
                // timer is already gone and signalThread keeps its old reference.
                this.clientSocket.eDisconnect();
            }
            catch (Exception e)
            {
                this.RaiseError(e.Message, e);
                throw;
            }

            // Only the reference is dropped; the thread object itself is not touched here.
            this.signalThread = null;
        }

        /// <summary>
        /// Body of the background thread started by ScheduleRequest. Each pass blocks until the
        /// shared signal is issued and then lets the reader dispatch the messages waiting, so most
        /// callbacks of this class run on this thread. The loop ends once the socket reports it is
        /// disconnected, or when either call throws, after the exception is raised as an Error
        /// event. The flag is cleared on both exits so a later ScheduleRequest starts a fresh
        /// thread.
        /// </summary>
        private void ReadMessagesLoop()
        {
            // Set from inside the thread, so the flag turns true only after the thread has
            // actually started.
            this.isReaderRunning = true;
            try
            {
                while (this.clientSocket.IsConnected())
                {
                    // Blocks until the socket side issues the shared signal, so the loop does not
                    // spin while no data has arrived.
                    this.readerSignal.waitForSignal();
                    // Dispatches every decoded message to the EWrapper methods below on this
                    // thread.
                    this.reader.processMsgs();
                }
            }
            catch (Exception e)
            {
                // Catching here keeps an exception from escaping the thread, and the Error event
                // receives it instead.
                this.RaiseError(e.Message, e);
            }

            // Reached after both a normal and an exception exit, since the catch does not rethrow.
            this.isReaderRunning = false;
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. It sends reqCurrentTime directly on the
        /// socket, not through QueueClientAction, and reports a failure, such as a closed socket,
        /// as an Error event; an unhandled exception in a timer callback would end the process.
        /// </summary>
        private void OnHeartbeat(object o, EventArgs ea)
        {
            try
            {
                this.clientSocket.reqCurrentTime();
            }
            catch (Exception e)
            {
                this.RaiseError(e.Message, e);
            }
        }

        /// <summary>
        /// Stops the heartbeat, disposes the throttler and disconnects, in that order. Any
        /// exception from these steps is raised as an Error event and not thrown, so a failure in
        /// an early step skips the later ones: if disposing the throttler throws, eDisconnect is
        /// never called.
        /// </summary>
        void IDisposable.Dispose()
        {
            try
            {
                // Unlike Connect, the timer is disposed but the field keeps its reference.
                if (this.heartbeatTimer != null)
                {
                    this.heartbeatTimer.Dispose();
                }

                if (this.throttler != null)
                {
                    this.throttler.Dispose();
                }

                // Called even if the socket was never connected; any exception goes to the catch
                // below.
                this.clientSocket.eDisconnect();
            }
            catch (Exception e)
            {
                this.RaiseError(e.Message, e);
            }
        }

        /// <summary>
        /// Stores the target as given. A null target is stored too, and DispatchQueuedInvokers
        /// would then throw NullReferenceException as soon as it finds pending invokers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSynchronizingObject(ISynchronizeInvoke classInstance)
        {
            this.syncInvoker = classInstance;
        }

        /// <summary>
        /// Drains the reader inside the throttler's Execute. A SocketException with WouldBlock
        /// means the non-blocking socket had nothing ready, so the drain yields the thread and
        /// tries again. num counts failed attempts and the loop stops when it reaches 1000, so at
        /// most 1000 processMsgs calls are made. Trace: the first call fails, num becomes 1, a
        /// retry follows; the retry succeeds, flag becomes false and the loop exits. After 1000
        /// WouldBlock failures the loop ends without raising anything. Any other exception ends the
        /// drain and is raised as an Error event.
        /// </summary>
        private void ProcessPendingMessages()
        {
            this.throttler.Execute(delegate
            {
                // Counts failed attempts only; a successful call leaves it unchanged and ends the
                // loop.
                int num = 0;
                // True only right after a WouldBlock failure, which is the sole case that repeats
                // the loop.
                bool flag = false;
                try
                {
                    do
                    {
                        try
                        {
                            // Dispatches decoded messages to the callbacks on the thread that the
                            // throttler runs this delegate on.
                            this.reader.processMsgs();
                            // Cleared after a successful pass so the do-while ends.
                            flag = false;
                        }
                        catch (SocketException ex) when (ex.SocketErrorCode == SocketError.WouldBlock)
                        {
                            flag = true;
                            // Gives another ready thread the processor before the retry instead of
                            // spinning at once.
                            Thread.Yield();
                        }
                    } while (flag && ++num < 1000);
                }
                catch (Exception e)
                {
                    // Reached for any exception other than WouldBlock, including ones thrown by
                    // callbacks during processMsgs.
                    this.RaiseError(e.Message, e);
                }
            });
        }

        /// <summary>
        /// Alternates between waiting and draining until the socket disconnects. Each round resets
        /// stopSignal, starts a background thread that waits on the reader signal and then up to 50
        /// ms on stopSignal until stopSignal is set, joins that thread, and only then drains
        /// messages through ProcessPendingMessages. So each StopSignalLoop call releases one drain,
        /// and the next round waits again. When IsConnected is false after a drain, the event is
        /// disposed and the field nulled, so a later StopSignalLoop does nothing.
        /// </summary>
        private void RunSignalLoop()
        {
            // Created before the first round so StopSignalLoop has an instance to set from the
            // start.
            stopSignal = new ManualResetEventSlim(false);
            do
            {
                // Reset at the start of each round so a Set from the previous round does not end
                // the new thread at once.
                stopSignal.Reset();
                signalThread = new Thread(delegate ()
                {
                    while (!stopSignal.IsSet)
                    {
                        // Blocks until the socket side signals, exactly as ReadMessagesLoop does.
                        readerSignal.waitForSignal();
                        // After each reader signal the thread waits up to 50 ms for stopSignal;
                        // the loop exits only once a signal has come and stopSignal is set, so a
                        // Set made while the thread sits in waitForSignal takes effect after the
                        // next reader signal.
                        stopSignal.Wait(50);
                    }
                });
                // Background, so a thread still blocked in waitForSignal does not keep the process
                // alive.
                signalThread.IsBackground = true;
                signalThread.Start();
                // Join blocks this loop until the waiting thread has exited, so draining never
                // overlaps the wait.
                signalThread.Join();
                // The drain runs on this loop's thread, after the waiting thread has ended.
                ProcessPendingMessages();
            } while (clientSocket.IsConnected());
            if (stopSignal != null)
            {
                // The event is disposed only after the last round, when no waiting thread is left
                // to use it.
                stopSignal.Dispose();
            }
            stopSignal = null;
        }

        /// <summary>
        /// Its object parameter is ignored. The null-conditional call makes it do nothing when no
        /// signal loop is running, since stopSignal is null before the first RunSignalLoop and
        /// after it ends.
        /// </summary>
        private void StopSignalLoop(object obj)
        {
            stopSignal?.Set();
        }

        /// <summary>
        /// Captures the handler delegate and the args now and queues their invocation through
        /// QueueClientAction. Delegates are immutable, so the invoker keeps the handler list as it
        /// was at this call: a handler added after this point is not called for this event, and one
        /// removed after it still is. A null handler, meaning no subscribers at that moment, still
        /// produces a queued invoker that then does nothing.
        /// </summary>
        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs args) where TEventArgs : EventArgs
        {
            TwsEventWrapper.EventInvokerBase invoker = new TwsEventWrapper.EventInvoker<TEventArgs>(handler, args);
            // The lambda closes over the invoker alone, so the args object built by the callback
            // is the one handlers receive.
            this.QueueClientAction(delegate
            {
                invoker.Invoke();
            });
        }

        /// <summary>
        /// The id and code of the error arguments are 0. Only the message and the
        /// optional exception carry information.
        /// </summary>
        private void RaiseError(string message, Exception exception)
        {
            this.RaiseEvent<ErrMsgEventArgs>(this.errorHandler, new ErrMsgEventArgs(0, 0, message, exception));
        }

        /// <summary>
        /// Sends two subscriptions directly on the socket, without QueueClientAction: an account
        /// summary under request id 9001 for group All with the listed tags, and all positions.
        /// Replies arrive through accountSummary, accountSummaryEnd, position and positionEnd, and
        /// the summary rows carry 9001 as their reqId.
        /// </summary>
        private void RequestAccountSummaryAndPositions()
        {
            this.clientSocket.reqAccountSummary(9001, "All", "AccountType,NetLiquidation,TotalCashValue,SettledCash,AccruedCash,BuyingPower,EquityWithLoanValue,PreviousEquityWithLoanValue,GrossPositionValue,RegTEquity,RegTMargin,SMA,InitMarginReq,MaintMarginReq,AvailableFunds,ExcessLiquidity,Cushion,FullInitMarginReq,FullMaintMarginReq,FullAvailableFunds,FullExcessLiquidity,LookAheadNextChange,LookAheadInitMarginReq,LookAheadMaintMarginReq,LookAheadAvailableFunds,LookAheadExcessLiquidity,HighestSeverity,DayTradesRemaining,Leverage");
            // Sent right after the summary request, so position rows and summary rows can arrive
            // interleaved.
            this.clientSocket.reqPositions();
        }

        /// <summary>
        /// Like the other Request, Cancel and Place methods below, it only wraps the socket call in
        /// a delegate for QueueClientAction. The closure captures the references, so a Contract or
        /// option list the caller changes before the delegate runs is sent in its changed state.
        /// Replies arrive through tickPrice, tickSize, tickString and tickGeneric with requestId as
        /// the ticker id.
        /// </summary>
        public void RequestMarketData(int requestId, Contract contract, string genericTickList, bool snapshot, bool regulatorySnapshot, List<TagValue> mktDataOptions)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqMktData(requestId, contract, genericTickList, snapshot, regulatorySnapshot, mktDataOptions);
            });
        }

        /// <summary>
        /// Results arrive as contractDetails calls with this id and are closed by
        /// contractDetailsEnd.
        /// </summary>
        public void RequestContractDetails(int requestId, Contract contract)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqContractDetails(requestId, contract);
            });
        }

        /// <summary>
        /// Results arrive through securityDefinitionOptionParameter with this id and are closed by
        /// securityDefinitionOptionParameterEnd.
        /// </summary>
        public void RequestSecurityDefinitionOptionParameters(int requestId, string underlyingSymbol, string futFopExchange, string underlyingSecType, int underlyingConId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqSecDefOptParams(requestId, underlyingSymbol, futFopExchange, underlyingSecType, underlyingConId);
            });
        }

        /// <summary>
        /// optionPrice and underPrice are passed unchanged; the server computes the volatility and
        /// answers under requestId.
        /// </summary>
        public void CalculateImpliedVolatility(int requestId, Contract contract, double optionPrice, double underPrice, List<TagValue> options)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.calculateImpliedVolatility(requestId, contract, optionPrice, underPrice, options);
            });
        }

        /// <summary>
        /// volatility and underPrice are passed unchanged; the server computes the option price and
        /// answers under requestId.
        /// </summary>
        public void CalculateOptionPrice(int requestId, Contract contract, double volatility, double underPrice, List<TagValue> options)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.calculateOptionPrice(requestId, contract, volatility, underPrice, options);
            });
        }

        /// <summary>
        /// Bars arrive through historicalData, and the end of the set through historicalDataEnd,
        /// which hands only requestId to CompleteRequest. With keepUpToDate true, later bar updates
        /// come through historicalDataUpdate under the same id.
        /// </summary>
        public void RequestHistoricalData(int requestId, Contract contract, string endDateTime, string duration, string barSize, string whatToShow, int useRth, int formatDate, bool keepUpToDate, List<TagValue> chartOptions)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqHistoricalData(requestId, contract, endDateTime, duration, barSize, whatToShow, useRth, formatDate, keepUpToDate, chartOptions);
            });
        }

        /// <summary>
        /// Rows arrive through updateMktDepth or updateMktDepthL2, where the price becomes a float
        /// and the size an int.
        /// </summary>
        public void RequestMarketDepth(int requestId, Contract contract, int numRows, bool isSmartDepth, List<TagValue> options)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqMarketDepth(requestId, contract, numRows, isSmartDepth, options);
            });
        }

        /// <summary>
        /// Bars arrive through realtimeBar with this id, with their time kept as Unix seconds.
        /// </summary>
        public void RequestRealTimeBars(int requestId, Contract contract, int barSize, string whatToShow, bool useRth, List<TagValue> chartOptions)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqRealTimeBars(requestId, contract, barSize, whatToShow, useRth, chartOptions);
            });
        }

        /// <summary>
        /// Stops the tick stream started by RequestMarketData with the same id.
        /// </summary>
        public void CancelMarketData(int requestId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.cancelMktData(requestId);
            });
        }

        /// <summary>
        /// Passes false as the smart-depth flag; SetSnapshotFlag sends the same cancel with a flag
        /// chosen by the caller.
        /// </summary>
        public void CancelMarketDepth(int requestId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.cancelMktDepth(requestId, false);
            });
        }

        /// <summary>
        /// The queued call is cancelMktDepth, so this ends the depth subscription for requestId,
        /// with isSmartDepth forwarded as the cancel's smart-depth flag.
        /// </summary>
        public void SetSnapshotFlag(int requestId, bool isSmartDepth)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.cancelMktDepth(requestId, isSmartDepth);
            });
        }

        /// <summary>
        /// Results arrive through historicalTicks, historicalTicksBidAsk or historicalTicksLast
        /// depending on whatToShow, each batch with a done flag.
        /// </summary>
        public void RequestHistoricalTicks(int requestId, Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRth, bool ignoreSize, List<TagValue> miscOptions)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqHistoricalTicks(requestId, contract, startDateTime, endDateTime, numberOfTicks, whatToShow, useRth, ignoreSize, miscOptions);
            });
        }

        /// <summary>
        /// The order's later state changes come back through orderStatus under the same id.
        /// </summary>
        public void CancelOrder(int orderId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.cancelOrder(orderId);
            });
        }

        /// <summary>
        /// The reply comes through the MarketRule event and is keyed by marketRuleId rather than by
        /// a request id.
        /// </summary>
        public void RequestMarketRule(int marketRuleId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqMarketRule(marketRuleId);
            });
        }

        /// <summary>
        /// The tiers arrive through softDollarTiers under requestId.
        /// </summary>
        public void RequestSoftDollarTiers(int requestId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqSoftDollarTiers(requestId);
            });
        }

        /// <summary>
        /// Queued form of the heartbeat request; OnHeartbeat calls the socket directly instead. The
        /// answer arrives through currentTime.
        /// </summary>
        public void RequestCurrentTime()
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqCurrentTime();
            });
        }

        /// <summary>
        /// The reply arrives through nextValidId.
        /// </summary>
        public void RequestIds(int numIds)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqIds(numIds);
            });
        }

        public void CancelHeadTimestamp(int requestId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.cancelHeadTimestamp(requestId);
            });
        }

        /// <summary>
        /// The order is sent under the caller's id, and orderStatus and openOrder later report on
        /// it under that id.
        /// </summary>
        public void PlaceOrder(int id, Contract contract, Order order)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.placeOrder(id, contract, order);
            });
        }

        /// <summary>
        /// Replies arrive as openOrder calls followed by openOrderEnd, which raises the
        /// OpenOrderEnd event.
        /// </summary>
        public void RequestOpenOrders()
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqAllOpenOrders();
            });
        }

        /// <summary>
        /// Executions arrive through execDetails and commissionReport, and the closing
        /// execDetailsEnd hands requestId to CompleteRequest.
        /// </summary>
        public void RequestExecutions(int requestId, ExecutionFilter filter)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqExecutions(requestId, filter);
            });
        }

        /// <summary>
        /// The flag is forwarded unchanged to the socket.
        /// </summary>
        public void RequestAutoOpenOrders(bool autoBind)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqAutoOpenOrders(autoBind);
            });
        }

        public void RequestScannerParameters()
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqScannerParameters();
            });
        }

        /// <summary>
        /// Rows arrive through accountSummary under requestId and end with accountSummaryEnd;
        /// CancelAccountSummary with the same id stops the subscription.
        /// </summary>
        public void RequestAccountSummary(int requestId, string group, string tags)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqAccountSummary(requestId, group, tags);
            });
        }

        /// <summary>
        /// Values arrive through updateAccountValue, updatePortfolio and updateAccountTime and are
        /// closed by accountDownloadEnd; subscribe false ends the updates for accountCode.
        /// </summary>
        public void RequestAccountUpdates(bool subscribe, string accountCode)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.reqAccountUpdates(subscribe, accountCode);
            });
        }

        public void CancelAccountSummary(int requestId)
        {
            this.QueueClientAction(delegate
            {
                this.clientSocket.cancelAccountSummary(requestId);
            });
        }

        /// <summary>
        /// Inside the queued delegate, messages already waiting in the reader are dispatched first
        /// and only then is reqIds sent, so their callbacks run before the request goes out. The
        /// reply arrives through nextValidId.
        /// </summary>
        public void RequestNextValidId()
        {
            this.QueueClientAction(delegate
            {
                this.reader.processMsgs();
                this.clientSocket.reqIds(-1);
            });
        }

        /// <summary>
        /// Add and Remove pairs like this one edit the handler field with delegate arithmetic:
        /// adding the same handler twice makes it run twice per event, and removing a handler that
        /// was never added leaves the field unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCurrentTimeHandler(EventHandler<CurrentTimeEventArgs> value)
        {
            this.currentTimeHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCurrentTimeHandler(EventHandler<CurrentTimeEventArgs> value)
        {
            this.currentTimeHandler -= value;
        }

        /// <summary>
        /// The time is passed on as Unix seconds.
        /// </summary>
        void IBApi.EWrapper.currentTime(long time)
        {
            this.RaiseEvent<CurrentTimeEventArgs>(this.currentTimeHandler, new CurrentTimeEventArgs(time));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickPriceHandler(EventHandler<TickPriceEventArgs> value)
        {
            this.tickPriceHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickPriceHandler(EventHandler<TickPriceEventArgs> value)
        {
            this.tickPriceHandler -= value;
        }

        void IBApi.EWrapper.tickPrice(int tickerId, int field, double price, TickAttrib attribs)
        {
            // The boolean argument is true for field 66 in every case and for fields 67 and 4 only
            // while DateTime.UtcNow passes IsUsOptionExchangeOpen; field 4 outside that window, or
            // field 1 at any time, gives false. The price is narrowed from double to float, whose
            // step near 100000 is about 0.008, so 123456.789 becomes 123456.7890625. attribs must
            // be non-null, since CanAutoExecute and PastLimit are read from it.
            this.RaiseEvent<TickPriceEventArgs>(this.tickPriceHandler, new TickPriceEventArgs(tickerId, field == 66 || ((field == 67 || field == 4) && DateTime.UtcNow.IsUsOptionExchangeOpen()), field, Convert.ToSingle(price), attribs.CanAutoExecute, attribs.PastLimit));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickSizeHandler(EventHandler<TickSizeEventArgs> value)
        {
            this.tickSizeHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickSizeHandler(EventHandler<TickSizeEventArgs> value)
        {
            this.tickSizeHandler -= value;
        }

        void IBApi.EWrapper.tickSize(int tickerId, int field, decimal size)
        {
            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to even, so 2.5
            // becomes 2 and 3.5 becomes 4, and a size outside the int range throws
            // OverflowException inside the callback.
            this.RaiseEvent<TickSizeEventArgs>(this.tickSizeHandler, new TickSizeEventArgs(tickerId, field, Convert.ToInt32(size)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickStringHandler(EventHandler<TickStringEventArgs> value)
        {
            this.tickStringHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickStringHandler(EventHandler<TickStringEventArgs> value)
        {
            this.tickStringHandler -= value;
        }

        /// <summary>
        /// Tick type 48 (real-time volume: price;size;time;total volume;VWAP;single-trade flag) is
        /// split on ';' and needs at least 6 parts, with parts 0 and 2 non-empty and part 2 parsed
        /// as long milliseconds. For example, "10.5;100;1700000000000;1200;10.8;true" gives the time
        /// 1700000000000 ms UTC, the trade price 10.5 as open, high, low and close, and the trade
        /// size 100 as volume. If these checks fail, no event is raised for that tick. Part 1 is
        /// converted without an empty check, and a value of the wrong form there throws
        /// FormatException from the callback. Every other tick type is passed on as raw text.
        /// </summary>
        void IBApi.EWrapper.tickString(int tickerId, int tickType, string value)
        {
            if (tickType == 48)
            {
                long timestamp = 0L;
                // Split keeps empty fields, so a value with an empty part 1 still yields six parts
                // and passes the length check.
                string[] array = value.Split(new char[] { ';' });
                if (array.Length >= 6 && !string.IsNullOrEmpty(array[0]) && !string.IsNullOrEmpty(array[2]) && long.TryParse(array[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out timestamp))
                {
                    // Read with the invariant culture, so the text is parsed the same way on every
                    // machine culture.
                    float price = Convert.ToSingle(array[0], CultureInfo.InvariantCulture);
                    // Converting to decimal and then casting to long truncates toward zero, so
                    // '100.9' becomes 100 and '-3.7' becomes -3.
                    long volume = (long)Convert.ToDecimal(array[1], CultureInfo.InvariantCulture);
                    // FromUnixTimeMilliseconds throws ArgumentOutOfRangeException when the parsed
                    // value lies outside the range that DateTimeOffset can hold.
                    this.RaiseEvent<TickStringEventArgs>(this.tickStringHandler, new TickStringEventArgs(tickerId, tickType, DateTimeOffset.FromUnixTimeMilliseconds(timestamp).UtcDateTime, price, price, price, price, volume));
                    return;
                }
            }
            else
            {
                // Raw text form: handlers get the value exactly as the library delivered it, with
                // no parsing.
                this.RaiseEvent<TickStringEventArgs>(this.tickStringHandler, new TickStringEventArgs(tickerId, tickType, value));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickGenericHandler(EventHandler<TickGenericEventArgs> value)
        {
            this.tickGenericHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickGenericHandler(EventHandler<TickGenericEventArgs> value)
        {
            this.tickGenericHandler -= value;
        }

        void IBApi.EWrapper.tickGeneric(int tickerId, int field, double value)
        {
            // The value is narrowed from double to float, with the same precision loss as in
            // tickPrice.
            this.RaiseEvent<TickGenericEventArgs>(this.tickGenericHandler, new TickGenericEventArgs(tickerId, field, Convert.ToSingle(value)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickEfpHandler(EventHandler<TickEfpEventArgs> value)
        {
            this.tickEfpHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickEfpHandler(EventHandler<TickEfpEventArgs> value)
        {
            this.tickEfpHandler -= value;
        }

        void IBApi.EWrapper.tickEFP(int tickerId, int field, double basisPoints, string formattedBasisPoints, double impliedFuturesPrice, int holdDays, string futureLastTradeDate, double dividendImpact, double dividendsToLastTradeDate)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDeltaNeutralValidationHandler(EventHandler<DeltaNeutralValidationEventArgs> value)
        {
            this.deltaNeutralValidationHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveDeltaNeutralValidationHandler(EventHandler<DeltaNeutralValidationEventArgs> value)
        {
            this.deltaNeutralValidationHandler -= value;
        }

        void IBApi.EWrapper.deltaNeutralValidation(int reqId, DeltaNeutralContract deltaNeutralContract)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickOptionComputationHandler(EventHandler<TickOptionComputationEventArgs> value)
        {
            this.tickOptionComputationHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickOptionComputationHandler(EventHandler<TickOptionComputationEventArgs> value)
        {
            this.tickOptionComputationHandler -= value;
        }

        void IBApi.EWrapper.tickOptionComputation(int tickerId, int field, int tickAttrib, double impliedVolatility, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickSnapshotEndHandler(EventHandler<TickSnapshotEndEventArgs> value)
        {
            this.tickSnapshotEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickSnapshotEndHandler(EventHandler<TickSnapshotEndEventArgs> value)
        {
            this.tickSnapshotEndHandler -= value;
        }

        void IBApi.EWrapper.tickSnapshotEnd(int reqId)
        {
            this.RaiseEvent<TickSnapshotEndEventArgs>(this.tickSnapshotEndHandler, new TickSnapshotEndEventArgs(reqId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNextValidIdHandler(EventHandler<NextValidIdEventArgs> value)
        {
            this.nextValidIdHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveNextValidIdHandler(EventHandler<NextValidIdEventArgs> value)
        {
            this.nextValidIdHandler -= value;
        }

        void IBApi.EWrapper.nextValidId(int orderId)
        {
            // The id from the server is passed on unchanged; both RequestNextValidId and
            // RequestIds lead here.
            this.RaiseEvent<NextValidIdEventArgs>(this.nextValidIdHandler, new NextValidIdEventArgs(orderId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddManagedAccountsHandler(EventHandler<ManagedAccountsEventArgs> value)
        {
            this.managedAccountsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveManagedAccountsHandler(EventHandler<ManagedAccountsEventArgs> value)
        {
            this.managedAccountsHandler -= value;
        }

        void IBApi.EWrapper.managedAccounts(string accountsList)
        {
            // The account list is passed as one string, exactly as received, without splitting.
            this.RaiseEvent<ManagedAccountsEventArgs>(this.managedAccountsHandler, new ManagedAccountsEventArgs(accountsList));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddConnectionClosedHandler(EventHandler<ConnectionClosedEventArgs> value)
        {
            this.connectionClosedHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveConnectionClosedHandler(EventHandler<ConnectionClosedEventArgs> value)
        {
            this.connectionClosedHandler -= value;
        }

        void IBApi.EWrapper.connectionClosed()
        {
            // Forwards the library's closed notice; this method sets no field, so any reaction is
            // up to the handlers.
            this.RaiseEvent<ConnectionClosedEventArgs>(this.connectionClosedHandler, new ConnectionClosedEventArgs());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAccountSummaryHandler(EventHandler<AccountSummaryEventArgs> value)
        {
            this.accountSummaryHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAccountSummaryHandler(EventHandler<AccountSummaryEventArgs> value)
        {
            this.accountSummaryHandler -= value;
        }

        void IBApi.EWrapper.accountSummary(int reqId, string account, string tag, string value, string currency)
        {
            // The value stays a string, and any numeric parsing of a tag is left to the handlers.
            this.RaiseEvent<AccountSummaryEventArgs>(this.accountSummaryHandler, new AccountSummaryEventArgs(reqId, account, tag, value, currency));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAccountSummaryEndHandler(EventHandler<AccountSummaryEndEventArgs> value)
        {
            this.accountSummaryEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAccountSummaryEndHandler(EventHandler<AccountSummaryEndEventArgs> value)
        {
            this.accountSummaryEndHandler -= value;
        }

        void IBApi.EWrapper.accountSummaryEnd(int reqId)
        {
            this.RaiseEvent<AccountSummaryEndEventArgs>(this.accountSummaryEndHandler, new AccountSummaryEndEventArgs(reqId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBondContractDetailsHandler(EventHandler<BondContractDetailsEventArgs> value)
        {
            this.bondContractDetailsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveBondContractDetailsHandler(EventHandler<BondContractDetailsEventArgs> value)
        {
            this.bondContractDetailsHandler -= value;
        }

        void IBApi.EWrapper.bondContractDetails(int reqId, ContractDetails contract)
        {
            this.RaiseEvent<BondContractDetailsEventArgs>(this.bondContractDetailsHandler, new BondContractDetailsEventArgs(reqId, contract));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUpdateAccountValueHandler(EventHandler<UpdateAccountValueEventArgs> value)
        {
            this.updateAccountValueHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUpdateAccountValueHandler(EventHandler<UpdateAccountValueEventArgs> value)
        {
            this.updateAccountValueHandler -= value;
        }

        void IBApi.EWrapper.updateAccountValue(string key, string value, string currency, string accountName)
        {
            // Key, value and currency are passed as strings, unconverted.
            this.RaiseEvent<UpdateAccountValueEventArgs>(this.updateAccountValueHandler, new UpdateAccountValueEventArgs(key, value, currency, accountName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUpdatePortfolioHandler(EventHandler<UpdatePortfolioEventArgs> value)
        {
            this.updatePortfolioHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUpdatePortfolioHandler(EventHandler<UpdatePortfolioEventArgs> value)
        {
            this.updatePortfolioHandler -= value;
        }

        void IBApi.EWrapper.updatePortfolio(Contract contract, decimal position, double marketPrice, double marketValue, double averageCost, double unrealisedPNL, double realisedPNL, string accountName)
        {
            // The position stays decimal here, unlike position, positionMulti and pnlSingle, which
            // convert it.
            this.RaiseEvent<UpdatePortfolioEventArgs>(this.updatePortfolioHandler, new UpdatePortfolioEventArgs(contract, position, marketPrice, marketValue, averageCost, unrealisedPNL, realisedPNL, accountName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUpdateAccountTimeHandler(EventHandler<UpdateAccountTimeEventArgs> value)
        {
            this.updateAccountTimeHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUpdateAccountTimeHandler(EventHandler<UpdateAccountTimeEventArgs> value)
        {
            this.updateAccountTimeHandler -= value;
        }

        void IBApi.EWrapper.updateAccountTime(string timestamp)
        {
            this.RaiseEvent<UpdateAccountTimeEventArgs>(this.updateAccountTimeHandler, new UpdateAccountTimeEventArgs(timestamp));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAccountDownloadEndHandler(EventHandler<AccountDownloadEndEventArgs> value)
        {
            this.accountDownloadEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAccountDownloadEndHandler(EventHandler<AccountDownloadEndEventArgs> value)
        {
            this.accountDownloadEndHandler -= value;
        }

        void IBApi.EWrapper.accountDownloadEnd(string account)
        {
            this.RaiseEvent<AccountDownloadEndEventArgs>(this.accountDownloadEndHandler, new AccountDownloadEndEventArgs(account));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrderStatusHandler(EventHandler<OrderStatusEventArgs> value)
        {
            this.orderStatusHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOrderStatusHandler(EventHandler<OrderStatusEventArgs> value)
        {
            this.orderStatusHandler -= value;
        }

        void IBApi.EWrapper.orderStatus(int orderId, string status, decimal filled, decimal remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice)
        {
            // Only mktCapPrice is narrowed to float; filled and remaining stay decimal and the
            // other prices stay double.
            this.RaiseEvent<OrderStatusEventArgs>(this.orderStatusHandler, new OrderStatusEventArgs(orderId, status, filled, remaining, avgFillPrice, permId, parentId, lastFillPrice, clientId, whyHeld, Convert.ToSingle(mktCapPrice)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOpenOrderHandler(EventHandler<OpenOrderEventArgs> value)
        {
            this.openOrderHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOpenOrderHandler(EventHandler<OpenOrderEventArgs> value)
        {
            this.openOrderHandler -= value;
        }

        void IBApi.EWrapper.openOrder(int orderId, Contract contract, Order order, OrderState orderState)
        {
            // The library's Contract, Order and OrderState objects are passed through unconverted.
            this.RaiseEvent<OpenOrderEventArgs>(this.openOrderHandler, new OpenOrderEventArgs(orderId, contract, order, orderState));
        }

        public event EventHandler<OpenOrderEndEventArgs> OpenOrderEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.openOrderEndHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.openOrderEndHandler -= value;
            }
        }

        void IBApi.EWrapper.openOrderEnd()
        {
            // Marks the end of an open-order listing such as the one started by RequestOpenOrders.
            this.RaiseEvent<OpenOrderEndEventArgs>(this.openOrderEndHandler, new OpenOrderEndEventArgs());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddContractDetailsHandler(EventHandler<ContractDetailsEventArgs> value)
        {
            this.contractDetailsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveContractDetailsHandler(EventHandler<ContractDetailsEventArgs> value)
        {
            this.contractDetailsHandler -= value;
        }

        void IBApi.EWrapper.contractDetails(int reqId, ContractDetails contractDetails)
        {
            // Each contract detail is passed through with its request id; the end of the set comes
            // through contractDetailsEnd.
            this.RaiseEvent<ContractDetailsEventArgs>(this.contractDetailsHandler, new ContractDetailsEventArgs(reqId, contractDetails));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddContractDetailsEndHandler(EventHandler<ContractDetailsEndEventArgs> value)
        {
            this.contractDetailsEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveContractDetailsEndHandler(EventHandler<ContractDetailsEndEventArgs> value)
        {
            this.contractDetailsEndHandler -= value;
        }

        void IBApi.EWrapper.contractDetailsEnd(int reqId)
        {
            this.RaiseEvent<ContractDetailsEndEventArgs>(this.contractDetailsEndHandler, new ContractDetailsEndEventArgs(reqId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddExecDetailsHandler(EventHandler<ExecDetailsEventArgs> value)
        {
            this.execDetailsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveExecDetailsHandler(EventHandler<ExecDetailsEventArgs> value)
        {
            this.execDetailsHandler -= value;
        }

        void IBApi.EWrapper.execDetails(int reqId, Contract contract, Execution execution)
        {
            // Each execution is passed through with its request id; the matching commission
            // arrives separately through commissionReport.
            this.RaiseEvent<ExecDetailsEventArgs>(this.execDetailsHandler, new ExecDetailsEventArgs(reqId, contract, execution));
        }

        public event EventHandler<ExecDetailsEndEventArgs> ExecDetailsEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.execDetailsEndHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.execDetailsEndHandler -= value;
            }
        }

        void IBApi.EWrapper.execDetailsEnd(int reqId)
        {
            // The end of an execution listing is handed to CompleteRequest with its request id.
            this.CompleteRequest(reqId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCommissionReportHandler(EventHandler<CommissionReportEventArgs> value)
        {
            this.commissionReportHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCommissionReportHandler(EventHandler<CommissionReportEventArgs> value)
        {
            this.commissionReportHandler -= value;
        }

        void IBApi.EWrapper.commissionReport(CommissionReport commissionReport)
        {
            this.RaiseEvent<CommissionReportEventArgs>(this.commissionReportHandler, new CommissionReportEventArgs(commissionReport));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFundamentalDataHandler(EventHandler<FundamentalDataEventArgs> value)
        {
            this.fundamentalDataHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveFundamentalDataHandler(EventHandler<FundamentalDataEventArgs> value)
        {
            this.fundamentalDataHandler -= value;
        }

        void IBApi.EWrapper.fundamentalData(int reqId, string data)
        {
            this.RaiseEvent<FundamentalDataEventArgs>(this.fundamentalDataHandler, new FundamentalDataEventArgs(reqId, data));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalDataHandler(EventHandler<HistoricalDataEventArgs> value)
        {
            this.historicalDataHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalDataHandler(EventHandler<HistoricalDataEventArgs> value)
        {
            this.historicalDataHandler -= value;
        }

        void IBApi.EWrapper.historicalData(int tickerId, IBApi.Bar bar)
        {
            // Bars are passed as the library's Bar objects, with no conversion.
            this.RaiseEvent<HistoricalDataEventArgs>(this.historicalDataHandler, new HistoricalDataEventArgs(tickerId, bar));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalDataUpdateHandler(EventHandler<HistoricalDataUpdateEventArgs> value)
        {
            this.historicalDataUpdateHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalDataUpdateHandler(EventHandler<HistoricalDataUpdateEventArgs> value)
        {
            this.historicalDataUpdateHandler -= value;
        }

        void IBApi.EWrapper.historicalDataUpdate(int reqId, IBApi.Bar bar)
        {
            // Updates keep the request id of the original historical request, so handlers can
            // match them to it.
            this.RaiseEvent<HistoricalDataUpdateEventArgs>(this.historicalDataUpdateHandler, new HistoricalDataUpdateEventArgs(reqId, bar));
        }

        void IBApi.EWrapper.historicalDataEnd(int reqId, string start, string end)
        {
            // The start and end strings are dropped, and only reqId reaches CompleteRequest.
            this.CompleteRequest(reqId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMarketDataTypeHandler(EventHandler<MarketDataTypeEventArgs> value)
        {
            this.marketDataTypeHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveMarketDataTypeHandler(EventHandler<MarketDataTypeEventArgs> value)
        {
            this.marketDataTypeHandler -= value;
        }

        void IBApi.EWrapper.marketDataType(int reqId, int marketDataType)
        {
            // The data-type code is passed through as an int without interpretation.
            this.RaiseEvent<MarketDataTypeEventArgs>(this.marketDataTypeHandler, new MarketDataTypeEventArgs(reqId, marketDataType));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUpdateMktDepthHandler(EventHandler<UpdateMktDepthEventArgs> value)
        {
            this.updateMktDepthHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUpdateMktDepthHandler(EventHandler<UpdateMktDepthEventArgs> value)
        {
            this.updateMktDepthHandler -= value;
        }

        void IBApi.EWrapper.updateMktDepth(int tickerId, int position, int operation, int side, double price, decimal size)
        {
            // The price is narrowed to float, and the size is rounded to int with ties to even as
            // in tickSize, throwing OverflowException beyond the int range.
            this.RaiseEvent<UpdateMktDepthEventArgs>(this.updateMktDepthHandler, new UpdateMktDepthEventArgs(tickerId, position, operation, side, Convert.ToSingle(price), Convert.ToInt32(size)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUpdateMktDepthL2Handler(EventHandler<UpdateMktDepthL2EventArgs> value)
        {
            this.updateMktDepthL2Handler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUpdateMktDepthL2Handler(EventHandler<UpdateMktDepthL2EventArgs> value)
        {
            this.updateMktDepthL2Handler -= value;
        }

        void IBApi.EWrapper.updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, decimal size, bool isSmartDepth)
        {
            // Same conversions as updateMktDepth; marketMaker and isSmartDepth are passed
            // unchanged.
            this.RaiseEvent<UpdateMktDepthL2EventArgs>(this.updateMktDepthL2Handler, new UpdateMktDepthL2EventArgs(tickerId, position, marketMaker, operation, side, Convert.ToSingle(price), Convert.ToInt32(size), isSmartDepth));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUpdateNewsBulletinHandler(EventHandler<UpdateNewsBulletinEventArgs> value)
        {
            this.updateNewsBulletinHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUpdateNewsBulletinHandler(EventHandler<UpdateNewsBulletinEventArgs> value)
        {
            this.updateNewsBulletinHandler -= value;
        }

        void IBApi.EWrapper.updateNewsBulletin(int msgId, int msgType, string message, string originExch)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPositionHandler(EventHandler<PositionEventArgs> value)
        {
            this.positionHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePositionHandler(EventHandler<PositionEventArgs> value)
        {
            this.positionHandler -= value;
        }

        /// <summary>
        /// The position is passed on as a double.
        /// </summary>
        void IBApi.EWrapper.position(string account, Contract contract, decimal pos, double avgCost)
        {
            this.RaiseEvent<PositionEventArgs>(this.positionHandler, new PositionEventArgs(account, contract, Convert.ToDouble(pos), avgCost));
        }

        public event EventHandler<PositionEndEventArgs> PositionEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.positionEndHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.positionEndHandler -= value;
            }
        }

        void IBApi.EWrapper.positionEnd()
        {
            // Marks the end of the position listing that RequestAccountSummaryAndPositions asks
            // for.
            this.RaiseEvent<PositionEndEventArgs>(this.positionEndHandler, new PositionEndEventArgs());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRealtimeBarHandler(EventHandler<RealtimeBarEventArgs> value)
        {
            this.realtimeBarHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveRealtimeBarHandler(EventHandler<RealtimeBarEventArgs> value)
        {
            this.realtimeBarHandler -= value;
        }

        void IBApi.EWrapper.realtimeBar(int reqId, long time, double open, double high, double low, double close, decimal volume, decimal wap, int count)
        {
            // The time stays Unix seconds; volume is rounded to long and wap becomes a double.
            this.RaiseEvent<RealtimeBarEventArgs>(this.realtimeBarHandler, new RealtimeBarEventArgs(reqId, time, open, high, low, close, Convert.ToInt64(volume), Convert.ToDouble(wap), count));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddScannerParametersHandler(EventHandler<ScannerParametersEventArgs> value)
        {
            this.scannerParametersHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveScannerParametersHandler(EventHandler<ScannerParametersEventArgs> value)
        {
            this.scannerParametersHandler -= value;
        }

        void IBApi.EWrapper.scannerParameters(string xml)
        {
            this.RaiseEvent<ScannerParametersEventArgs>(this.scannerParametersHandler, new ScannerParametersEventArgs(xml));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddScannerDataHandler(EventHandler<ScannerDataEventArgs> value)
        {
            this.scannerDataHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveScannerDataHandler(EventHandler<ScannerDataEventArgs> value)
        {
            this.scannerDataHandler -= value;
        }

        void IBApi.EWrapper.scannerData(int tickerId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr)
        {
            // Rank and the descriptive strings are passed through unchanged with the contract
            // details.
            this.RaiseEvent<ScannerDataEventArgs>(this.scannerDataHandler, new ScannerDataEventArgs(tickerId, rank, contractDetails, distance, benchmark, projection, legsStr));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddScannerDataEndHandler(EventHandler<ScannerDataEndEventArgs> value)
        {
            this.scannerDataEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveScannerDataEndHandler(EventHandler<ScannerDataEndEventArgs> value)
        {
            this.scannerDataEndHandler -= value;
        }

        void IBApi.EWrapper.scannerDataEnd(int reqId)
        {
            this.RaiseEvent<ScannerDataEndEventArgs>(this.scannerDataEndHandler, new ScannerDataEndEventArgs(reqId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddReceiveFAHandler(EventHandler<ReceiveFAEventArgs> value)
        {
            this.receiveFAHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveReceiveFAHandler(EventHandler<ReceiveFAEventArgs> value)
        {
            this.receiveFAHandler -= value;
        }

        void IBApi.EWrapper.receiveFA(int faDataType, string faXmlData)
        {
            // The XML payload is passed as text; nothing here parses it.
            this.RaiseEvent<ReceiveFAEventArgs>(this.receiveFAHandler, new ReceiveFAEventArgs(faDataType, faXmlData));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddVerifyMessageApiHandler(EventHandler<VerifyMessageAPIEventArgs> value)
        {
            this.verifyMessageApiHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveVerifyMessageApiHandler(EventHandler<VerifyMessageAPIEventArgs> value)
        {
            this.verifyMessageApiHandler -= value;
        }

        void IBApi.EWrapper.verifyMessageAPI(string apiData)
        {
            this.RaiseEvent<VerifyMessageAPIEventArgs>(this.verifyMessageApiHandler, new VerifyMessageAPIEventArgs(apiData));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddVerifyCompletedHandler(EventHandler<VerifyCompletedEventArgs> value)
        {
            this.verifyCompletedHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveVerifyCompletedHandler(EventHandler<VerifyCompletedEventArgs> value)
        {
            this.verifyCompletedHandler -= value;
        }

        void IBApi.EWrapper.verifyCompleted(bool isSuccessful, string errorText)
        {
            this.RaiseEvent<VerifyCompletedEventArgs>(this.verifyCompletedHandler, new VerifyCompletedEventArgs(isSuccessful, errorText));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddVerifyAndAuthMessageApiHandler(EventHandler<VerifyAndAuthMessageAPIEventArgs> value)
        {
            this.verifyAndAuthMessageApiHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveVerifyAndAuthMessageApiHandler(EventHandler<VerifyAndAuthMessageAPIEventArgs> value)
        {
            this.verifyAndAuthMessageApiHandler -= value;
        }

        void IBApi.EWrapper.verifyAndAuthMessageAPI(string apiDatam, string xyzChallenge)
        {
            this.RaiseEvent<VerifyAndAuthMessageAPIEventArgs>(this.verifyAndAuthMessageApiHandler, new VerifyAndAuthMessageAPIEventArgs(apiDatam, xyzChallenge));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddVerifyAndAuthCompletedHandler(EventHandler<VerifyAndAuthCompletedEventArgs> value)
        {
            this.verifyAndAuthCompletedHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveVerifyAndAuthCompletedHandler(EventHandler<VerifyAndAuthCompletedEventArgs> value)
        {
            this.verifyAndAuthCompletedHandler -= value;
        }

        void IBApi.EWrapper.verifyAndAuthCompleted(bool isSuccessful, string errorText)
        {
            this.RaiseEvent<VerifyAndAuthCompletedEventArgs>(this.verifyAndAuthCompletedHandler, new VerifyAndAuthCompletedEventArgs(isSuccessful, errorText));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDisplayGroupListHandler(EventHandler<DisplayGroupListEventArgs> value)
        {
            this.displayGroupListHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveDisplayGroupListHandler(EventHandler<DisplayGroupListEventArgs> value)
        {
            this.displayGroupListHandler -= value;
        }

        void IBApi.EWrapper.displayGroupList(int reqId, string groups)
        {
            this.RaiseEvent<DisplayGroupListEventArgs>(this.displayGroupListHandler, new DisplayGroupListEventArgs(reqId, groups));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDisplayGroupUpdatedHandler(EventHandler<DisplayGroupUpdatedEventArgs> value)
        {
            this.displayGroupUpdatedHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveDisplayGroupUpdatedHandler(EventHandler<DisplayGroupUpdatedEventArgs> value)
        {
            this.displayGroupUpdatedHandler -= value;
        }

        void IBApi.EWrapper.displayGroupUpdated(int reqId, string contractInfo)
        {
            this.RaiseEvent<DisplayGroupUpdatedEventArgs>(this.displayGroupUpdatedHandler, new DisplayGroupUpdatedEventArgs(reqId, contractInfo));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddConnectAckHandler(EventHandler<EventArgs> value)
        {
            this.connectAckHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveConnectAckHandler(EventHandler<EventArgs> value)
        {
            this.connectAckHandler -= value;
        }

        void IBApi.EWrapper.connectAck()
        {
            // Carries a plain EventArgs instance, so handlers learn only that the acknowledgement
            // arrived.
            this.RaiseEvent<EventArgs>(this.connectAckHandler, new EventArgs());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPositionMultiHandler(EventHandler<PositionMultiEventArgs> value)
        {
            this.positionMultiHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePositionMultiHandler(EventHandler<PositionMultiEventArgs> value)
        {
            this.positionMultiHandler -= value;
        }

        void IBApi.EWrapper.positionMulti(int requestId, string account, string modelCode, Contract contract, decimal pos, double avgCost)
        {
            // pos is rounded to int with ties to even, so 1.5 becomes 2 and 2.5 becomes 2, and a
            // value outside the int range throws OverflowException. avgCost becomes decimal, where
            // Convert.ToDecimal throws OverflowException for NaN, infinity or magnitudes beyond
            // the range of decimal.
            this.RaiseEvent<PositionMultiEventArgs>(this.positionMultiHandler, new PositionMultiEventArgs(requestId, account, modelCode, contract, Convert.ToInt32(pos), Convert.ToDecimal(avgCost)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPositionMultiEndHandler(EventHandler<PositionMultiEndEventArgs> value)
        {
            this.positionMultiEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePositionMultiEndHandler(EventHandler<PositionMultiEndEventArgs> value)
        {
            this.positionMultiEndHandler -= value;
        }

        void IBApi.EWrapper.positionMultiEnd(int requestId)
        {
            this.RaiseEvent<PositionMultiEndEventArgs>(this.positionMultiEndHandler, new PositionMultiEndEventArgs(requestId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAccountUpdateMultiHandler(EventHandler<AccountUpdateMultiEventArgs> value)
        {
            this.accountUpdateMultiHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAccountUpdateMultiHandler(EventHandler<AccountUpdateMultiEventArgs> value)
        {
            this.accountUpdateMultiHandler -= value;
        }

        void IBApi.EWrapper.accountUpdateMulti(int requestId, string account, string modelCode, string key, string value, string currency)
        {
            // Key, value and currency stay strings, as in updateAccountValue.
            this.RaiseEvent<AccountUpdateMultiEventArgs>(this.accountUpdateMultiHandler, new AccountUpdateMultiEventArgs(requestId, account, modelCode, key, value, currency));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAccountUpdateMultiEndHandler(EventHandler<AccountUpdateMultiEndEventArgs> value)
        {
            this.accountUpdateMultiEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAccountUpdateMultiEndHandler(EventHandler<AccountUpdateMultiEndEventArgs> value)
        {
            this.accountUpdateMultiEndHandler -= value;
        }

        void IBApi.EWrapper.accountUpdateMultiEnd(int requestId)
        {
            this.RaiseEvent<AccountUpdateMultiEndEventArgs>(this.accountUpdateMultiEndHandler, new AccountUpdateMultiEndEventArgs(requestId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSecurityDefinitionOptionParameterHandler(EventHandler<SecurityDefinitionOptionParameterEventArgs> value)
        {
            this.securityDefinitionOptionParameterHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSecurityDefinitionOptionParameterHandler(EventHandler<SecurityDefinitionOptionParameterEventArgs> value)
        {
            this.securityDefinitionOptionParameterHandler -= value;
        }

        void IBApi.EWrapper.securityDefinitionOptionParameter(int reqId, string exchangeType, int contractSize, string symbol, string expirationStr, HashSet<string> expirationSet, HashSet<double> strikeSet)
        {
            // The request id, exchange, sizes and both sets are forwarded as received.
            this.RaiseEvent<SecurityDefinitionOptionParameterEventArgs>(this.securityDefinitionOptionParameterHandler, new SecurityDefinitionOptionParameterEventArgs(reqId, exchangeType, contractSize, symbol, expirationStr, expirationSet, strikeSet));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSecurityDefinitionOptionParameterEndHandler(EventHandler<SecurityDefinitionOptionParameterEndEventArgs> value)
        {
            this.securityDefinitionOptionParameterEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSecurityDefinitionOptionParameterEndHandler(EventHandler<SecurityDefinitionOptionParameterEndEventArgs> value)
        {
            this.securityDefinitionOptionParameterEndHandler -= value;
        }

        void IBApi.EWrapper.securityDefinitionOptionParameterEnd(int reqId)
        {
            this.RaiseEvent<SecurityDefinitionOptionParameterEndEventArgs>(this.securityDefinitionOptionParameterEndHandler, new SecurityDefinitionOptionParameterEndEventArgs(reqId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSoftDollarTiersHandler(EventHandler<SoftDollarTiersEventArgs> value)
        {
            this.softDollarTiersHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSoftDollarTiersHandler(EventHandler<SoftDollarTiersEventArgs> value)
        {
            this.softDollarTiersHandler -= value;
        }

        void IBApi.EWrapper.softDollarTiers(int reqId, IBApi.SoftDollarTier[] tiers)
        {
            this.RaiseEvent<SoftDollarTiersEventArgs>(this.softDollarTiersHandler, new SoftDollarTiersEventArgs(reqId, tiers));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFamilyCodesHandler(EventHandler<FamilyCodesEventArgs> value)
        {
            this.familyCodesHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveFamilyCodesHandler(EventHandler<FamilyCodesEventArgs> value)
        {
            this.familyCodesHandler -= value;
        }

        void IBApi.EWrapper.familyCodes(FamilyCode[] familyCodes)
        {
            this.RaiseEvent<FamilyCodesEventArgs>(this.familyCodesHandler, new FamilyCodesEventArgs(familyCodes));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSymbolSamplesHandler(EventHandler<SymbolSamplesEventArgs> value)
        {
            this.symbolSamplesHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSymbolSamplesHandler(EventHandler<SymbolSamplesEventArgs> value)
        {
            this.symbolSamplesHandler -= value;
        }

        void IBApi.EWrapper.symbolSamples(int reqId, ContractDescription[] contractDescriptions)
        {
            this.RaiseEvent<SymbolSamplesEventArgs>(this.symbolSamplesHandler, new SymbolSamplesEventArgs(reqId, contractDescriptions));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMktDepthExchangesHandler(EventHandler<MktDepthExchangesEventArgs> value)
        {
            this.mktDepthExchangesHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveMktDepthExchangesHandler(EventHandler<MktDepthExchangesEventArgs> value)
        {
            this.mktDepthExchangesHandler -= value;
        }

        void IBApi.EWrapper.mktDepthExchanges(DepthMktDataDescription[] depthMktDataDescriptions)
        {
            this.RaiseEvent<MktDepthExchangesEventArgs>(this.mktDepthExchangesHandler, new MktDepthExchangesEventArgs(depthMktDataDescriptions));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickNewsHandler(EventHandler<TickNewsEventArgs> value)
        {
            this.tickNewsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickNewsHandler(EventHandler<TickNewsEventArgs> value)
        {
            this.tickNewsHandler -= value;
        }

        void IBApi.EWrapper.tickNews(int tickerId, long timeStamp, string providerCode, string articleId, string headline, string extraData)
        {
            // The timestamp is passed on unchanged as a long.
            this.RaiseEvent<TickNewsEventArgs>(this.tickNewsHandler, new TickNewsEventArgs(tickerId, timeStamp, providerCode, articleId, headline, extraData));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSmartComponentsHandler(EventHandler<SmartComponentsEventArgs> value)
        {
            this.smartComponentsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSmartComponentsHandler(EventHandler<SmartComponentsEventArgs> value)
        {
            this.smartComponentsHandler -= value;
        }

        void IBApi.EWrapper.smartComponents(int reqId, Dictionary<int, KeyValuePair<string, char>> theMap)
        {
            // The map is forwarded as received, keyed by the library's int ids.
            this.RaiseEvent<SmartComponentsEventArgs>(this.smartComponentsHandler, new SmartComponentsEventArgs(reqId, theMap));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickReqParamsHandler(EventHandler<TickReqParamsEventArgs> value)
        {
            this.tickReqParamsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickReqParamsHandler(EventHandler<TickReqParamsEventArgs> value)
        {
            this.tickReqParamsHandler -= value;
        }

        void IBApi.EWrapper.tickReqParams(int tickerId, double minTick, string bboExchange, int snapshotPermissions)
        {
            this.RaiseEvent<TickReqParamsEventArgs>(this.tickReqParamsHandler, new TickReqParamsEventArgs(tickerId, minTick, bboExchange, snapshotPermissions));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNewsProvidersHandler(EventHandler<NewsProvidersEventArgs> value)
        {
            this.newsProvidersHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveNewsProvidersHandler(EventHandler<NewsProvidersEventArgs> value)
        {
            this.newsProvidersHandler -= value;
        }

        void IBApi.EWrapper.newsProviders(IBApi.NewsProvider[] newsProviders)
        {
            this.RaiseEvent<NewsProvidersEventArgs>(this.newsProvidersHandler, new NewsProvidersEventArgs(newsProviders));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNewsArticleHandler(EventHandler<NewsArticleEventArgs> value)
        {
            this.newsArticleHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveNewsArticleHandler(EventHandler<NewsArticleEventArgs> value)
        {
            this.newsArticleHandler -= value;
        }

        void IBApi.EWrapper.newsArticle(int requestId, int articleType, string articleText)
        {
            this.RaiseEvent<NewsArticleEventArgs>(this.newsArticleHandler, new NewsArticleEventArgs(requestId, articleType, articleText));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalNewsHandler(EventHandler<HistoricalNewsEventArgs> value)
        {
            this.historicalNewsHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalNewsHandler(EventHandler<HistoricalNewsEventArgs> value)
        {
            this.historicalNewsHandler -= value;
        }

        void IBApi.EWrapper.historicalNews(int requestId, string time, string providerCode, string articleId, string headline)
        {
            this.RaiseEvent<HistoricalNewsEventArgs>(this.historicalNewsHandler, new HistoricalNewsEventArgs(requestId, time, providerCode, articleId, headline));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalNewsEndHandler(EventHandler<HistoricalNewsEndEventArgs> value)
        {
            this.historicalNewsEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalNewsEndHandler(EventHandler<HistoricalNewsEndEventArgs> value)
        {
            this.historicalNewsEndHandler -= value;
        }

        void IBApi.EWrapper.historicalNewsEnd(int requestId, bool hasMore)
        {
            // hasMore is passed through so handlers can tell whether the batch was the last one.
            this.RaiseEvent<HistoricalNewsEndEventArgs>(this.historicalNewsEndHandler, new HistoricalNewsEndEventArgs(requestId, hasMore));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHeadTimestampHandler(EventHandler<HeadTimestampEventArgs> value)
        {
            this.headTimestampHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHeadTimestampHandler(EventHandler<HeadTimestampEventArgs> value)
        {
            this.headTimestampHandler -= value;
        }

        void IBApi.EWrapper.headTimestamp(int reqId, string headTimestamp)
        {
            this.RaiseEvent<HeadTimestampEventArgs>(this.headTimestampHandler, new HeadTimestampEventArgs(reqId, headTimestamp));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistogramDataHandler(EventHandler<HistogramDataEventArgs> value)
        {
            this.histogramDataHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistogramDataHandler(EventHandler<HistogramDataEventArgs> value)
        {
            this.histogramDataHandler -= value;
        }

        void IBApi.EWrapper.histogramData(int reqId, IBApi.HistogramEntry[] data)
        {
            this.RaiseEvent<HistogramDataEventArgs>(this.histogramDataHandler, new HistogramDataEventArgs(reqId, data));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRerouteMktDataReqHandler(EventHandler<RerouteMktDataReqEventArgs> value)
        {
            this.rerouteMktDataReqHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveRerouteMktDataReqHandler(EventHandler<RerouteMktDataReqEventArgs> value)
        {
            this.rerouteMktDataReqHandler -= value;
        }

        void IBApi.EWrapper.rerouteMktDataReq(int reqId, int conId, string exchange)
        {
            this.RaiseEvent<RerouteMktDataReqEventArgs>(this.rerouteMktDataReqHandler, new RerouteMktDataReqEventArgs(reqId, conId, exchange));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRerouteMktDepthReqHandler(EventHandler<RerouteMktDepthReqEventArgs> value)
        {
            this.rerouteMktDepthReqHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveRerouteMktDepthReqHandler(EventHandler<RerouteMktDepthReqEventArgs> value)
        {
            this.rerouteMktDepthReqHandler -= value;
        }

        void IBApi.EWrapper.rerouteMktDepthReq(int reqId, int conId, string exchange)
        {
            this.RaiseEvent<RerouteMktDepthReqEventArgs>(this.rerouteMktDepthReqHandler, new RerouteMktDepthReqEventArgs(reqId, conId, exchange));
        }

        public event EventHandler<MarketRuleEventArgs> MarketRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.marketRuleHandler += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.marketRuleHandler -= value;
            }
        }

        void IBApi.EWrapper.marketRule(int marketRuleId, IBApi.PriceIncrement[] priceIncrements)
        {
            // The price increments are keyed by marketRuleId, the same id that RequestMarketRule
            // sends.
            this.RaiseEvent<MarketRuleEventArgs>(this.marketRuleHandler, new MarketRuleEventArgs(marketRuleId, priceIncrements));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPnlHandler(EventHandler<PnlEventArgs> value)
        {
            this.pnlHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePnlHandler(EventHandler<PnlEventArgs> value)
        {
            this.pnlHandler -= value;
        }

        void IBApi.EWrapper.pnl(int reqId, double dailyPnL, double unrealizedPnL, double realizedPnL)
        {
            // The three P&L figures stay double, unconverted.
            this.RaiseEvent<PnlEventArgs>(this.pnlHandler, new PnlEventArgs(reqId, dailyPnL, unrealizedPnL, realizedPnL));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPnlSingleHandler(EventHandler<PnlSingleEventArgs> value)
        {
            this.pnlSingleHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePnlSingleHandler(EventHandler<PnlSingleEventArgs> value)
        {
            this.pnlSingleHandler -= value;
        }

        void IBApi.EWrapper.pnlSingle(int reqId, decimal pos, double dailyPnL, double unrealizedPnL, double realizedPnL, double value)
        {
            // pos is rounded to int as in positionMulti; the P&L figures and value stay double.
            this.RaiseEvent<PnlSingleEventArgs>(this.pnlSingleHandler, new PnlSingleEventArgs(reqId, Convert.ToInt32(pos), dailyPnL, unrealizedPnL, realizedPnL, value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalTicksHandler(EventHandler<HistoricalTicksEventArgs> value)
        {
            this.historicalTicksHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalTicksHandler(EventHandler<HistoricalTicksEventArgs> value)
        {
            this.historicalTicksHandler -= value;
        }

        void IBApi.EWrapper.historicalTicks(int reqId, IBApi.HistoricalTick[] ticks, bool done)
        {
            // done is passed through so handlers can tell the last batch of ticks.
            this.RaiseEvent<HistoricalTicksEventArgs>(this.historicalTicksHandler, new HistoricalTicksEventArgs(reqId, ticks, done));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalTicksBidAskHandler(EventHandler<HistoricalTicksBidAskEventArgs> value)
        {
            this.historicalTicksBidAskHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalTicksBidAskHandler(EventHandler<HistoricalTicksBidAskEventArgs> value)
        {
            this.historicalTicksBidAskHandler -= value;
        }

        void IBApi.EWrapper.historicalTicksBidAsk(int reqId, IBApi.HistoricalTickBidAsk[] ticks, bool done)
        {
            this.RaiseEvent<HistoricalTicksBidAskEventArgs>(this.historicalTicksBidAskHandler, new HistoricalTicksBidAskEventArgs(reqId, ticks, done));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalTicksLastHandler(EventHandler<HistoricalTicksLastEventArgs> value)
        {
            this.historicalTicksLastHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalTicksLastHandler(EventHandler<HistoricalTicksLastEventArgs> value)
        {
            this.historicalTicksLastHandler -= value;
        }

        void IBApi.EWrapper.historicalTicksLast(int reqId, IBApi.HistoricalTickLast[] ticks, bool done)
        {
            this.RaiseEvent<HistoricalTicksLastEventArgs>(this.historicalTicksLastHandler, new HistoricalTicksLastEventArgs(reqId, ticks, done));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickByTickAllLastHandler(EventHandler<TickByTickAllLastEventArgs> value)
        {
            this.tickByTickAllLastHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickByTickAllLastHandler(EventHandler<TickByTickAllLastEventArgs> value)
        {
            this.tickByTickAllLastHandler -= value;
        }

        void IBApi.EWrapper.tickByTickAllLast(int reqId, int tickType, long time, double price, decimal size, IBApi.TickAttribLast tickAttriblast, string exchange, string specialConditions)
        {
            // The time stays Unix seconds. The price stays double, and the size is rounded to int.
            this.RaiseEvent<TickByTickAllLastEventArgs>(this.tickByTickAllLastHandler, new TickByTickAllLastEventArgs(reqId, tickType, time, price, Convert.ToInt32(size), tickAttriblast, exchange, specialConditions));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickByTickBidAskHandler(EventHandler<TickByTickBidAskEventArgs> value)
        {
            this.tickByTickBidAskHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickByTickBidAskHandler(EventHandler<TickByTickBidAskEventArgs> value)
        {
            this.tickByTickBidAskHandler -= value;
        }

        void IBApi.EWrapper.tickByTickBidAsk(int reqId, long time, double bidPrice, double askPrice, decimal bidSize, decimal askSize, IBApi.TickAttribBidAsk tickAttribBidAsk)
        {
            // Both sizes are rounded to int with ties to even, and either one outside the int
            // range throws OverflowException; prices stay double.
            this.RaiseEvent<TickByTickBidAskEventArgs>(this.tickByTickBidAskHandler, new TickByTickBidAskEventArgs(reqId, time, bidPrice, askPrice, Convert.ToInt32(bidSize), Convert.ToInt32(askSize), tickAttribBidAsk));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTickByTickMidPointHandler(EventHandler<TickByTickMidPointEventArgs> value)
        {
            this.tickByTickMidPointHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTickByTickMidPointHandler(EventHandler<TickByTickMidPointEventArgs> value)
        {
            this.tickByTickMidPointHandler -= value;
        }

        void IBApi.EWrapper.tickByTickMidPoint(int reqId, long time, double midPoint)
        {
            // Time and midpoint are passed unchanged.
            this.RaiseEvent<TickByTickMidPointEventArgs>(this.tickByTickMidPointHandler, new TickByTickMidPointEventArgs(reqId, time, midPoint));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrderBoundHandler(EventHandler<OrderBoundEventArgs> value)
        {
            this.orderBoundHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOrderBoundHandler(EventHandler<OrderBoundEventArgs> value)
        {
            this.orderBoundHandler -= value;
        }

        void IBApi.EWrapper.orderBound(long orderId, int apiClientId, int apiOrderId)
        {
            // All three ids are passed on unchanged.
            this.RaiseEvent<OrderBoundEventArgs>(this.orderBoundHandler, new OrderBoundEventArgs(orderId, apiClientId, apiOrderId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCompletedOrderHandler(EventHandler<CompletedOrderEventArgs> value)
        {
            this.completedOrderHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCompletedOrderHandler(EventHandler<CompletedOrderEventArgs> value)
        {
            this.completedOrderHandler -= value;
        }

        void IBApi.EWrapper.completedOrder(Contract contract, Order order, OrderState orderState)
        {
            // The library's objects are passed through unconverted.
            this.RaiseEvent<CompletedOrderEventArgs>(this.completedOrderHandler, new CompletedOrderEventArgs(contract, order, orderState));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCompletedOrdersEndHandler(EventHandler<EventArgs> value)
        {
            this.completedOrdersEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCompletedOrdersEndHandler(EventHandler<EventArgs> value)
        {
            this.completedOrdersEndHandler -= value;
        }

        void IBApi.EWrapper.completedOrdersEnd()
        {
            // Carries a plain EventArgs instance, as connectAck does.
            this.RaiseEvent<EventArgs>(this.completedOrdersEndHandler, new EventArgs());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddReplaceFaEndHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.replaceFaEndHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveReplaceFaEndHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.replaceFaEndHandler -= value;
        }

        /// <summary>
        /// Public rather than an explicit EWrapper implementation, unlike most callbacks here, so
        /// it can also be called directly. The text is dropped, and only reqId reaches
        /// CompleteRequest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void replaceFAEnd(int reqId, string text)
        {
            this.CompleteRequest(reqId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddWshMetaDataHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.wshMetaDataHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveWshMetaDataHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.wshMetaDataHandler -= value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wshMetaData(int reqId, string dataJson)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddWshEventDataHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.wshEventDataHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveWshEventDataHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.wshEventDataHandler -= value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wshEventData(int reqId, string dataJson)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHistoricalScheduleHandler(EventHandler<HistoricalSessionsEventArgs> value)
        {
            this.historicalScheduleHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveHistoricalScheduleHandler(EventHandler<HistoricalSessionsEventArgs> value)
        {
            this.historicalScheduleHandler -= value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void historicalSchedule(int reqId, string startDateTime, string endDateTime, string timeZone, IBApi.HistoricalSession[] sessions)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUserInfoHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.userInfoHandler += value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveUserInfoHandler(EventHandler<GeneralMessageEventArgs> value)
        {
            this.userInfoHandler -= value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void userInfo(int reqId, string whiteBrandingId)
        {
        }

        /// <summary>
        /// Runs on the synchronizing object's thread through DispatchQueuedInvokers. It first has
        /// the reader dispatch waiting messages on this thread, then runs every pending invoker,
        /// then every deferred one, clearing each list after its walk. A handler that throws stops
        /// the pass: the rest of that list does not run and the list is not cleared, so its
        /// invokers, including those that already ran, are walked again on the next pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessQueuedInvokers()
        {
            // Callbacks that this dispatch produces run on the synchronizing thread, before either
            // list is walked.
            this.reader.processMsgs();
            foreach (TwsEventWrapper.EventInvokerBase invoker in this.pendingInvokers)
            {
                invoker.Invoke();
            }
            // Cleared only after the whole walk, so invokers that ran are not dropped partway
            // through.
            this.pendingInvokers.Clear();
            // Deferred invokers always run after the pending ones of the same pass.
            foreach (TwsEventWrapper.EventInvokerBase invoker in this.deferredInvokers)
            {
                invoker.Invoke();
            }
            this.deferredInvokers.Clear();
        }

        /// <summary>
        /// Holds the lock on pendingInvokers while checking the count and while the synchronous
        /// Invoke runs, and repeats until a check finds the list empty. With three pending
        /// invokers, the first check sees 3, ProcessQueuedInvokers runs them and clears the list,
        /// the second check sees 0 and the loop ends. Because Invoke blocks under the lock, another
        /// thread that locks pendingInvokers waits until the marshalled pass is over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchQueuedInvokers()
        {
            bool flag = false;
            do
            {
                lock (this.pendingInvokers)
                {
                    // Only pendingInvokers is counted; a pass is started for deferred invokers
                    // only when pending ones are also present.
                    flag = this.pendingInvokers.Count > 0;
                    if (flag)
                    {
                        // Invoke rather than BeginInvoke, so the loop checks the list again only
                        // after the pass has finished.
                        this.syncInvoker.Invoke(new Action(this.ProcessQueuedInvokers), null);
                    }
                }
            } while (flag);
        }

        /// <summary>
        /// Adds TLS 1.2 to the process-wide ServicePointManager protocol set with a bitwise OR, so
        /// protocols already enabled stay enabled, and the change applies to every connection in
        /// the process that uses that setting, not only to this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableTls12()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Non-generic base, so invokers for different args types can sit in the same
        /// pendingInvokers and deferredInvokers lists.
        /// </summary>
        private abstract class EventInvokerBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected EventInvokerBase()
            {
            }

            public abstract void Invoke();
        }

        /// <summary>
        /// Holds one handler snapshot and one args object; each instance serves a single queued
        /// delivery.
        /// </summary>
        private class EventInvoker<TEventArgs> : TwsEventWrapper.EventInvokerBase where TEventArgs : EventArgs
        {
            private readonly EventHandler<TEventArgs> handler;
            private readonly TEventArgs args;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EventInvoker(EventHandler<TEventArgs> handler, TEventArgs args)
            {
                // The delegate as it stood when RaiseEvent ran; later Add or Remove calls do not
                // change it.
                this.handler = handler;
                this.args = args;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Invoke()
            {
                // The invoker itself, not the TwsEventWrapper, is passed as the sender, so a
                // handler that inspects sender sees an EventInvoker. A null handler makes the call
                // do nothing.
                this.handler?.Invoke(this, this.args);
            }
        }
    }
}
