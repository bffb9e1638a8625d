/*
 * Bridges an external datafeed client (ExtDfClient) to COM order, quote and history clients.
 * Requests from the client arrive in ProcessMessage, are reposted onto the Program.Syncronizator
 * thread and dispatched to per-type handlers, and COM callbacks are turned back into messages sent
 * through _client. Order submissions are paced by a timer-driven queue so that each tick places at
 * most one order, and submit, replace and cancel calls are serialized through a second queue that
 * prevents nested execution. History and tick requests are remembered by request id until the data
 * or error callback answers them. Connection status comes from three server health flags plus the
 * account load state, and any exception that reaches ProcessException stops the timers, reports
 * the error and exits the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Helper;
using ValbeZa.TordeLin.Wrapper.Properties;
using ValbeZa.Plugins;
using MBTCOMLib;
using JaldaVel;
using MBTORDERSLib;
using MBTQUOTELib;
namespace ValbeZa.TordeLin.Wrapper
{
    internal partial class TordeLinWrapper : ICallbackProcessor, IMbtQuotesNotify
    {
        #region Private variables

        /// <summary>
        /// Holds the reason passed to OnLogonDeny.
        /// </summary>
        private string _connectionFailedDesc = string.Empty;
        /// <summary>
        /// Starts as Disconnected and is written only through the Status property, whose setter
        /// sends a DfConnectionStatusMsg only when the value really changes.
        /// </summary>
        private DatafeedConnectionStatus _status = DatafeedConnectionStatus.Disconnected;

        /// <summary>
        /// Pending history and tick requests keyed by RequestId. An entry is added when a request
        /// is sent and removed when its data or error arrives, so a callback whose id is missing
        /// counts as unknown. A new request that reuses an id replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<int, MessageBase> _historyRequests = new Dictionary<int, MessageBase>();
        /// <summary>
        /// Fires every 60 seconds once Start has run, to send the manager's UTC time next to local
        /// UTC.
        /// </summary>
        private readonly Timer _sendTimeTimer = new Timer();
        /// <summary>
        /// Latest position snapshot per corrected symbol, built by PositionChangedHelper and held
        /// back until OnHistoryAdded sees a fill for that symbol. The key is the symbol only, so
        /// the same symbol in two accounts shares one slot and the later update wins.
        /// </summary>
        private readonly Dictionary<string, DatafeedPositionMsg> _positionChangings =
            new Dictionary<string, DatafeedPositionMsg>();
        /// <summary>
        /// Maps the token returned by a successful Submit to the caller's OrderId, so the first
        /// history event for that token can be reported as a NewOrderChangedEventArgsMsg. The entry
        /// is removed at that point.
        /// </summary>
        private readonly Dictionary<string, int> _token2OrderId = new Dictionary<string, int>();
        /// <summary>
        /// Minimum spacing between two submissions. OnPlaceOrderTimerTick allows 30 ms less, so
        /// ticks that are 370 ms or more apart go through.
        /// </summary>
        private const int PlaceOrderInterval = 400;// ms
        /// <summary>
        /// Submit requests waiting for the pacing timer; each accepted tick takes at most one of
        /// them.
        /// </summary>
        private readonly Queue<OrderOperationSubmitMsg> _pendingSubmitOrders = new Queue<OrderOperationSubmitMsg>();
        /// <summary>
        /// Paces submissions. Its interval is set in Start, it is started by DelayPlaceOrder and it
        /// is stopped by each tick that places an order.
        /// </summary>
        private readonly Timer _submitOrderTimer = new Timer();
        /// <summary>
        /// UTC time of the last tick that passed the spacing check. MinValue means no tick has been
        /// seen yet, so the first tick never waits.
        /// </summary>
        private DateTime _lastOnPlaceOrderTimerTick = DateTime.MinValue;
        /// <summary>
        /// Actions run by ProcessQueuedAction. The running item stays in the queue until it
        /// finishes, so a count above one means an action is already in progress.
        /// </summary>
        private readonly Queue<InvocationItem> _queuedActions = new Queue<InvocationItem>();

        private ExtDfClient _client;
        private IMbtComMgr _manager;
        private IMbtQuotes _quotes;

        private MbtHistMgr _histMgr;
        private MbtOrderClient _orderClient;

        /// <summary>
        /// Set by HealthUpdate. All three flags must be true before the status can become
        /// Connected.
        /// </summary>
        private bool _bPermsConnected;
        private bool _bOrdersConnected;
        private bool _bQuotesConnected;

        private string _logFilePath = null;

        #endregion Private variables
        /// <summary>
        /// Creates and connects the client before starting any timer. The submit timer only gets
        /// its handler and interval here; DelayPlaceOrder starts it later. On failure the exception
        /// is passed to ProcessException, which quits when it runs on the Syncronizator thread, and
        /// is then rethrown.
        /// </summary>
        public void Start(string[] args)
        {
            try
            {
                _client = new ExtDfClient(this, args);
                _client.Connect();
                _sendTimeTimer.Tick += SendTimeTimerOnTick;
                _sendTimeTimer.Interval = 60000;
                _sendTimeTimer.Start();

                _submitOrderTimer.Tick += OnPlaceOrderTimerTick;
                _submitOrderTimer.Interval = PlaceOrderInterval;
            }
            catch (Exception ex)
            {
                ProcessException(ex);
                throw;
            }
        }

        /// <summary>
        /// Entry point for every message from the client. A call from another thread is reposted
        /// with BeginInvoke onto the Program.Syncronizator thread and returns at once, so the
        /// handlers below run on that thread. Message types that the switch does not list are
        /// ignored. An exception thrown by a handler reaches ProcessException, which ends the
        /// process.
        /// </summary>
        public void ProcessMessage(IMessage msg)
        {
            try
            {
                if (Program.Syncronizator.InvokeRequired)
                {
                    Program.Syncronizator.BeginInvoke(new Action<IMessage>(ProcessMessage), new object[] { msg });
                    return;
                }

                // Each case casts msg to its concrete type. A Type value that does not match the
                // object's class throws InvalidCastException and takes the catch below.
                switch ((MessageType)msg.Type)
                {
                    case MessageType.Login:
                        ProcessLoginMsg((LoginMsg)msg);
                        break;
                    case MessageType.Close:
                        ProcessCloseMsg();
                        break;
                    case MessageType.Subscribe:
                        ProcessSubscribeMsg((SubscribeMsg)msg);
                        break;
                    case MessageType.UnSubscribe:
                        ProcessUnSubscribeMsg((UnSubscribeMsg)msg);
                        break;
                    case MessageType.HistoryRequest:
                        ProcessHistoryRequestMsg((HistoryRequestMsg)msg);
                        break;
                    case MessageType.TicksRequest:
                        ProcessTicksRequestMsg((TicksRequestMsg)msg);
                        break;
                    case MessageType.DatafeedAccountsRequests:
                        SendAccounts();
                        break;
                    case MessageType.OpenedRecoveredOrdersRequest:
                        ProcessOpenRecoveredOrdersRequestMsg((OpenedRecoveredOrdersRequestMsg)msg);
                        break;
                    case MessageType.ClosedRecoveredOrdersRequest:
                        ProcessClosedRecoveryOrdersRequestMsg((ClosedRecoveredOrdersRequestMsg)msg);
                        break;
                    case MessageType.DatafeedPositionsRequest:
                        ProcessDatafeedPositionsRequestMsg();
                        break;
                    case MessageType.OrderOperationSubmit:
                        ProcessOrderOperationSubmitMsg((OrderOperationSubmitMsg)msg);
                        break;
                    case MessageType.OrderOperationReSubmit:
                        ProcessOrderOperationReSubmitMsg((OrderOperationReSubmitMsg)msg);
                        break;
                    case MessageType.OrderOperationCancel:
                        ProcessOrderOperationCancelMsg((OrderOperationCancelMsg)msg);
                        break;
                    case MessageType.OrderOperationCancelAllRequest:
                        ProcessOrderOperationCancelAllRequest((OrderOperationCancelAllRequest)msg);
                        break;
                }
            }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }

        private void ProcessOrderOperationCancelAllRequest(OrderOperationCancelAllRequest msg)
        {
            // Cancel-all goes through the serialized action queue, so it never starts while
            // another submit, replace or cancel is still running.
            ProcessQueuedAction(new Action<OrderOperationCancelAllRequest>(ProcessOrderOperationCancelAllRequestQueued), msg);
        }

        /// <summary>
        /// Cancels every open order of the named account. An unknown account name raises an
        /// exception that is caught here and sent as an ExceptionMsg instead of reaching
        /// ProcessException.
        /// </summary>
        private void ProcessOrderOperationCancelAllRequestQueued(OrderOperationCancelAllRequest msg)
        {
            try
            {
                var account = GetAccount(msg.Account);
                if (account == null)
                {
                    throw new ApplicationException(Resources.Str_TordeLinDatafeed_UnknownAccount);
                }

                _orderClient.OpenOrders.CancelAll(account);
            }
            catch (Exception e)
            {
                _client.SendMessage(new ExceptionMsg(e));
            }
        }

        private void ProcessOrderOperationCancelMsg(OrderOperationCancelMsg msg)
        {
            ProcessQueuedAction(new Action<OrderOperationCancelMsg>(ProcessOrderOperationCancelMsgQueued), msg);
        }

        /// <summary>
        /// Cancels one order. When Cancel fails, the error text chooses the path: a retryable error
        /// is retried, the msg3 text is taken as an already cancelled order, and any other error is
        /// checked against the open orders. Failures that remain are reported as an
        /// OrderExceptionMsg for Cancel.
        /// </summary>
        private void ProcessOrderOperationCancelMsgQueued(OrderOperationCancelMsg msg)
        {
            try
            {
                string error = null;
                bool result = _orderClient.Cancel(msg.OrderNumber, ref error);
                if (!result)
                {
                    // When the error contains the Str_TordeLinDatafeed_msg2 resource text, the
                    // cancel is retried every 250 ms, 20 times at most, so about five seconds, and
                    // this thread is blocked while it waits. The loop stops early on success or
                    // when a different error comes back.
                    if (error.Contains(Resources.Str_TordeLinDatafeed_msg2))
                    {
                        // Submitted not canceled because the original order has not received yet by MB API.
                        int tryCount = 0;
                        do
                        {
                            tryCount++;
                            System.Threading.Thread.Sleep(250);
                            result = _orderClient.Cancel(msg.OrderNumber, ref error);
                        } while (!result && error.Contains(Resources.Str_TordeLinDatafeed_msg2) && tryCount < 20);

                        // If no retry succeeds, the error from the last attempt is thrown and
                        // reported through the catch below.
                        if (!result)
                        {
                            throw new ApplicationException(error);
                        }
                    }
                    else if (error.Contains(Resources.Str_TordeLinDatafeed_msg3))
                    {
                        _client.SendMessage(new OrderChangedEventArgsMsg(new OrderChangedEventArgs
                        {
                            DatafeedMessage = error,
                            LastChange = DateTime.Now,
                            OrderState = OrderState.Cancelled,
                            OrderNumber = msg.OrderNumber
                        })
                        { Account = msg.Account, Symbol = msg.Symbol });
                    }
                    else
                    {
                        // For any other error the order is looked up among the open orders. If it
                        // is no longer open it is reported as cancelled; otherwise the error is
                        // raised.
                        MbtOpenOrder order = _orderClient.OpenOrders.FindByOrderNumber(msg.OrderNumber);
                        if (order == null)
                        {// TT-32421 Cannot cancel this order (Order not found)
                            SendCancelOrderDue2Unable2Find(msg);
                        }
                        else
                        {
                            throw new ApplicationException(error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If even the OrderExceptionMsg cannot be sent, ProcessException takes over and
                // ends the process.
                try
                {
                    _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Cancel, ex));
                }
                catch (Exception exx)
                {
                    ProcessException(exx);
                }
            }
        }

        private void ProcessOrderOperationReSubmitMsg(OrderOperationReSubmitMsg msg)
        {
            // Replace goes through the serialized action queue like submit and cancel.
            ProcessQueuedAction(new Action<OrderOperationReSubmitMsg>(ProcessOrderOperationReSubmitMsgQueued), msg);
        }

        /// <summary>
        /// Replaces quantity, order type, time in force, price and stop price of an open order. An
        /// order that is no longer open is skipped and no reply is sent.
        /// </summary>
        private void ProcessOrderOperationReSubmitMsgQueued(OrderOperationReSubmitMsg msg)
        {
            try
            {
                MbtOpenOrder openOrder = _orderClient.OpenOrders.FindByOrderNumber(msg.OrderNumber);
                if (openOrder == null)
                {
                    return;// Nothing to change
                }

                string error = null;
                // The order type is read from the message's "MbtOrderType" entry as an integer
                // string; a value that int.Parse cannot read throws and takes the failure path
                // below. Trailing, reverse, variance and peg values are all passed as zero.
                bool result = _orderClient.Replace(msg.OrderNumber,
                                                   msg.Quantity,// share
                                                   0, int.Parse(msg["MbtOrderType"]),
                                                   (int)(MbtHelper.GetNativeTimeInForce(msg.Tif)),
                                                   msg.Price, msg.StopPrice,
                                                   0,// trail nStop
                                                   0,// rev nStop
                                                   0,// nVariance
                                                   0,// nPeg
                                                   false,// lock / unlock
                                                   ref error);
                if (!result)
                {
                    throw new ApplicationException(error);
                }
            }
            catch (Exception ex)
            {
                // After the failure is reported, the order is looked up again and lookup errors
                // are ignored. If the order is gone it is reported Cancelled; otherwise
                // ForceSendOrderUpdate resends its current values, so the client sees what the
                // order client actually holds.
                try
                {
                    _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Replace, ex));
                    MbtOpenOrder order = null;
                    try
                    {
                        order = _orderClient.OpenOrders.FindByOrderNumber(msg.OrderNumber);// TT-32421 Cannot cancel this order (Order not found)
                    }
                    catch
                    {
                    }
                    if (order == null)
                    {
                        SendCancelOrderDue2Unable2Find(msg);
                    }
                    else
                    {
                        ForceSendOrderUpdate(order);// TT-32422 Cannot modify this order (parent order has not yet updated)
                    }
                }
                catch (Exception exx)
                {
                    ProcessException(exx);
                }
            }
        }

        /// <summary>
        /// Reports an order as Cancelled with the msg3 resource text. The cancel and replace paths
        /// use it when the order client no longer lists the order as open.
        /// </summary>
        private void SendCancelOrderDue2Unable2Find(OrderOperationRequestBaseMsg msg)
        {
            _client.SendMessage(new OrderChangedEventArgsMsg(new OrderChangedEventArgs
            {
                DatafeedMessage = Resources.Str_TordeLinDatafeed_msg3,
                LastChange = DateTime.Now,
                OrderState = OrderState.Cancelled,
                OrderNumber = msg.OrderNumber
            })
            { Account = msg.Account, Symbol = msg.Symbol });
        }

        /// <summary>
        /// Queues the submit. Only an item that lands in an empty queue starts the pacing timer;
        /// later items wait for the chain that OnPlaceOrderTimerTick and
        /// ProcessOrderOperationSubmitMsgHelperQueued keep going.
        /// </summary>
        private void ProcessOrderOperationSubmitMsg(OrderOperationSubmitMsg msg)
        {
            _pendingSubmitOrders.Enqueue(msg);
            if (_pendingSubmitOrders.Count == 1)
            {
                DelayPlaceOrder();
            }

        }

        /// <summary>
        /// Starts the pacing timer. Errors from Start go to ProcessException and end the process.
        /// </summary>
        private void DelayPlaceOrder()
        {
            try { _submitOrderTimer.Start(); }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }

        /// <summary>
        /// Places at most one queued order per tick. A tick that comes less than 370 ms
        /// (PlaceOrderInterval minus 30) after the last accepted tick returns early with the timer
        /// still running, so the order waits for a later tick. Example: with an accepted tick at 0
        /// ms, a tick at 350 ms is skipped and a tick at 750 ms goes ahead.
        /// </summary>
        private void OnPlaceOrderTimerTick(object sender, EventArgs e)
        {// Multi-threading
            DateTime utcNow = DateTime.UtcNow;
            if (_lastOnPlaceOrderTimerTick != DateTime.MinValue)
            {
                double interval = (utcNow - _lastOnPlaceOrderTimerTick).TotalMilliseconds;
                if (interval < PlaceOrderInterval - 30)
                {// Put it back. Not enough time. 30 ms for thread synchronization
                    return;
                }
            }

            // The time is recorded before the Enabled check, so a tick that arrives after the
            // timer was stopped still moves the spacing window forward.
            _lastOnPlaceOrderTimerTick = utcNow;
            if (!_submitOrderTimer.Enabled)
            {
                return;
            }

            // The timer is stopped before the order is submitted, so the next order waits until
            // DelayPlaceOrder restarts it, either right after this submit or when an "Enter"
            // history event arrives.
            _submitOrderTimer.Stop();
            if (_pendingSubmitOrders.Count <= 0)
            {
                return;
            }

            OrderOperationSubmitMsg msg = _pendingSubmitOrders.Dequeue();
            ProcessOrderOperationSubmitMsgHelper(msg);
        }

        private void ProcessOrderOperationSubmitMsgHelper(OrderOperationSubmitMsg msg)
        {
            // The submit itself runs through the serialized action queue.
            ProcessQueuedAction(new Action<OrderOperationSubmitMsg>(ProcessOrderOperationSubmitMsgHelperQueued), msg);
        }

        /// <summary>
        /// Submits a new order, taking the trade type and order type from the message's
        /// "MbtTradeType" and "MbtOrderType" entries; the other options are fixed values or zero.
        /// An Unknown order type forces Day time in force instead of converting msg.Tif.
        /// </summary>
        private void ProcessOrderOperationSubmitMsgHelperQueued(OrderOperationSubmitMsg msg)
        {
            try
            {
                string token = null;
                MbtOrderType mbtOrderType = (MbtOrderType)int.Parse(msg["MbtOrderType"]);
                MbtTimeInForce mbtTimeInForce = (mbtOrderType == MbtOrderType.Unknown) ? MbtTimeInForce.Day : MbtHelper.GetNativeTimeInForce(msg.Tif);
                bool result = _orderClient.Submit(int.Parse(msg["MbtTradeType"]),//   10000 Sell, 10001 BuyToOpen, 10002 Buy,  10003 SellShort
                                                    msg.Quantity,// share
                                                    msg.Symbol,// bstrSymbol
                                                    msg.Price,// price
                                                    msg.StopPrice,// stop price
                                                    (int)mbtTimeInForce,// DAY=10011 GTC=10010 GTD=10008 DayOnly=10025 AllOrNone=10024
                                                    10020,// lLMT=10021, LMT=10020 lMKT=10022, MKT=10023, lPEG=10025 lSTOP=10027, STOP=10026,
                                                    (int)mbtOrderType,
                                                    10042,//RoutingStrategy smart = 10041, normal = 10042
                                                    0,
                                                    GetAccount(msg.Account),//pAcct || MbtAccount* pacct
                                                    "MBTX",//route
                                                    string.Empty,// Holding
                                                      0,// auto cancel volume
                                                      0,// trailing stop
                                                      DateTime.MinValue,// permit from time
                                                      DateTime.MinValue,// permit to time
                                                      0,//Held transmit order (1) or not (0)
                                                      0,//Is (1) it an OCA original order (2) pre populated message details
                                                      0,//Reduce the amount of visible shares to that stored within nVariance. (Iceberg)
                                                      string.Empty,//OCA tag name. Used to group orders together into one-cancels-all
                                                      0,// RelativeOrderSliceSize Minimum Attribute
                                                      0,//Volatility price increase/decrease
                                                      0,//VolatilityType (IB Specific) where 1=average and 2= rought
                                                      string.Empty,//Market maker id
                                                      false,// RTHOverride
                                                      ref token);

                // On success the returned token is linked to msg.OrderId for OnHistoryAdded. On
                // failure the token string becomes the exception message, which is reported as an
                // OrderExceptionMsg for Submit.
                if (result)
                {
                    _token2OrderId[token] = msg.OrderId;
                }
                else
                {
                    throw new ApplicationException(token);
                }
            }
            catch (Exception ex)
            {
                _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Submit, ex));
            }

            // Restarts the pacing timer whenever orders remain, whether this submit succeeded or
            // failed, so one failure does not stall the queue.
            if (_pendingSubmitOrders.Count > 0)
            {
                DelayPlaceOrder();
            }
        }

        /// <summary>
        /// Runs actions one at a time in arrival order. The new item is enqueued first; if the
        /// queue then holds more than one item, a loop already on the call stack will invoke it
        /// after the current action, so this call returns. Example: a cancel queued while a submit
        /// runs makes the count 2 and returns, and the cancel runs once the submit is dequeued. An
        /// exception from an action goes to ProcessException, which ends the process.
        /// </summary>
        private void ProcessQueuedAction(Delegate action, params object[] args)
        {
            _queuedActions.Enqueue(new InvocationItem(action, args));
            if (_queuedActions.Count > 1)
            {
                return;// Action in progress
            }
            while (_queuedActions.Count > 0)
            {
                InvocationItem item = _queuedActions.Peek();
                try
                {
                    item.Invoke();
                }
                catch (Exception e)
                {
                    ProcessException(e);
                }
                // The item is dequeued only after it has run, which keeps the count above zero for
                // as long as it executes.
                _queuedActions.Dequeue();
            }
        }

        /// <summary>
        /// Matches the account string exactly and returns null when no account matches.
        /// </summary>
        private MbtAccount GetAccount(string accountName)
        {
            return _orderClient.Accounts.Cast<MbtAccount>().FirstOrDefault(acc => acc.Account == accountName);
        }

        /// <summary>
        /// Builds one position per account and corrected symbol. Positions whose symbols differ
        /// only by the four characters that CorrectSymbol removes are merged into one entry. The
        /// result goes to the client in a single DatafeedPositionsMsg.
        /// </summary>
        private void ProcessDatafeedPositionsRequestMsg()
        {
            DatafeedPositionsMsg msg = new DatafeedPositionsMsg();
            Dictionary<string, DatafeedPositionMsg> pmList = new Dictionary<string, DatafeedPositionMsg>();
            foreach (MbtPosition pos in _orderClient.Positions)
            {
                string symbol = CorrectSymbol(pos.Symbol);
                string key = pos.Account.Account + ":" + symbol;
                DatafeedPositionMsg pm;
                if (!pmList.TryGetValue(key, out pm))
                {
                    pm = new DatafeedPositionMsg
                    {
                        Account = pos.Account.Account,
                        Symbol = symbol,
                        Price = IsPvdAccount(pos.Account) && MbtHelper.IsSymbolPvdEnded(pos.Symbol) ? 0.0 : pos.AveragePrice2,
                        Quantity = pos.AggregatePosition,
                        LastChangeDateTime = Now()
                    };
                    pmList.Add(key, pm);
                }
                else
                {
                    // On a merge the running price has its sign flipped if IsValidPrice holds, and
                    // the signed quantities are added. Example: +100 merged with -30 gives 70.
                    if (pm.Price.IsValidPrice())
                    {
                        pm.Price = -pm.Price;
                    }
                    pm.Quantity = pm.Quantity + pos.AggregatePosition;
                }
            }

            // Turns signed quantities into a position type plus a magnitude: -50 gives Short 50,
            // +50 gives Long 50 and 0 gives Flat 0.
            foreach (DatafeedPositionMsg pm in pmList.Select(pair => pair.Value))
            {
                pm.PosType = (pm.Quantity < 0) ? PositionType.Short
                                    : ((pm.Quantity > 0) ? PositionType.Long : PositionType.Flat);
                pm.Quantity = (pm.Quantity < 0) ? -pm.Quantity : pm.Quantity;
            }

            msg.Positions.AddRange(pmList.Values);

            _client.SendMessage(msg);
        }

        /// <summary>
        /// Rebuilds closed and part-filled orders for one account from the order history rows at or
        /// after msg.FromDt, compared in local time. Rows are keyed by order number, so a later row
        /// for the same order replaces an earlier one and only the last state of each order is
        /// sent.
        /// </summary>
        private void ProcessClosedRecoveryOrdersRequestMsg(ClosedRecoveredOrdersRequestMsg msg)
        {
            RecoveredOrdersMsg roMsg = new RecoveredOrdersMsg();
            Dictionary<string, RecoveredOrderMsg> ordersToRemove = new Dictionary<string, RecoveredOrderMsg>();
            foreach (MbtOrderHistory history in _orderClient.OrderHistories)
            {//MBT change OrderHistory.UTCDateTime behavior, need to convert to local time
                if (history.UTCDateTime.ToLocalTime() < msg.FromDt || !history.Account.Account.Equals(msg.Account))
                {
                    continue;
                }

                OrderState state = OrderStateFromStr(history.Event, history.SharesFilled, history.Quantity);
                // Rows whose state is Unknown, or an open state other than PartFilled, are
                // skipped; OrderStateFromStr supplies the state.
                if (state == OrderState.Unknown || (!state.IsOrderStateClosed() && state != OrderState.PartFilled))
                {
                    continue;
                }

                double commission = history.Commission;
                RecoveredOrderMsg rcv;
                // When the newer row has a zero commission (within 1e-8), the commission of the
                // row it replaces is kept. Example: a row with 1.50 followed by a row with 0 gives
                // 1.50.
                if (Math.Abs(commission) < 1e-8 && ordersToRemove.TryGetValue(history.OrderNumber, out rcv))
                {
                    commission = rcv.Commission;
                }

                ordersToRemove[history.OrderNumber] = new RecoveredOrderMsg
                {
                    OrderNumber = history.OrderNumber,
                    Symbol = CorrectSymbol(history.Symbol),
                    LastChange = history.UTCDateTime.ToLocalTime(),// MBT timestamps are in the server time.
                    Price = history.Price,
                    Tif = GetTimeInForceFromNative((MbtTimeInForce)history.TimeInForce),
                    Quantity = history.Quantity,
                    StopPrice = history.StopPrice,
                    Account = history.Account.Account,
                    DatafeedMessage = history.Message,
                    FilledQuantity = history.SharesFilled,
                    Gtd = DateTime.MinValue,
                    Mode = OrderMode.Direct,
                    OrderDirection = GetOrderActionFromNative((MbtTradeType)history.BuySell),
                    State = state,
                    OrderType = GetOrderTypeFromNative((MbtOrderType)history.OrderType),
                    Commission = commission
                };
            }

            roMsg.Orders.AddRange(ordersToRemove.Values);
            _client.SendMessage(roMsg);
        }

        /// <summary>
        /// Sends the current state of an open order as an OrderChangedEventArgsMsg. The state is
        /// derived from the order's CurrentEvent through OrderStateFromStr, and the message carries
        /// no datafeed text.
        /// </summary>
        private void ForceSendOrderUpdate(MbtOpenOrder order)
        {
            _client.SendMessage(new OrderChangedEventArgsMsg(new OrderChangedEventArgs
            {
                OrderNumber = order.OrderNumber,
                LastChange = order.UTCDateTime.ToLocalTime(),
                Price = order.Price,
                Quantity = order.Quantity,
                StopPrice = order.StopPrice,
                DatafeedMessage = string.Empty,
                FilledQuantity = order.SharesFilled,
                OrderState = OrderStateFromStr(order.CurrentEvent, order.SharesFilled, order.Quantity),
                OrderType = GetOrderTypeFromNative((MbtOrderType)order.OrderType)
            })
            {
                Account = order.Account.Account,
                Symbol = order.Symbol
            });
        }

        /// <summary>
        /// Reports the open orders of one account and skips those whose CurrentEvent maps to
        /// Unknown. Gtd is set to MinValue and the mode to Direct for each entry.
        /// </summary>
        private void ProcessOpenRecoveredOrdersRequestMsg(OpenedRecoveredOrdersRequestMsg msg)
        {
            RecoveredOrdersMsg roMsg = new RecoveredOrdersMsg();
            roMsg.Orders.AddRange(_orderClient.OpenOrders.Cast<MbtOpenOrder>()
                .Where(openOrder => openOrder.Account.Account.Equals(msg.Account))
                .Select(openOrder => new { openOrder, orderState = OrderStateFromStr(openOrder.CurrentEvent, openOrder.SharesFilled, openOrder.Quantity) })
                .Where(a => a.orderState != OrderState.Unknown)
                .Select(a => new RecoveredOrderMsg
                {
                    OrderNumber = a.openOrder.OrderNumber,
                    Symbol = CorrectSymbol(a.openOrder.Symbol),
                    LastChange = a.openOrder.UTCDateTime.ToLocalTime(),// MBT timestamps are in the server time.
                    Price = a.openOrder.Price,
                    Tif = GetTimeInForceFromNative((MbtTimeInForce)a.openOrder.TimeInForce),
                    Quantity = a.openOrder.Quantity,
                    StopPrice = a.openOrder.StopPrice,
                    Account = a.openOrder.Account.Account,
                    DatafeedMessage = string.Empty,
                    FilledQuantity = a.openOrder.SharesFilled,
                    Gtd = DateTime.MinValue,
                    Mode = OrderMode.Direct,
                    OrderDirection = GetOrderActionFromNative((MbtTradeType)a.openOrder.BuySell),
                    State = a.orderState,
                    OrderType = GetOrderTypeFromNative((MbtOrderType)a.openOrder.OrderType)
                }));

            _client.SendMessage(roMsg);
        }

        private void ProcessSubscribeMsg(SubscribeMsg message)
        {
            // Registers this object as the notification sink for the symbol, with the service flag
            // chosen by GetEnumQuoteServiceFlags.
            _quotes.AdviseSymbol(this, message.Symbol, (int)GetEnumQuoteServiceFlags(message));
        }

        private void ProcessUnSubscribeMsg(UnSubscribeMsg message)
        {
            // Passing an UnSubscribeMsg where a SubscribeMsg is expected requires UnSubscribeMsg
            // to derive from SubscribeMsg, so both messages use the same flag mapping.
            _quotes.UnadviseSymbol(this, message.Symbol, (int)GetEnumQuoteServiceFlags(message));
        }

        /// <summary>
        /// Maps Level1, Level2 and TS subscriptions to quote service flags. Any other SubsType
        /// throws ArgumentOutOfRangeException, which through ProcessMessage ends the process.
        /// </summary>
        private static enumQuoteServiceFlags GetEnumQuoteServiceFlags(SubscribeMsg message)
        {
            switch (message.SubsType)
            {
                case SubscribeMsg.SubscribeType.Level1:
                    return enumQuoteServiceFlags.qsfLevelOne;
                case SubscribeMsg.SubscribeType.Level2:
                    return enumQuoteServiceFlags.qsfLevelTwo;
                case SubscribeMsg.SubscribeType.TS:
                    return enumQuoteServiceFlags.qsfTimeAndSales;
            }

            throw new ArgumentOutOfRangeException();
        }

        private void ProcessCloseMsg()
        {
            Quit();
        }

        /// <summary>
        /// Disposes the client and disconnects quotes and orders, ignoring their errors, then exits
        /// with code 0 whatever path led here. Environment.Exit ends the process at once, so no
        /// code after a Quit call runs.
        /// </summary>
        private void Quit()
        {
            if (_client != null)
            {
                _client.Dispose();
            }
            if (_quotes != null)
            {
                try
                {
                    _quotes.Disconnect();
                }
                catch { }
            }
            if (_orderClient != null)
            {
                try
                {
                    _orderClient.Disconnect();
                }
                catch { }
            }
            Environment.Exit(0);
        }

        private void ProcessHistoryRequestMsg(HistoryRequestMsg message)
        {
            // The request is stored before anything else so that the data callback can find it.
            // Without a history manager an empty HistoryResponseMsg is sent and the entry is
            // removed again at once.
            _historyRequests[message.RequestId] = message;
            if (_histMgr == null)
            {
                SendNoHistory(message.RequestId, message);
                return;
            }

            switch (message.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Tick:
                    // Tick history needs a bar count: zero throws InvalidOperationException, which
                    // ProcessMessage passes to ProcessException, ending the process. The window
                    // runs in UTC from five minutes before now to one day after now; at 12:00 UTC
                    // it covers 11:55 today to 12:00 tomorrow, and BarsCount is passed as the
                    // count.
                    if (message.BarsCount == 0)
                    {
                        throw new InvalidOperationException();
                    }
                    var oTick = _histMgr.CreateHistTick();
                    DateTime endTime = DateTime.UtcNow;
                    DateTime startTime = endTime.AddMinutes(-5);
                    endTime = endTime.AddDays(1);
                    oTick.SendRequest(message.Symbol,
                                      message.RequestId,
                                      enumTickRequestFilter.enumTickReqAllTicks,
                                      startTime,
                                      endTime,
                                      message.BarsCount,
                                      false);
                    break;
                case DatafeedHistoryPeriodicity.Minute:
                    // Minute bars take the period in seconds, so Period 5 gives 300. There is no
                    // start bound (MinValue) and the end is 30 minutes after now.
                    var oMinBar = _histMgr.CreateHistMinBar();
                    oMinBar.SendRequest(message.Symbol, message.RequestId, message.Period * 60, DateTime.MinValue, DateTime.UtcNow.AddMinutes(30), message.BarsCount, false, true);
                    break;
                case DatafeedHistoryPeriodicity.Day:
                    // Day bars pass Period unchanged and end at the current UTC time.
                    var oDayBar = _histMgr.CreateHistDayBar();
                    oDayBar.SendRequest(message.Symbol, message.RequestId, message.Period, DateTime.MinValue, DateTime.UtcNow, message.BarsCount, false);
                    break;
                default:
                    // Other periodicities throw and, through ProcessMessage, end the process.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Tick range request. The local From and To dates are converted to UTC and int.MaxValue is
        /// passed as the count, so only the date range restricts the request.
        /// </summary>
        private void ProcessTicksRequestMsg(TicksRequestMsg message)
        {
            _historyRequests[message.RequestId] = message;
            if (_histMgr == null)
            {
                SendNoTicks(message.RequestId, message);
                return;
            }

            DateTime from = TimeZone.CurrentTimeZone.ToUniversalTime(message.FromDate);
            DateTime to = TimeZone.CurrentTimeZone.ToUniversalTime(message.ToDate);

            var oTick = _histMgr.CreateHistTick();
            oTick.SendRequest(message.Symbol,
                              message.RequestId,
                              enumTickRequestFilter.enumTickReqAllTicks,
                              from,
                              to,
                              int.MaxValue,
                              false);
        }

        private void SendNoHistory(int requestId, HistoryRequestMsg message)
        {
            // Removes the entry the caller just added and sends a response with neither bars nor
            // an error text.
            _historyRequests.Remove(message.RequestId);
            _client.SendMessage(new HistoryResponseMsg { RequestId = requestId, Symbol = message.Symbol });
        }

        private void SendNoTicks(int requestId, TicksRequestMsg message)
        {
            _historyRequests.Remove(message.RequestId);
            _client.SendMessage(new TicksResponseMsg { RequestId = requestId, Symbol = message.Symbol });
        }

        /// <summary>
        /// Data callback for any history object. The request is looked up by id and removed; a
        /// TicksRequestMsg gets a tick response, and any other request is cast to HistoryRequestMsg
        /// and gets bars. Errors, including an unknown id, become an error response through
        /// SendHistoryError. The finally block releases the COM object in every case, so phist must
        /// not be used after this method returns.
        /// </summary>
        private void HistMgrOnDataEvent(int lrequestid, object phist, enumHistEventType evt)
        {
            try
            {
                MessageBase original;
                if (!_historyRequests.TryGetValue(lrequestid, out original))
                {
                    throw new ApplicationException("Unknown history request");
                }
                _historyRequests.Remove(lrequestid);

                var reqTicks = original as TicksRequestMsg;
                if (reqTicks != null)
                {
                    IList<TicksResponseMsg.Tick> ticks = GetTicks((IMbtHistTick)phist);
                    TicksResponseMsg resMsg = new TicksResponseMsg { RequestId = lrequestid, Symbol = reqTicks.Symbol };
                    resMsg.Ticks.AddRange(ticks);
                    _client.SendMessage(resMsg);
                    return;
                }

                IEnumerable<HistoryResponseMsg.Bar> bars = CreateBarDataFromHist(phist);
                HistoryResponseMsg resMsg2 = new HistoryResponseMsg
                {
                    RequestId = lrequestid,
                    Symbol = ((HistoryRequestMsg)original).Symbol
                };
                resMsg2.Bars.AddRange(bars);
                _client.SendMessage(resMsg2);
            }
            catch (Exception e)
            {
                try
                {
                    SendHistoryError(lrequestid, phist, e.Message);
                }
                catch (Exception ex)
                {
                    ProcessException(ex);
                }
            }
            finally
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(phist);
                }
                catch { }
            }
        }

        /// <summary>
        /// Chooses the conversion from the runtime interface of pHist. Tick data becomes bars whose
        /// open, high, low and close all equal the tick price, with the tick volume, which is how a
        /// tick-periodicity HistoryRequestMsg receives bars. Any other type throws
        /// InvalidOperationException, which the caller turns into an error response.
        /// </summary>
        private IEnumerable<HistoryResponseMsg.Bar> CreateBarDataFromHist(object pHist)
        {
            IList<HistoryResponseMsg.Bar> bars;
            var minuteBars = pHist as IMbtHistMinBar;
            if (minuteBars != null)
            {
                bars = CreateBars(minuteBars);

            }
            else
            {
                var dayBars = pHist as IMbtHistDayBar;
                if (dayBars != null)
                {
                    bars = CreateBars(dayBars);
                }
                else
                {
                    var histTicks = pHist as IMbtHistTick;
                    if (histTicks != null)
                    {
                        bars = GetTicks(histTicks).Select(item =>
                            new HistoryResponseMsg.Bar(item.Timestamp, item.Price, item.Price, item.Price, item.Price, item.Volume)).ToList();
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }

            return bars;
        }

        /// <summary>
        /// Walks the records from Last back to Bof and keeps a record only when its local start
        /// time is later than the last kept one, so equal or earlier times are dropped. Example:
        /// local times 09:30, 09:31, 09:31, 09:32 in walk order give three bars. TotalVolume is
        /// cast to long.
        /// </summary>
        private static IList<HistoryResponseMsg.Bar> CreateBars(IMbtHistMinBar minuteBars)
        {
            var bars = new List<HistoryResponseMsg.Bar>(minuteBars.Count);
            DateTime lastTime = DateTime.MinValue;

            minuteBars.Last();
            do
            {
                //minuteBars.UTCDateTime - Beginning Date and Time of the bar (UTC) (local time --> message about some records have same time during PVD session switch)
                DateTime dt = minuteBars.UTCDateTime.ToLocalTime();
                if (dt > lastTime)
                {
                    bars.Add(new HistoryResponseMsg.Bar(dt,
                                                        minuteBars.Open,
                                                        minuteBars.High,
                                                        minuteBars.Low,
                                                        minuteBars.Close,
                                                        (long)minuteBars.TotalVolume));
                    lastTime = dt;
                }
                minuteBars.Previous();
            }
            while (!minuteBars.Bof);

            return bars;
        }

        /// <summary>
        /// Fills the array in walk order, from Last back to Bof, with one bar per record and no
        /// time filtering. Each bar is stamped with the local close date.
        /// </summary>
        private static IList<HistoryResponseMsg.Bar> CreateBars(IMbtHistDayBar dayBars)
        {
            int i = 0;
            HistoryResponseMsg.Bar[] bars = new HistoryResponseMsg.Bar[dayBars.Count];

            dayBars.Last();

            do
            {
                bars[i++] = new HistoryResponseMsg.Bar(dayBars.CloseDate.ToLocalTime(),// MBT set CloseDate = UTC
                                                        dayBars.Open,
                                                        dayBars.High,
                                                        dayBars.Low,
                                                        dayBars.Close,
                                                        (long)dayBars.TotalVolume);

                dayBars.Previous();
            }
            while (!dayBars.Bof);

            return bars;
        }

        /// <summary>
        /// Same backward walk as the bar builders, one tick per record, with duplicate times kept.
        /// </summary>
        private static IList<TicksResponseMsg.Tick> GetTicks(IMbtHistTick histTicks)
        {
            var ticks = new List<TicksResponseMsg.Tick>(histTicks.Count);
            histTicks.Last();
            do
            {//MBT change Histery.UTCDateTime behavior, need to convert to local time
                ticks.Add(new TicksResponseMsg.Tick(histTicks.UTCDateTime.ToLocalTime(), histTicks.Price, (long)histTicks.Volume));
                histTicks.Previous();
            } while (!histTicks.Bof);
            return ticks;
        }

        /// <summary>
        /// Error callback. A negative id is ignored. NoError means the request found no data and is
        /// answered with the Str_NoHistory text; any other code gets a specific message from
        /// GetHistoryErrorString. The answer goes out through SendHistoryError.
        /// </summary>
        private void HistMgrOnError(int lrequestid, object phist, enumHistErrorType err)
        {
            try
            {
                if (lrequestid < 0)//rError w/o requestid - malformed request/data
                {
                    return;
                }

                string histErrorString = Resources.Str_NoHistory;
                if (err != enumHistErrorType.enumHistNoError)
                {
                    histErrorString = GetHistoryErrorString(err, phist);
                }

                SendHistoryError(lrequestid, phist, histErrorString);
            }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }

        /// <summary>
        /// Removes the pending request, then answers with a tick response when the history object
        /// is tick data and with a history response otherwise. The symbol is read from the object,
        /// so an object of an unrecognised type gives an empty symbol.
        /// </summary>
        private void SendHistoryError(int lrequestid, object phist, string error)
        {
            _historyRequests.Remove(lrequestid);
            if (phist is IMbtHistTick)
            {
                _client.SendMessage(new TicksResponseMsg
                {
                    RequestId = lrequestid,
                    Symbol = GetSymbolNameFromHistory(phist),
                    ErrorMsg = error
                });
                return;
            }

            _client.SendMessage(new HistoryResponseMsg
            {
                RequestId = lrequestid,
                Symbol = GetSymbolNameFromHistory(phist),
                ErrorMsg = error
            });
        }

        /// <summary>
        /// Maps each error code to its resource text. Server-side data errors are formatted with
        /// the symbol, the other codes give fixed text, and unlisted codes give Str_UnknownError.
        /// </summary>
        private static string GetHistoryErrorString(enumHistErrorType err, object history)
        {
            string symbol = GetSymbolNameFromHistory(history);

            switch (err)
            {
                case enumHistErrorType.enumHistErrClientCantConnect:
                    return Resources.Str_ErrClientSideConnect;
                case enumHistErrorType.enumHistErrClientSendRequestTimeOut:
                    return Resources.Str_ErrClientSideTimeout;
                case enumHistErrorType.enumHistErrClientSendRequestSend:
                    return Resources.Str_ErrClientSideSend;
                case enumHistErrorType.enumHistErrClientSendRequestRecv:
                    return Resources.Str_ErrClientSideRecv;
                case enumHistErrorType.enumHistErrClientSendRequestNoMoreMemory:
                    return Resources.Str_ErrClientSideMemoryAlloc;
                case enumHistErrorType.enumHistErrClientZLibUncompress:
                    return Resources.Str_ErrClientSideDecompress;
                case enumHistErrorType.enumHistErrClientParseData:
                    return Resources.Str_ErrClientSideParsing;
                case enumHistErrorType.enumHistErrServerMaintInProgress:
                    return Resources.Str_ErrServerSideMaintInProgress;
                case enumHistErrorType.enumHistErrServerInvalidRequest:
                    return Resources.Str_ErrServerSideInvalidRequest;
                case enumHistErrorType.enumHistErrServerDbSerErrorLoadData:
                    return string.Format(Resources.Str_ErrServerSideDataLoad, symbol);
                case enumHistErrorType.enumHistErrServerDbSerErrorAllocMem:
                    return string.Format(Resources.Str_ErrServerSideMemoryAlloc, symbol);
                case enumHistErrorType.enumHistErrServerDbNoDataFound:
                    return string.Format(Resources.Str_ErrServerSideNoRequestData, symbol);
                case enumHistErrorType.enumHistErrServerDbErrorRemote:
                    return Resources.Str_ErrServerSideGeneralRemote;
                case enumHistErrorType.enumHistErrServerDbInvalidParameter:
                    return string.Format(Resources.Str_ErrServerSideInvalidParameter, symbol);
                case enumHistErrorType.enumHistErrServerDbErrorInvalidSessionToken:
                    return Resources.Str_ErrServerSideInvalidSessionToken;
                case enumHistErrorType.enumHistErrServerDbErrorLockedOut:
                    return Resources.Str_ErrServerSideLockedOut;
                case enumHistErrorType.enumHistErrServerDbErrorDbInternalError:
                    return string.Format(Resources.Str_ErrServerSideInternalDatabaseError, symbol);
                case enumHistErrorType.enumHistErrServerDbErrorNotEntitled:
                    return string.Format(Resources.Str_ErrServerSideNotEntitled, symbol);
                case enumHistErrorType.enumHistErrServerDbErrorException:
                    return string.Format(Resources.Str_ErrServerSideGeneralException, symbol);
                case enumHistErrorType.enumHistErrServerDbErrorDisconnected:
                    return Resources.Str_ErrServerSideDisconnected;
                case enumHistErrorType.enumHistErrServerDbErrorUnavailable:
                    return Resources.Str_ErrServerSideUnavailable;
                case enumHistErrorType.enumHistErrServerDbErrorInvalidSymbol:
                    return string.Format(Resources.Str_ErrServerSideInvalidSymbol, symbol);
                case enumHistErrorType.enumHistErrServerDbErrorInvalidTime:
                    return Resources.Str_ErrServerSideInvalidTime;
                case enumHistErrorType.enumHistErrServerDbErrorRemoteRequestTimeout:
                    return string.Format(Resources.Str_ErrServerSideRemoteTimeout, symbol);
                default:
                    return Resources.Str_UnknownError;
            }
        }

        /// <summary>
        /// Reads the symbol from whichever of the four history interfaces the object implements, in
        /// the order shown, and returns an empty string if it implements none of them.
        /// </summary>
        private static string GetSymbolNameFromHistory(object pHist)
        {
            var minuteBars = pHist as IMbtHistMinBar;
            if (minuteBars != null)
            {
                return minuteBars.Symbol;
            }
            var dailyBars = pHist as IMbtHistDayBar;
            if (dailyBars != null)
            {
                return dailyBars.Symbol;
            }
            var ticks = pHist as IMbtHistTick;
            if (ticks != null)
            {
                return ticks.Symbol;
            }
            var pvBar = pHist as IMbtHistPVBar;
            if (pvBar != null)
            {
                return pvBar.Symbol;
            }

            return string.Empty;
        }

        #region ICallbackProcessor members

        void ICallbackProcessor.OnConnected()
        {

        }

        void ICallbackProcessor.OnDisconnected()
        {
            // Only asks the message loop to end. Unlike Quit, this does not disconnect the COM
            // clients or call Environment.Exit.
            Application.Exit();
        }

        void ICallbackProcessor.OnError(Exception ex)
        {
            ProcessException(ex);
        }

        /// <summary>
        /// Final error path. A call from another thread is reposted to the Syncronizator thread.
        /// Both timers are stopped so that no further submit or time message fires. Unless the
        /// exception is the ObjectDisposedException for "ExtDfBase", it is reported to the client
        /// and, while the parent process still runs, shown to the user or written to the log. Quit
        /// then always ends the process.
        /// </summary>
        private void ProcessException(Exception ex)
        {
            if (Program.Syncronizator.InvokeRequired)
            {
                Program.Syncronizator.BeginInvoke(new Action<Exception>(ProcessException), new object[] { ex });
                return;
            }
            try
            {
                _sendTimeTimer.Stop();
            }
            catch { }
            try
            {
                _submitOrderTimer.Stop();
            }
            catch { }
            if (IsBadException(ex))
            {
                try
                {
                    _client.SendMessage(new ExceptionMsg(ex));
                }
                catch { }

                if (IsParentProcessRunning())
                {
                    // With no log path the error text goes to a message box, and a failed log
                    // write also falls back to the message box.
                    if (string.IsNullOrEmpty(_logFilePath))
                    {
                        Program.ShowErrMsgBox(Program.GetExceptionText(ex));
                    }
                    else
                    {
                        try
                        {
                            File.AppendAllText(_logFilePath, Program.GetExceptionText(ex));
                        }
                        catch
                        {
                            Program.ShowErrMsgBox(Program.GetExceptionText(ex));
                        }
                    }
                }
            }
            Quit();
        }

        /// <summary>
        /// Only an ObjectDisposedException whose ObjectName is "ExtDfBase" counts as harmless.
        /// Every other exception is reported, including ObjectDisposedExceptions with another name.
        /// </summary>
        private static bool IsBadException(Exception ex)
        {
            var disposedException = ex as ObjectDisposedException;
            return disposedException == null || disposedException.ObjectName != "ExtDfBase";
        }

        /// <summary>
        /// A missing or exited parent means the error is neither shown nor logged.
        /// </summary>
        private static bool IsParentProcessRunning()
        {
            Process parentProcess = Process.GetCurrentProcess().GetParent();
            return (parentProcess != null) && (!parentProcess.HasExited);
        }

        /// <summary>
        /// Each loaded account sends an alert message to the client. Once every account is loaded
        /// and all three servers are logged on, the status moves to Connected; the setter sends a
        /// status message only on a real change.
        /// </summary>
        private void OnAccountLoaded(MbtAccount pacct)
        {
            try
            {
                if (IsAccountsLoaded() && _bPermsConnected && _bOrdersConnected && _bQuotesConnected)
                {
                    Status = DatafeedConnectionStatus.Connected;
                }
                _client.SendMessage(new UndefinedMsg("OnAlertAdded") { { "Message", string.Format("Account '{0}' is loaded", pacct.DisplayName) } });
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Turns one order history row into order events. The event text is mapped here directly
        /// rather than through OrderStateFromStr: "Executed" always gives Filled and "Cancel
        /// Reject" gives PendingCancel. Events that are not listed send no order message.
        /// </summary>
        private void OnHistoryAdded(MbtOrderHistory pHist)
        {
            try
            {
                OrderState operationState = OrderState.Unknown;
                switch (pHist.Event)
                {
                    case "Enter":
                    case "Accepted":
                    case "Suspended":
                        operationState = OrderState.Accepted;
                        break;
                    case "Executed":
                        operationState = OrderState.Filled;
                        break;
                    case "Live":
                        operationState = OrderState.Working;
                        break;
                    case "Order Reject":
                        operationState = OrderState.Rejected;
                        break;
                    case "Replace Reject":
                        operationState = OrderState.CancelRejected;
                        break;
                    case "Cancel":
                    case "Order Cancelled":
                        operationState = OrderState.Cancelled;
                        break;
                    case "Cancel Reject":
                        operationState = OrderState.PendingCancel;
                        break;
                }

                OrderChangedEventArgs args = new OrderChangedEventArgs();
                string symbol = CorrectSymbol(pHist.Symbol);
                if (operationState != OrderState.Unknown)
                {
                    string message = string.Empty;
                    // A message containing any of the four listed phrases (case-insensitive) is
                    // replaced by an empty datafeed message; all other messages are passed on
                    // trimmed.
                    if (pHist.Message.IndexOf("Order successfully cancelled", StringComparison.InvariantCultureIgnoreCase) < 0 &&
                        pHist.Message.IndexOf("Cancel submitted", StringComparison.InvariantCultureIgnoreCase) < 0 &&
                        pHist.Message.IndexOf("No position to close", StringComparison.InvariantCultureIgnoreCase) < 0 &&
                        pHist.Message.IndexOf("per OCA group triggered order", StringComparison.InvariantCultureIgnoreCase) < 0)
                    {
                        message = pHist.Message.Trim();
                    }

                    args.DatafeedMessage = message;
                    args.LastChange = pHist.UTCDateTime.ToLocalTime();// MBT timestamps are in server time.
                    args.OrderState = operationState;
                    args.OrderNumber = pHist.OrderNumber;
                    args.OrderType = GetOrderTypeFromNative((MbtOrderType)pHist.OrderType);
                    args.Commission = pHist.Commission;
                    // Fills report the fill price and quantity. Limit, stop-limit and stop orders
                    // report price, quantity and stop price. Other types report quantity and stop
                    // price only.
                    if (operationState == OrderState.Filled || operationState == OrderState.PartFilled)
                    {
                        args.FilledPrice = pHist.Price;
                        args.FilledQuantity = pHist.Quantity;
                    }
                    else if (args.OrderType == OrderType.Limit || args.OrderType == OrderType.StopLimit || args.OrderType == OrderType.Stop)
                    {
                        args.Price = pHist.Price;
                        args.Quantity = pHist.Quantity;
                        args.StopPrice = pHist.StopPrice;
                    }
                    else
                    {
                        args.Quantity = pHist.Quantity;
                        args.StopPrice = pHist.StopPrice;
                    }

                    int requestId;
                    // The first history row whose token was recorded by a successful submit also
                    // produces a NewOrderChangedEventArgsMsg with the caller's OrderId. Removing
                    // the token means later rows for the same order send only the plain
                    // OrderChangedEventArgsMsg below.
                    if (_token2OrderId.TryGetValue(pHist.Token, out requestId))
                    {
                        _token2OrderId.Remove(pHist.Token);
                        _client.SendMessage(new NewOrderChangedEventArgsMsg(requestId, args)
                        {
                            Account = pHist.Account.Account,
                            Symbol = symbol
                        });
                    }

                    _client.SendMessage(new OrderChangedEventArgsMsg(args)
                    {
                        Account = pHist.Account.Account, Symbol = symbol
                    });
                }

                // A fill flushes the held position snapshot for the symbol, so that position
                // reaches the client after the fill's order message. A position update that
                // arrives later waits for the next fill on that symbol, and a stored null is
                // removed without being sent.
                if (operationState == OrderState.Filled || operationState == OrderState.PartFilled)
                {
                    DatafeedPositionMsg pm;
                    if (_positionChangings.TryGetValue(symbol, out pm))
                    {
                        if (pm != null)
                        {
                            _client.SendMessage(pm);
                        }
                        _positionChangings.Remove(symbol);
                    }
                }

                // An "Enter" event restarts the pacing timer while orders are waiting, in addition
                // to the restart after each submit.
                if (pHist.Event == "Enter" && _pendingSubmitOrders.Count > 0)
                {
                    DelayPlaceOrder();
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        private void OnPositionAdded(MbtPosition pPos)
        {
            PositionChangedHelper(pPos);
        }

        private void OnPositionUpdated(MbtPosition pPos)
        {
            PositionChangedHelper(pPos);
        }

        /// <summary>
        /// Builds a position snapshot for the corrected symbol and stores it in _positionChangings
        /// instead of sending it. For a PVD account with a PVD-ended symbol the price is 0, and the
        /// quantities of the account's other positions that Is2PvdEndedSymbolsEquals pairs with it
        /// are added in.
        /// </summary>
        private void PositionChangedHelper(MbtPosition pPos)
        {
            try
            {
                string symbol = CorrectSymbol(pPos.Symbol);
                DatafeedPositionMsg pm = new DatafeedPositionMsg
                {
                    Symbol = symbol,
                    Account = pPos.Account.Account,
                    LastChangeDateTime = DateTime.Now,
                    Price = IsPvdAccount(pPos.Account) && MbtHelper.IsSymbolPvdEnded(pPos.Symbol) ? 0.0 : pPos.AveragePrice2,
                    Quantity = pPos.AggregatePosition// open shares
                };

                if (IsPvdAccount(pPos.Account) && MbtHelper.IsSymbolPvdEnded(pPos.Symbol))
                {
                    foreach (MbtPosition pos in _orderClient.Positions.Cast<MbtPosition>().Where(p =>
                                                p.Account.Account == pPos.Account.Account &&
                                                p.Symbol != pPos.Symbol && MbtHelper.Is2PvdEndedSymbolsEquals(pPos.Symbol, p.Symbol)))
                    {
                        if (pm.Price.IsValidPrice())
                        {
                            pm.Price = -pm.Price;
                        }
                        pm.Quantity = pm.Quantity + pos.AggregatePosition;
                    }
                }

                // Same sign-to-type conversion as in ProcessDatafeedPositionsRequestMsg. Example:
                // an own quantity of -200 plus a matched +50 gives Short 150.
                pm.PosType = (pm.Quantity < 0) ? PositionType.Short : ((pm.Quantity > 0) ? PositionType.Long : PositionType.Flat);
                pm.Quantity = (pm.Quantity < 0) ? -pm.Quantity : pm.Quantity;

                // Overwrites any snapshot held for the symbol, so only the latest one is sent on
                // the next fill.
                _positionChangings[symbol] = pm;
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Pushes the same four account values that SendAccounts reports each time a balance update
        /// arrives.
        /// </summary>
        private void OrderClientOnBalanceUpdate(MbtAccount pAcct)
        {
            try
            {
                var msg = new DatafeedAccountChangedMsg();
                var args = new DatafeedAccountChangedEventArgs(pAcct.Account, new[]{
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.NetLiquidation, pAcct.CurrentEquity),
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.ExcessMaintenanceMargin, pAcct.CurrentExcess),
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.MaintenanceMargin, pAcct.MMRUsed),
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.RealizedProfitLoss, pAcct.DailyRealizedPL)
                    });
                msg.Args = args;
                _client.SendMessage(msg);
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Reports the shutdown as an exception and then quits. If the report itself fails,
        /// ProcessException runs first and may end the process before Quit is reached.
        /// </summary>
        private void OnCriticalShutdown()
        {
            try
            {
                _client.SendException(new ApplicationException("MB Critical Shutdown"));
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
            Quit();
        }

        #endregion // result events

        // private methods
        private DatafeedConnectionStatus Status
        {
            get
            {
                return _status;
            }
            // Only real changes are sent, so repeated health callbacks with the same result
            // produce a single DfConnectionStatusMsg.
            set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                _client.SendMessage(new DfConnectionStatusMsg(value));
            }
        }

        /// <summary>
        /// Sends one entry per account, with the account number, demo flag, instrument permissions,
        /// base currency, four account values and every readable account property as a string
        /// extension.
        /// </summary>
        private void SendAccounts()
        {
            DatafeedAccountsMsg accountMsg = new DatafeedAccountsMsg();
            foreach (MbtAccount account in _orderClient.Accounts.Cast<MbtAccount>())
            {
                DatafeedAccountEx dfAcc = new DatafeedAccountEx
                {
                    AccountNumber = account.Account,
                    IsDemo = account.IsDemoAccount(),
                    SupportedInstrumentTypes = GetInstrumentType4Account(account),
                    Currency = CurrencyFromNative(account.BaseCurrency),
                    AccountValues = new AccountValues{
                        { AccountItem.NetLiquidation, account.CurrentEquity },
                        { AccountItem.ExcessMaintenanceMargin, account.CurrentExcess },
                        { AccountItem.MaintenanceMargin, account.MMRUsed },
                        { AccountItem.RealizedProfitLoss, account.DailyRealizedPL }
                    }
                };
                FillAccountExtensions(dfAcc, account);

                accountMsg.Accounts.Add(dfAcc);
            }

            _client.SendMessage(accountMsg);
        }

        /// <summary>
        /// Reads every readable, non-indexed property declared on IMbtAccount by reflection and
        /// stores its ToString text under the property name; null values become empty strings. A
        /// getter that throws surfaces to the caller as a TargetInvocationException.
        /// </summary>
        private static void FillAccountExtensions(DatafeedAccountEx dfAcc, MbtAccount acc)
        {
            foreach (PropertyInfo pInfo in typeof(IMbtAccount).GetProperties())
            {
                if (!pInfo.CanRead || pInfo.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                var val = pInfo.GetValue(acc, null);
                dfAcc.Extensions[pInfo.Name] = val == null ? String.Empty : val.ToString();
            }
        }

        /// <summary>
        /// The manager's current UTC time converted to local time; it serves as the change time of
        /// requested positions.
        /// </summary>
        private DateTime Now()
        {
            return _manager.CurrentUTCDateTime.ToLocalTime();
        }

        /// <summary>
        /// Any base currency other than EUR or CAD, including unknown codes, falls back to USD.
        /// </summary>
        private static Currencies CurrencyFromNative(string currency)
        {
            switch (currency)
            {
                case "USD":
                    return Currencies.USD;
                case "EUR":
                    return Currencies.EUR;
                case "CAD":
                    return Currencies.CAD;
                default:
                    return Currencies.USD;
            }
        }

        /// <summary>
        /// Combines the permission flags. Example: forex and futures permissions give Currency |
        /// Future, and no permission gives None. Either equity or CAD equity permission maps to
        /// Stock.
        /// </summary>
        private static InstrumentTypes GetInstrumentType4Account(MbtAccount account)
        {
            var ret = InstrumentTypes.None;

            if (account.PermedForForex)
            {
                ret |= InstrumentTypes.Currency;
            }

            if (account.PermedForEquities || account.PermedForCADEquities)
            {
                ret |= InstrumentTypes.Stock;
            }

            if (account.PermedForFutures)
            {
                ret |= InstrumentTypes.Future;
            }

            if (account.PermedForOptions)
            {
                ret |= InstrumentTypes.Option;
            }

            return ret;
        }

        /// <summary>
        /// Updates the flag for the reporting server. If all three servers are logged on, the
        /// status becomes Connected when every account is already loaded; otherwise Connected()
        /// starts loading them and OnAccountLoaded finishes the switch. If not all are logged on,
        /// the status goes to Reconnecting, but only when it was not Disconnected; from
        /// Disconnected it stays there until the first full logon.
        /// </summary>
        private void OnHealthUpdate(enumServerIndex index, enumConnectionState state)
        {
            try
            {
                if (Status != DatafeedConnectionStatus.Disconnected)
                {
                    HealthUpdate(index, state);
                    if (_bPermsConnected && _bOrdersConnected && _bQuotesConnected)
                    {
                        if (IsAccountsLoaded())
                        {
                            Status = DatafeedConnectionStatus.Connected;
                        }
                        else
                        {
                            Connected();
                        }
                    }
                    else
                    {
                        Status = DatafeedConnectionStatus.Reconnecting;
                    }
                }
                else
                {
                    HealthUpdate(index, state);
                    if (_bPermsConnected && _bOrdersConnected && _bQuotesConnected)
                    {
                        if (IsAccountsLoaded())
                        {
                            Status = DatafeedConnectionStatus.Connected;
                        }
                        else
                        {
                            Connected();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Requests loading of all accounts and forwards every current alert to the client. It can
        /// run again on each health callback while accounts are still loading.
        /// </summary>
        private void Connected()
        {
            _orderClient.Accounts.LoadAll();
            foreach (MbtAlert pAlert in _manager.Alerts)
            {
                OnAlertAdded(pAlert);
            }
        }

        /// <summary>
        /// Returns false when there is no order client. Otherwise it requires every account to be
        /// Loaded or OrderPermissionFailed, so an account with failed permissions does not block
        /// Connected, and an empty account list counts as loaded.
        /// </summary>
        private bool IsAccountsLoaded()
        {
            return _orderClient != null
                && _orderClient.Accounts.Cast<MbtAccount>().All(account =>
                    account.State == enumAcctState.enumStateLoaded || account.State == enumAcctState.enumStateOrderPermissionFailed);
        }

        /// <summary>
        /// Any state other than LoggedOn clears the matching flag, and other server indexes are
        /// ignored.
        /// </summary>
        private void HealthUpdate(enumServerIndex index, enumConnectionState state)
        {
            switch (index)
            {
                case enumServerIndex.enumIndexQuotes:
                    _bQuotesConnected = (state == enumConnectionState.enumStateLoggedOn);
                    break;
                case enumServerIndex.enumIndexPerms:
                    _bPermsConnected = (state == enumConnectionState.enumStateLoggedOn);
                    break;
                case enumServerIndex.enumIndexOrders:
                    _bOrdersConnected = (state == enumConnectionState.enumStateLoggedOn);
                    break;
            }
        }

        private void OnLogonDeny(string bstrreason)
        {
            _connectionFailedDesc = bstrreason;
        }

        private void OnAlertAdded(MbtAlert pAlert)
        {
            try
            {
                _client.SendMessage(new UndefinedMsg("OnAlertAdded") { { "Message", pAlert.Message } });
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }

        }

        #region IMbtQuotesNotify members

        /// <summary>
        /// A timestamp with a year before 1900 counts as missing and is replaced by the local time
        /// now. The price is sent as 0 when the record is closed or its price or size is not
        /// positive; a size of 0 at 10.25, for example, gives 0.
        /// </summary>
        void IMbtQuotesNotify.OnLevel2Data(ref LEVEL2RECORD pRec)
        {
            try
            {
                DateTime timeStamp = (pRec.UTCTime.Year < 1900) ? DateTime.Now : TimeZone.CurrentTimeZone.ToLocalTime(pRec.UTCTime);
                _client.SendMessage(new Level2QuoteMsg
                {
                    Symbol = pRec.bstrSymbol,
                    Timestamp = timeStamp,
                    MarketMaker = pRec.bstrMMID,
                    Price = pRec.bClosed != 0 || pRec.dPrice <= 0 || pRec.lSize <= 0 ? 0.0 : pRec.dPrice,
                    Size = pRec.lSize,
                    UpdateType = pRec.side == enumMarketSide.enumMarketSideBid ? Level2UpdateType.Bid : Level2UpdateType.Ask,
                    Exchange = ToExchange(pRec.bstrSource)
                });
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        void IMbtQuotesNotify.OnOptionsData(ref OPTIONSRECORD pRec)
        {
        }

        /// <summary>
        /// Records with a year before 1900 are dropped. Each remaining record sends a full
        /// Level1QuoteMsg and a DayOHLCVMsg, stamped with today's local date and using the last
        /// price as the close.
        /// </summary>
        void IMbtQuotesNotify.OnQuoteData(ref QUOTERECORD pRec)
        {
            try
            {
                if (pRec.UTCDateTime.Year < 1900)
                {
                    return;
                }

                _client.SendMessage(new Level1QuoteMsg
                {
                    Symbol = pRec.bstrSymbol,
                    Timestamp = TimeZone.CurrentTimeZone.ToLocalTime(pRec.UTCDateTime),
                    AskPrice = pRec.dAsk,
                    AskSize = pRec.lAskSize,
                    BidPrice = pRec.dBid,
                    BidSize = pRec.lBidSize,
                    LastPrice = pRec.dLast,
                    Volume = pRec.lLastSize,
                    Exchange = ToExchange(pRec.bstrMarket),
                    Update = Level1Quote.UpdateType.All,
                    SessionDate = DateTime.MinValue
                });
                _client.SendMessage(new DayOHLCVMsg
                {
                    Symbol = pRec.bstrSymbol,
                    Timestamp = DateTime.Now.Date,
                    Open = pRec.dOpen,
                    High = pRec.dHigh,
                    Low = pRec.dLow,
                    Close = pRec.dLast,
                    Volume = pRec.lVolume
                });
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Only normal trades with a usable timestamp become time-and-sales messages; other tick
        /// statuses are dropped.
        /// </summary>
        void IMbtQuotesNotify.OnTSData(ref TSRECORD pRec)
        {
            try
            {
                if (pRec.UTCDateTime.Year < 1900)
                {
                    return;
                }
                if (pRec.status != enumTickStatus.enumNormalTrade)
                {
                    return;
                }

                _client.SendMessage(new TSQuoteMsg
                {
                    Symbol = pRec.bstrSymbol,
                    Timestamp = TimeZone.CurrentTimeZone.ToLocalTime(pRec.UTCDateTime),
                    Price = pRec.dPrice,
                    Size = pRec.lSize,
                    Exchange = ToExchange(pRec.bstrExchange)
                });
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }
        #endregion IMbtQuotesNotify members

        /// <summary>
        /// Sends nothing until the manager exists. Any exception goes to ProcessException and ends
        /// the process.
        /// </summary>
        private void SendTimeTimerOnTick(object sender, EventArgs eventArgs)
        {
            try
            {
                if (_manager != null)
                {
                    _client.SendMessage(new DfUtcDateTimeMsg(_manager.CurrentUTCDateTime, DateTime.UtcNow));
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Removes the last four characters when MbtHelper.IsSymbolPvdEnded accepts the symbol, so
        /// a ten-character symbol becomes its first six. Other symbols come back unchanged.
        /// </summary>
        private static string CorrectSymbol(string symbol)
        {
            if (MbtHelper.IsSymbolPvdEnded(symbol))
            {
                symbol = symbol.Substring(0, symbol.Length - 4);
            }
            return symbol;
        }

        /// <summary>
        /// "MBTX" and any unlisted code map to Default, "ISI" maps to Unknown, and "NASD" and "NAS"
        /// both map to Nasdaq.
        /// </summary>
        private static Exchanges ToExchange(string exchange)
        {
            switch (exchange)
            {
                case "MBTX":
                    return Exchanges.Default;
                case "ARCA":
                    return Exchanges.Arca;
                case "AMEX":
                    return Exchanges.Amex;
                case "BRUT":
                    return Exchanges.Brut;
                case "CME":
                    return Exchanges.Cme;
                case "INCA":
                    return Exchanges.Inca;
                case "ISI":
                    return Exchanges.Unknown;
                case "ISLD":
                    return Exchanges.Island;
                case "NNM":
                    return Exchanges.Nasdaqnm;
                case "NYSE":
                    return Exchanges.Nyse;
                case "OES":
                    return Exchanges.Oes;
                case "OPRA":
                    return Exchanges.Opra;
                case "OTCBB":
                    return Exchanges.Otcbb;
                case "SCM":
                    return Exchanges.Nscm;
                case "SOES":
                    return Exchanges.Soes;
                case "REDI":
                    return Exchanges.Redi;
                case "NASD":
                case "NAS":
                    return Exchanges.Nasdaq;
                case "FX":
                    return Exchanges.Ibideal;
                default:
                    return Exchanges.Default;
            }
        }

        /// <summary>
        /// "Executed" is split by the filled amount: 40 of 100 shares gives PartFilled and 100 of
        /// 100 gives Filled. Any text that is not listed, including "Cancel Reject", gives Unknown,
        /// which the recovery callers use to skip the order.
        /// </summary>
        private static OrderState OrderStateFromStr(string orderStateName, int sharesFilled, int quantity)
        {
            switch (orderStateName)
            {
                case "Enter":
                case "Accepted":
                case "Suspended":
                    return OrderState.Accepted;
                case "Executed":
                    return sharesFilled < quantity ? OrderState.PartFilled : OrderState.Filled;
                case "Live":
                    return OrderState.Working;
                case "Order Reject":
                    return OrderState.Rejected;
                case "Replace Reject":
                    return OrderState.CancelRejected;
                case "Order Cancelled":
                case "Cancel":
                    return OrderState.Cancelled;
            }
            return OrderState.Unknown;
        }


        /// <summary>
        /// Only Gtc and Day map directly; every other native value is reported as Gtd.
        /// </summary>
        private static TimeInForce GetTimeInForceFromNative(MbtTimeInForce timeInForce)
        {
            switch (timeInForce)
            {
                case MbtTimeInForce.Gtc:
                    return TimeInForce.Gtc;
                case MbtTimeInForce.Day:
                    return TimeInForce.Day;
                default:
                    return TimeInForce.Gtd;
            }
        }

        /// <summary>
        /// Only Buy maps to Buy; Sell and every other trade type map to Sell.
        /// </summary>
        private static OrderDirection GetOrderActionFromNative(MbtTradeType tradeType)
        {
            switch (tradeType)
            {
                case MbtTradeType.Sell:
                    return OrderDirection.Sell;
                case MbtTradeType.Buy:
                    return OrderDirection.Buy;
                default: // SellShort
                    return OrderDirection.Sell;
            }
        }

        /// <summary>
        /// Market, Limit, StopMarket, StopLimit and StoplmtTrail map directly, and the native
        /// Unknown type maps to Limit. Native types that are not listed map to OrderType.Unknown.
        /// </summary>
        private static OrderType GetOrderTypeFromNative(MbtOrderType orderType)
        {
            switch (orderType)
            {
                case MbtOrderType.Market:
                    return OrderType.Market;
                case MbtOrderType.Limit:
                case MbtOrderType.Unknown:
                    return OrderType.Limit;
                case MbtOrderType.StopMarket:
                    return OrderType.Stop;
                case MbtOrderType.StopLimit:
                case MbtOrderType.StoplmtTrail:
                    return OrderType.StopLimit;
            }

            return OrderType.Unknown;// Different of default(OrderType)
        }

        /// <summary>
        /// Accounts whose AcctType equals 6 get the PVD price and merge handling in the position
        /// code.
        /// </summary>
        private static bool IsPvdAccount(MbtAccount account)
        {
            return account.AcctType == 6;
        }
    }
}
