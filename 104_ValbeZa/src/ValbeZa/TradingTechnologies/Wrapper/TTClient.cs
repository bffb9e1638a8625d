/*
 * Bridges a local message channel (ExtDfClient) and the TT API: incoming request messages become
 * TT subscriptions and orders, and TT order, fill, quote and profit-loss events become outgoing
 * messages. The constructor connects the channel. A Login message stores the log path and starts a
 * background thread that owns a worker dispatcher. The TT API is created and authenticated on that
 * thread. On success the instrument subscriber, customer defaults and trade subscription are set
 * up; after a fixed wait the instruments of existing fills and orders are subscribed and Connected
 * is reported. Later messages are marshalled onto the dispatcher, `_replacedOrders` links
 * resubmits to their follow-up add and delete events, and unhandled errors end the process through
 * ProcessException and Quit.
 */
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.TradingTechnologies.Wrapper.Properties;
using TradingTechnologies.TTAPI;
using TradingTechnologies.TTAPI.CustomerDefaults;
using TradingTechnologies.TTAPI.Tradebook;
using OrderType = ValbeZa.Plugins.OrderType;
using TimeInForce = ValbeZa.Plugins.TimeInForce;

namespace ValbeZa.TradingTechnologies.Wrapper
{
    /// <summary>
    /// Implements ICallbackProcessor so the ExtDfClient built in the constructor can hand it
    /// messages, disconnects and errors. Dispose tears down the TT subscriptions and starts the TT
    /// API shutdown.
    /// </summary>
    internal class TTClient : ICallbackProcessor, IDisposable
    {
        /// <summary>
        /// 0/1 flag flipped with Interlocked.CompareExchange in Dispose, so teardown runs once even
        /// though Dispose is reached from both failure callbacks and from callers.
        /// </summary>
        private int _disposed;
        /// <summary>
        /// Worker dispatcher created on the thread started by Connect; null until then, so the
        /// BeginInvoke helpers run work inline before login. It is reset to null by
        /// OnShutdownCompleted.
        /// </summary>
        private WorkerDispatcher _disp;
        private UniversalLoginTTAPI _apiInstance;
        private TradeSubscription _tradeSubscription;
        private InstrumentSubscriber _instrumentSubscriber;
        /// <summary>
        /// Filled only by OnCustomerDefaultsChanged and null until that event first fires.
        /// GetAccounts, SendAccounts, GetTradeAccount and order submission all read it directly and
        /// take the first entry as the account and customer.
        /// </summary>
        private List<CustomerDefaultEntry> _customerDefaults;
        private CustomerDefaultsSubscription _customerDefaultsSubscription;
        /// <summary>
        /// Set from the Login message's "LogFile" value. LogResponse appends to this path, and
        /// ProcessException writes here or shows a message box when it is empty.
        /// </summary>
        private string _logFilePath;

        private readonly ExtDfClient _client;
        /// <summary>
        /// Milliseconds SubscribeForTradeAsync waits after starting the trade subscription before
        /// RaiseConnectedAsync reads its Fills and Orders (15 000 ms = 15 s).
        /// </summary>
        private const int ConnectInterval = 15*1000;  //  ms
        /// <summary>
        /// SiteOrderKeys of orders for which a change was sent by ProcessOrderOperationReSubmitMsg.
        /// While a key is here, HandleOrderDeleted suppresses its delete report. The next
        /// HandleOrderAdded for it removes one entry and reports a plain order change instead of a
        /// new order. Every access is under a lock on the list itself.
        /// </summary>
        private readonly List<string> _replacedOrders = new List<string>();

        /// <summary>
        /// Makes RaiseConnectedAsync run only once; it is set before the first await there, so a
        /// second call made during that await returns at once.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// The channel connects at once; TT login waits until a Login message arrives through
        /// ProcessMessage.
        /// </summary>
        public TTClient(string[] args)
        {
            _client = new ExtDfClient(this, args);
            _client.Connect();
          
        }

        /// <summary>
        /// All TT API objects are created and serviced on this dedicated background thread, which
        /// does not keep the process alive on its own.
        /// </summary>
        public void Connect(string login, string password)
        {
            var thr = new Thread(( ) =>
                                     {
                                         // Attached on the new thread, so that thread is the one
                                         // the dispatcher services and the one its CheckAccess
                                         // compares against.
                                         _disp = Dispatcher.AttachWorkerDispatcher();

                                         // With the TT synchronization context installed on this
                                         // thread, awaits begun here resume through `_disp`, so
                                         // handlers continue on the dispatcher thread after their
                                         // awaits.
                                         System.Threading.SynchronizationContext.SetSynchronizationContext(new global::TradingTechnologies.TTAPI.SynchronizationContext(_disp));
                                         // BeginInvoke takes one argument, so login and password
                                         // travel as a tuple; Init either runs now or is queued,
                                         // and Run below then services it.
                                         BeginInvoke(Init, Tuple.Create(login, password));

                                         // Blocks and processes dispatcher work until
                                         // OnShutdownCompleted calls BeginInvokeShutdown, after
                                         // which the thread ends.
                                         _disp.Run();
                                     }) {IsBackground = true};
            thr.Start();
        }

        /// <summary>
        /// Builds at most one account from the first customer default: marked demo, zero balances,
        /// USD, and every instrument type bit set by casting int.MaxValue. An empty defaults list
        /// yields an empty list.
        /// </summary>
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return _customerDefaults.Take(1).Select(acc =>
                                                    new DatafeedAccount
                                                        {
                                                            AccountNumber = acc.AccountName,
                                                            IsDemo = true,
                                                            SupportedInstrumentTypes = (InstrumentTypes)int.MaxValue,
                                                            AccountValues =
                                                                new AccountValues
                                                                    {
                                                                        {AccountItem.BuyingPower, 0},
                                                                        {AccountItem.NetLiquidation, 0},
                                                                        {AccountItem.RealizedProfitLoss, 0},
                                                                        {AccountItem.UnrealizedProfitLoss, 0},
                                                                    },
                                                            Currency = Currencies.USD
                                                        }).ToList();
        }

        /// <summary>
        /// Hands credentials to the TT API factory; the result, success or failure, arrives later
        /// in TTApiInitComplete on the dispatcher.
        /// </summary>
        private void Init(Tuple<string, string> args)
        {
            UniversalLoginTTAPI.CreateUniversalLoginTTAPI(_disp, args.Item1, args.Item2, TTApiInitComplete);
        }

        /// <summary>
        /// On success, the authentication handler is attached before Start so the first status
        /// update reaches OnAuthenticationStatusUpdate. On failure the creation error is wrapped in
        /// ConnectionFailureException, sent to the channel, and Dispose begins TT shutdown.
        /// </summary>
        private void TTApiInitComplete(TTAPI api, ApiCreationException ex)
        {
            if (ex == null)
            {
                _apiInstance = (UniversalLoginTTAPI) api;
                _apiInstance.AuthenticationStatusUpdate += OnAuthenticationStatusUpdate;

                _apiInstance.Start();
            }
            else
            {
                var exception = new ConnectionFailureException(ex.Message, ex);
                _client.SendMessage(new ExceptionMsg(exception));
                // Dispose also calls TTAPI.Shutdown, whose completion stops the dispatcher loop
                // started in Connect.
                Dispose();
            }
        }
        
        /// <summary>
        /// On success the quote handlers are wired first, then customer defaults, then the trade
        /// subscription. The await includes the 15 s wait before Connected is reported. On failure
        /// the status message is formatted into the exception text, sent, and everything is
        /// disposed.
        /// </summary>
        private async void OnAuthenticationStatusUpdate(
            object sender, AuthenticationStatusUpdateEventArgs args)
        {
            if (args.Status.IsSuccess)
            {
                // Subscribe to market structure updates
                _instrumentSubscriber = new InstrumentSubscriber(_apiInstance.Session);
                _instrumentSubscriber.Level1Update += OnLevel1Update;
                _instrumentSubscriber.Level2Update += OnLevel2Update;
                _instrumentSubscriber.TimeAndSalesUpdate += OnTimeAndSalesUpdate;

                SubscribeDefaultCustomers();
                await SubscribeForTradeAsync();
                
            }
            else
            {
                var exception = new ConnectionFailureException(string.Format("TT Login failed: {0}", args.Status.StatusMessage));
                _client.SendMessage(new ExceptionMsg(exception));
                Dispose();
            }
        }

        /// <summary>
        /// Runs on `_disp`; the defaults list stays null until CustomerDefaultsChanged fires after
        /// Start.
        /// </summary>
        private void SubscribeDefaultCustomers()
        {
            _customerDefaultsSubscription = new CustomerDefaultsSubscription(_apiInstance.Session, _disp);
            _customerDefaultsSubscription.CustomerDefaultsChanged += OnCustomerDefaultsChanged;
            _customerDefaultsSubscription.Start();
        }

        private void OnCustomerDefaultsChanged(object sender, EventArgs e)
        {
            // Copies the current defaults into a new list that replaces the previous one, so
            // readers see a snapshot rather than the subscription's collection.
            _customerDefaults = _customerDefaultsSubscription.CustomerDefaults.ToList();
        }

        /// <summary>
        /// EnablePNL is set so the ProfitLossStatistics read in SendPosition and
        /// ProcessDatafeedPositionsRequestMsg are available. All handlers are attached before
        /// Start, and only the ones detached in Dispose are attached here.
        /// </summary>
        private async Task SubscribeForTradeAsync()
        {
            _tradeSubscription = new TradeSubscription(_apiInstance.Session, _disp) { EnablePNL = true };
            _tradeSubscription.AdminFillAdded += OnAdminFillAdded;
            _tradeSubscription.AdminFillDeleted += OnAdminFillDeleted;
            _tradeSubscription.ConfirmFillFailed += OnConfirmFillFailed;
            _tradeSubscription.FillAmended += OnFillAmended;
            _tradeSubscription.FillBookDownload += OnFillBookDownload;
            _tradeSubscription.FillListEnd += OnFillListEnd;
            _tradeSubscription.FillListStart += OnFillListStart;
            _tradeSubscription.FillRecordAdded += OnFillRecordAdded;
            _tradeSubscription.OrderBookDownload += OnOrderBookDownload;
            _tradeSubscription.Rollover += OnRollover;
            _tradeSubscription.TradeSubscriptionReset += OnTradeSubscriptionReset;
            _tradeSubscription.WorkupOwnerUpdated += OnWorkupOwnerUpdated;

            _tradeSubscription.Start();

            // RaiseConnectedAsync only sees the fills and orders that have reached the
            // subscription by the end of this wait.
            await Task.Delay(ConnectInterval);

            await RaiseConnectedAsync();
        }

        /// <summary>
        /// Collects an instrument key for every fill and every working order, subscribes them, and
        /// wires order events on each returned subscription through SubscribeEvents before
        /// reporting Connected. For example, two fills on instrument A and one order on B give an
        /// array of three keys, two of them for A.
        /// </summary>
        private async Task RaiseConnectedAsync()
        {
            if (_connected)
                return;

            _connected = true;

            var symbols = _tradeSubscription.Fills.Select(x => x.Value.InstrumentDetails)
                  .Concat(_tradeSubscription.Orders.Select(x => x.Value.InstrumentDetails))
                  .Select(InstrumentKeyEx.Create)
                  .ToArray();

            var result = await _instrumentSubscriber.SubscribeAsync(symbols);
            
            // SubscribeEvents skips subscriptions whose IsInitiated is already set, so a repeated
            // instrument does not get a second set of handlers.
            result.ForEach(SubscribeEvents);

            _client.SendMessage(new DfConnectionStatusMsg(DatafeedConnectionStatus.Connected));
        }

        /// <summary>
        /// Reports a newly working order, using WorkingQuantity as the quantity. A key found in
        /// `_replacedOrders` means this add follows a change sent by
        /// ProcessOrderOperationReSubmitMsg, so it goes out as an order change. Otherwise it is
        /// announced as a new order carrying the client id from UserTag.
        /// </summary>
        private void HandleOrderAdded(Order order, string message)
        {
            var args = new OrderChangedEventArgs
            {
                DatafeedMessage = message,
                LastChange = GetTradeDateTime(order),
                OrderState = OrderState.Working,
                OrderNumber = order.SiteOrderKey,
                OrderType = this.FromTTOrderType(order.OrderType, order.Modifiers),
                Price = order.LimitPrice.ToDouble(),
                Quantity = (int)order.WorkingQuantity,
                StopPrice = order.StopPrice.ToDouble(),
            };

            bool replaced;
            lock (_replacedOrders)
            {
                // List.Remove drops only the first matching entry and returns whether one was
                // found, so two quick resubmits of the same order need two add events to clear
                // both entries.
                replaced = _replacedOrders.Remove(order.SiteOrderKey);
            }

            if (replaced)
            {
                this.SendOrderChangedEventArgsMsg(new OrderChangedEventArgsMsg(args)
                {
                    Account = GetTradeAccount(order.AccountName),
                    Symbol = InstrumentKeyEx.Create(order.InstrumentDetails).ToAtSymbol(),
                });
            }
            else
            {
                // UserTag holds msg.OrderId as text, set in ProcessOrderOperationSubmitMsg. A tag
                // that is not an int, including null or empty, gives id 0.
                int id;
                if (!int.TryParse(order.UserTag, out id))
                    id = 0;

                this.SendNewOrderChangedEventArgsMsg(new NewOrderChangedEventArgsMsg(id, args)
                {
                    Account = GetTradeAccount(order.AccountName),
                    Symbol = InstrumentKeyEx.Create(order.InstrumentDetails).ToAtSymbol(),
                });
            }
        }

        /// <summary>
        /// While the key is in `_replacedOrders`, the delete belongs to a pending change and is not
        /// reported as a cancel. Unlike HandleOrderAdded, the quantity here is OrderQuantity.
        /// </summary>
        private void HandleOrderDeleted(Order order, string message)
        {
            lock (_replacedOrders)
            {
                if (_replacedOrders.Contains(order.SiteOrderKey))
                    return;
            }

            var args = new OrderChangedEventArgs
            {
                DatafeedMessage = message,
                LastChange = GetTradeDateTime(order),
                OrderState = OrderState.Cancelled,
                OrderNumber = order.SiteOrderKey,
                OrderType = this.FromTTOrderType(order.OrderType, order.Modifiers),
                Price = order.LimitPrice.ToDouble(),
                Quantity = (int)order.OrderQuantity,
                StopPrice = order.StopPrice.ToDouble(),
            };

            this.SendOrderChangedEventArgsMsg(new OrderChangedEventArgsMsg(args)
            {
                Account = GetTradeAccount(order.AccountName),
                Symbol = InstrumentKeyEx.Create(order.InstrumentDetails).ToAtSymbol(),
            });
        }

        /// <summary>
        /// State is PartFilled unless the fill is Full. The filled quantity is LongQuantity for a
        /// buy and ShortQuantity for a sell, and the price is the match price. The order message is
        /// sent first; SendPosition then reports the updated position for the fill's instrument.
        /// </summary>
        private async Task HandleOrderFilled(Order order, Fill fill, string message)
        {
            var args = new OrderChangedEventArgs
            {
                LastChange = GetTradeDateTime(order),
                OrderNumber = order.SiteOrderKey,
                OrderType = this.FromTTOrderType(order.OrderType, order.Modifiers),
                Price = order.LimitPrice.ToDouble(),
                StopPrice = order.StopPrice.ToDouble(),
                Quantity = (int)order.OrderQuantity,
                OrderState = (fill.FillType != FillType.Full) ? OrderState.PartFilled : OrderState.Filled,
                FilledQuantity = (int) ((fill.BuySell == BuySell.Buy) ? fill.LongQuantity : fill.ShortQuantity),
                FilledPrice = fill.MatchPrice.ToDouble(),
                DatafeedMessage = message,
            };

            var key = InstrumentKeyEx.Create(fill.InstrumentDetails);

            this.SendOrderChangedEventArgsMsg(new OrderChangedEventArgsMsg(args)
            {
                Account = GetTradeAccount(order.AccountName),
                Symbol = key.ToAtSymbol(),
            });

            await SendPosition(key);
        }

        /// <summary>
        /// Only orders whose UserTag parses as an int are reported; others return without any
        /// message. The same args go out twice: as a new-order message carrying the id, and as a
        /// plain order change sent straight to the channel.
        /// </summary>
        private void HandleOrderRejected(Order order, string message)
        {
            int id;
            if (!int.TryParse(order.UserTag, out id))
                return;

            var symbol = InstrumentKeyEx.Create(order.InstrumentDetails).ToAtSymbol();

            var args = new OrderChangedEventArgs
            {
                DatafeedMessage = message,                
                LastChange = GetTradeDateTime(order),
                OrderState = OrderState.Rejected,
                OrderNumber = order.SiteOrderKey,
                OrderType = FromTTOrderType(order.OrderType, order.Modifiers),
                Price = order.LimitPrice.ToDouble(),
                Quantity = (int)order.OrderQuantity,
                StopPrice = order.StopPrice.ToDouble(),
            };

            this.SendNewOrderChangedEventArgsMsg(new NewOrderChangedEventArgsMsg(id, args)
            {
                Account = GetTradeAccount(order.AccountName),
                Symbol = symbol,
            });

            _client.SendMessage(new OrderChangedEventArgsMsg(args)
            {
                Account = GetTradeAccount(order.AccountName),
                Symbol = symbol
            });
        }

        /// <summary>
        /// Quantity is not set here, so the message carries OrderChangedEventArgs' default
        /// quantity.
        /// </summary>
        private void HandleOrderStatusUnknown(Order order, string message)
        {
            var args = new OrderChangedEventArgs
            {
                DatafeedMessage = message,
                LastChange = GetTradeDateTime(order),
                OrderState = OrderState.Unknown,
                OrderNumber = order.SiteOrderKey,
                OrderType = this.FromTTOrderType(order.OrderType, order.Modifiers),
                Price = order.LimitPrice.ToDouble(),
                StopPrice = order.StopPrice.ToDouble(),
            };

            this.SendOrderChangedEventArgsMsg(new OrderChangedEventArgsMsg(args)
            {
                Account = GetTradeAccount(order.AccountName),
                Symbol = InstrumentKeyEx.Create(order.InstrumentDetails).ToAtSymbol(),
            });
        }

        /// <summary>
        /// Same shape as HandleOrderStatusUnknown, but the text comes from order.Message because
        /// the timeout event supplies no separate message.
        /// </summary>
        private void HandleOrderTimeout(Order order)
        {
            var args = new OrderChangedEventArgs
            {
                DatafeedMessage = order.Message,
                LastChange = GetTradeDateTime(order),
                OrderState = OrderState.Unknown,
                OrderNumber = order.SiteOrderKey,
                OrderType = this.FromTTOrderType(order.OrderType, order.Modifiers),
                Price = order.LimitPrice.ToDouble(),
                StopPrice = order.StopPrice.ToDouble(),
            };

            this.SendOrderChangedEventArgsMsg(new OrderChangedEventArgsMsg(args)
            {
                Account = GetTradeAccount(order.AccountName),
                Symbol = InstrumentKeyEx.Create(order.InstrumentDetails).ToAtSymbol(),
            });
        }

        /// <summary>
        /// An empty account name falls back to the first customer default's account. First throws
        /// InvalidOperationException when GetAccounts returns nothing.
        /// </summary>
        private string GetTradeAccount(string name)
        {
            if (!string.IsNullOrEmpty(name))
                return name;

            return this.GetAccounts().First().AccountNumber;
        }

        /// <summary>
        /// The symbol string becomes an instrument key, and an unknown subscription is ignored
        /// silently. A SubsType outside the three cases throws; ProcessMessageAsync then sends it
        /// to ProcessException, which ends the process.
        /// </summary>
        private async Task SubscribeMarketDataAsync(SubscribeMsg msg)
        {
            var key = this.GetInstrumentKeyEx(msg.Symbol);
            var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(key);

            if (sub == null)
                return;

            switch (msg.SubsType)
            {
                case SubscribeMsg.SubscribeType.Level1:
                    _instrumentSubscriber.SubscribeLevel1(sub);
                    break;

                case SubscribeMsg.SubscribeType.Level2:
                    _instrumentSubscriber.SubscribeLevel2(sub);
                    break;

                case SubscribeMsg.SubscribeType.TS:
                    _instrumentSubscriber.SubscribeTimeAndSales(sub);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirror of SubscribeMarketDataAsync with the same lookup, silent return on null and throw
        /// on an unknown type.
        /// </summary>
        private async Task UnSubscribeMarketDataAsync(UnSubscribeMsg msg)
        {
            var key = this.GetInstrumentKeyEx(msg.Symbol);
            var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(key);

            if (sub == null)
                return;

            switch (msg.SubsType)
            {
                case SubscribeMsg.SubscribeType.Level1:
                    _instrumentSubscriber.UnsubscribeLeve1(sub);
                    break;

                case SubscribeMsg.SubscribeType.Level2:
                    _instrumentSubscriber.UnsubscribeLeve2(sub);
                    break;

                case SubscribeMsg.SubscribeType.TS:
                    _instrumentSubscriber.UnsubscribeTimeAndSales(sub);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Reuses the Level1Quote stored on the subscription: Update is cleared each time, so only
        /// fields in this event are flagged, while values from earlier events stay on the object. A
        /// snapshot walks every field id; an incremental update walks only the changed ones. For
        /// example, an update changing BidPrice and BidQuantity sends Update = BidPrice | BidSize,
        /// and the older ask and last values ride along unchanged.
        /// </summary>
        private async void OnLevel1Update(object sender, FieldsUpdatedEventArgs e)
        {
            var key = InstrumentKeyEx.Create(e.Fields.Subscription.Instrument.InstrumentDetails);
            var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(key);

            if (sub == null)
                return;

            var fields = (e.UpdateType == UpdateType.Snapshot) ? e.Fields.GetFieldIds() : e.Fields.GetChangedFieldIds();
            var quote = sub.Level1Quote;

            quote.Update = 0;
            // Timestamp is local receipt time, not an exchange time.
            quote.Timestamp = DateTime.Now;
            
            foreach (var fieldId in fields)
            {
                var field = e.Fields[fieldId];

                switch (field.FieldId)
                {
                    case FieldId.LastTradedPrice:
                        {
                            var value = (Price) field.Value;

                            quote.LastPrice = value.ToDouble();
                            quote.Update |= Level1Quote.UpdateType.Last;
                        }

                        break;
                    
                    case FieldId.TradedVolume:
                        {
                            var value = (Quantity) field.Value;

                            quote.Volume = value.ToInt();
                            // Traded volume is flagged as a Last update; there is no separate
                            // volume flag here.
                            quote.Update |= Level1Quote.UpdateType.Last;
                        }

                        break;

                    case FieldId.BidPrice:
                        {
                            var value = (Price) field.Value;

                            quote.BidPrice = value.ToDouble();
                            quote.Update |= Level1Quote.UpdateType.BidPrice;
                        }
                        break;

                    case FieldId.BidQuantity:
                        {
                            var value = (Quantity) field.Value;

                            quote.BidSize = value.ToInt();
                            quote.Update |= Level1Quote.UpdateType.BidSize;
                        }
                        break;

                    case FieldId.AskPrice:
                        {
                            var value = (Price) field.Value;

                            quote.AskPrice = value.ToDouble();
                            quote.Update |= Level1Quote.UpdateType.AskPrice;
                        }
                        break;

                    case FieldId.AskQuantity:
                        {
                            var value = (Quantity) field.Value;

                            quote.AskSize = value.ToInt();
                            quote.Update |= Level1Quote.UpdateType.AskSize;
                            break;
                        }
                }
            }

            // Sent even when no listed field was present, in which case Update is 0.
            _client.SendMessage(quote);
        }

        /// <summary>
        /// Sends one Level2QuoteMsg per side per depth level, and only for levels where both the
        /// price and the quantity ids of that side appear in this event. For each level the ask is
        /// checked before the bid.
        /// </summary>
        private async void OnLevel2Update(object sender, FieldsUpdatedEventArgs e)
        {
            var key = InstrumentKeyEx.Create(e.Fields.Subscription.Instrument.InstrumentDetails);
            var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(key);

            if (sub == null)
                return;

            // Levels run from 0 to GetMaxDepthLevel() - 1; a maximum of 3 visits levels 0, 1 and
            // 2.
            foreach (var level in Enumerable.Range(0, e.Fields.GetMaxDepthLevel()))
            {
                // A snapshot takes every field id at the level; an incremental update takes only
                // the changed ones, so a level with no changes emits nothing.
                var levelIds = (e.UpdateType == UpdateType.Snapshot) ? e.Fields.GetFieldIds(level) : e.Fields.GetChangedFieldIds(level);

                ProcessLevel2Quote(Level2UpdateType.Ask, FieldId.AskPrice, FieldId.AskQuantity);
                ProcessLevel2Quote(Level2UpdateType.Bid, FieldId.BidPrice, FieldId.BidQuantity);

                void ProcessLevel2Quote(Level2UpdateType updateType, FieldId priceId, FieldId sizeId)
                {
                    // Projecting to FieldId? makes FirstOrDefault return null when the id is
                    // absent, instead of default(FieldId), so HasValue tells present from missing.
                    var priceFieldId = levelIds.OfType<FieldId?>().FirstOrDefault(x => x == priceId);
                    var sizeFieldId = levelIds.OfType<FieldId?>().FirstOrDefault(x => x == sizeId);

                    // A change to only the price or only the size at a level sends nothing for
                    // that side.
                    if (priceFieldId.HasValue && sizeFieldId.HasValue)
                    {
                        var message = new Level2QuoteMsg
                        {
                            Symbol = sub.AtSymbol,
                            Exchange = sub.AtExchange,
                            MarketMaker = string.Concat(sub.AtExchange, level.ToString("D2")),
                            Timestamp = DateTime.Now,
                            UpdateType = updateType,
                            Price = ((Price)e.Fields.GetField(priceFieldId.Value, level).Value).ToDouble(),
                            Size = ((Quantity)e.Fields.GetField(sizeFieldId.Value, level).Value).ToInt(),
                        };

                        _client.SendMessage(message);
                    }
                }
            }
        }

        /// <summary>
        /// Sends one TSQuoteMsg per trade in the event, all with the same symbol and exchange.
        /// </summary>
        private void OnTimeAndSalesUpdate(object sender, TimeAndSalesEventArgs e)
        {
            var key = InstrumentKeyEx.Create(e.Instrument.InstrumentDetails);
            var symbol = key.ToAtSymbol();

            var exchange = Exchanges.Cme;

            // TryParse always assigns its out argument, so the Cme value above never survives. The
            // market key name is matched case-insensitively against Exchanges, and Default is used
            // when it does not match.
            if (!Enum.TryParse(key.ProductKey.MarketKey.Name, true, out exchange))
                exchange = Exchanges.Default;

            foreach (var tsData in e.Data)
            {
                var message = new TSQuoteMsg
                {
                    Symbol = symbol,
                    Price = tsData.TradePrice.ToDouble(),
                    Size = tsData.TradeQuantity.ToInt(),
                    Timestamp = tsData.TimeStamp,
                    Exchange = exchange,
                };

                _client.SendMessage(message);
            }
        }

        /// <summary>
        /// The order handlers from here to OnOrderTimeout are attached per instrument subscription
        /// in SubscribeEvents. Each logs the raw event, then hands off to the matching Handle
        /// method.
        /// </summary>
        private void OnOrderAdded(object sender, OrderAddedEventArgs e)
        {
            this.LogResponse("OrderAdded", e.Order);
            this.HandleOrderAdded(e.Order, e.Message);
        }

        private void OnOrderDeleted(object sender, OrderDeletedEventArgs e)
        {
            this.LogResponse("OrderDeleted", e.DeletedUpdate);
            this.HandleOrderDeleted(e.DeletedUpdate, e.Message);
        }

        /// <summary>
        /// Awaiting keeps the position update in HandleOrderFilled after the order message.
        /// </summary>
        private async void OnOrderFilled(object sender, OrderFilledEventArgs e)
        {
            this.LogResponse("OrderFilled", e.NewOrder);
            await this.HandleOrderFilled(e.NewOrder, e.Fill, e.Message);
        }

        private void OnOrderRejected(object sender, OrderRejectedEventArgs e)
        {
            this.LogResponse("OrderRejected", e.Order);
            this.HandleOrderRejected(e.Order, e.Message);
        }

        private void OnOrderStatusUnknown(object sender, OrderStatusUnknownEventArgs e)
        {
            this.LogResponse("OrderStatusUnknown", e.Order);
            this.HandleOrderStatusUnknown(e.Order, e.Message);
        }

        private void OnOrderTimeout(object sender, OrderTimeoutEventArgs e)
        {
            this.LogResponse("OrderTimeout", e.Order);
            this.HandleOrderTimeout(e.Order);
        }

        /// <summary>
        /// Only instrument-level trade subscriptions lead to a position message; other subscription
        /// kinds are logged and ignored.
        /// </summary>
        private async void OnProfitLossChanged(object sender, ProfitLossChangedEventArgs e)
        {
            this.LogResponse("ProfitLossChanged", e.TradeSubscription);
            var sub = e.TradeSubscription as InstrumentTradeSubscription;

            if (sub == null)
                return;

            await SendPosition(InstrumentKeyEx.Create(sub.Instrument.InstrumentDetails));
        }

        /// <summary>
        /// The handlers from here to OnWorkupOwnerUpdated only log. Apart from OnOrderUpdated,
        /// which SubscribeEvents attaches, they are attached in SubscribeForTradeAsync and detached
        /// in Dispose.
        /// </summary>
        private void OnFillBookDownload(object sender, FillBookDownloadEventArgs e)
        {
            this.LogResponse("FillBookDownload", e.Fills);
        }

        private void OnAdminFillAdded(object sender, FillAddedEventArgs e)
        {
            this.LogResponse("AdminFillAdded", e.Fill);
        }

        private void OnAdminFillDeleted(object sender, FillDeletedEventArgs e)
        {
            this.LogResponse("AdminFillDeleted", e.Fill);
        }

        private void OnFillListStart(object sender, FillListEventArgs e)
        {
            this.LogResponse("FillListStart", e.FeedConnectionKey);
        }

        private void OnFillListEnd(object sender, FillListEventArgs e)
        {
            this.LogResponse("FillListEnd", e.FeedConnectionKey);
        }

        private void OnFillAmended(object sender, FillAmendedEventArgs e)
        {
            this.LogResponse("FillAmended", e.Flag);
        }

        private void OnConfirmFillFailed(object sender, ConfirmFillFailedEventArgs e)
        {
            this.LogResponse("ConfirmFillFailed", e.Message);
        }

        private void OnFillRecordAdded(object sender, FillAddedEventArgs e)
        {
            this.LogResponse("FillRecordAdded", e.Fill);
        }

        private void OnOrderBookDownload(object sender, OrderBookDownloadEventArgs e)
        {
            this.LogResponse("OrderBookDownload", e.Orders);
        }

        private void OnOrderUpdated(object sender, OrderUpdatedEventArgs e)
        {
            this.LogResponse("OrderUpdated", e.Message);
        }

        private void OnTradeSubscriptionReset(object sender, TradeSubscriptionResetEventArgs e)
        {
            this.LogResponse("TradeSubscriptionReset", e.ResetReason);
        }
        
        private void OnRollover(object sender, RolloverEventArgs e)
        {
            this.LogResponse("Rollover", e.FeedConnectionKey);
        }

        private void OnWorkupOwnerUpdated(object sender, WorkupOwnerUpdatedEventArgs e)
        {
            this.LogResponse("WorkupOwnerUpdated", e.Order);
        }

        /// <summary>
        /// Takes the first of ExchangeStamp, Processed and Received that is not DateTime.MinValue,
        /// otherwise Sent. ToLocalTime treats an Unspecified kind as UTC and leaves a Local one
        /// unchanged.
        /// </summary>
        private static DateTime GetTradeDateTime(Order order)
        {
            DateTime dt;
            
            if (order.ExchangeStamp != DateTime.MinValue)
                dt = order.ExchangeStamp;
            else if (order.Processed != DateTime.MinValue)
                dt = order.Processed;
            else if (order.Received != DateTime.MinValue)
                dt = order.Received;
            else
                dt = order.Sent;

            dt = dt.ToLocalTime();
            return dt;
        }

        /// <summary>
        /// Same fallback pattern for fills: OrderDateTime, then ClearingOrTransactionDateTime, then
        /// ConfirmDateTime, converted to local time.
        /// </summary>
        private static DateTime GetTradeDateTime(Fill fill)
        {
            DateTime dt;

            if (fill.OrderDateTime != DateTime.MinValue)
                dt = fill.OrderDateTime;
            else if (fill.ClearingOrTransactionDateTime != DateTime.MinValue)
                dt = fill.ClearingOrTransactionDateTime;
            else
                dt = fill.ConfirmDateTime;

            dt = dt.ToLocalTime();
            return dt;
        }

        /// <summary>
        /// Used only when building open recovered orders. A status outside the listed cases throws,
        /// which aborts the whole recovery response.
        /// </summary>
        private OrderState FromTTOrderState(OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.Rejected:
                    return OrderState.Rejected;

                case OrderStatus.PendingDelete:
                    return OrderState.Cancelled;

                case OrderStatus.Filled:
                    return OrderState.PartFilled;

                case OrderStatus.Suspended:
                    return OrderState.Cancelled;

                case OrderStatus.Sent:
                    return OrderState.Working;

                case OrderStatus.Submitted:
                    return OrderState.PendingSubmit;

                case OrderStatus.Inactive:
                    return OrderState.Accepted;

                case OrderStatus.PendingUpdate:
                    return OrderState.PendingReplace;

                case OrderStatus.Active:
                case OrderStatus.Complete:
                    return OrderState.Working;

                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary>
        /// The Stop check is an exact equality, so a Modifiers value combining Stop with another
        /// flag maps to plain Market or Limit. The B, C, Q, T and X types throw
        /// NotSupportedException, and any other value throws ArgumentOutOfRangeException; both
        /// propagate to the caller.
        /// </summary>
        private OrderType FromTTOrderType(global::TradingTechnologies.TTAPI.OrderType type, OrderModifiers modifiers)
        {
            switch (type)
            {
                case global::TradingTechnologies.TTAPI.OrderType.M:
                    if (modifiers == OrderModifiers.Stop)
                        return OrderType.StopMarket;
                    return OrderType.Market;

                case global::TradingTechnologies.TTAPI.OrderType.L:
                    if (modifiers == OrderModifiers.Stop)
                        return OrderType.StopLimit;
                    return OrderType.Limit;

                case global::TradingTechnologies.TTAPI.OrderType.B:
                case global::TradingTechnologies.TTAPI.OrderType.C:
                case global::TradingTechnologies.TTAPI.OrderType.Q:
                case global::TradingTechnologies.TTAPI.OrderType.T:
                case global::TradingTechnologies.TTAPI.OrderType.X:
                    throw new NotSupportedException();

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes type, modifiers and the needed prices onto the profile. Prices go through
        /// invariant-culture text, so 1234.5 becomes "1234.5" whatever the machine locale.
        /// StopMarket sets only StopPrice, Limit only LimitPrice, StopLimit both. Unknown throws,
        /// and any enum value not listed leaves the profile untouched.
        /// </summary>
        private void ToTTOrderType(OrderProfileBase order, OrderOperationSubmitBaseMsg msg)
        {
            switch (msg.OrderType)
            {
                case OrderType.StopMarket:
                    order.OrderType = global::TradingTechnologies.TTAPI.OrderType.M;
                    order.Modifiers = OrderModifiers.Stop;
                    order.StopPrice = Price.FromString(order, msg.StopPrice.ToString(CultureInfo.InvariantCulture));
                    break;

                case OrderType.Limit:
                    order.OrderType = global::TradingTechnologies.TTAPI.OrderType.L;
                    order.Modifiers = OrderModifiers.None;
                    order.LimitPrice = Price.FromString(order, msg.Price.ToString(CultureInfo.InvariantCulture));
                    break;

                case OrderType.StopLimit:
                    order.OrderType = global::TradingTechnologies.TTAPI.OrderType.L;
                    order.Modifiers = OrderModifiers.Stop;
                    order.LimitPrice = Price.FromString(order, msg.Price.ToString(CultureInfo.InvariantCulture));
                    order.StopPrice = Price.FromString(order, msg.StopPrice.ToString(CultureInfo.InvariantCulture));
                    break;

                // Plain market orders reset Modifiers, so a change from a stop order drops any
                // modifier already on the profile.
                case OrderType.Market:
                    order.OrderType = global::TradingTechnologies.TTAPI.OrderType.M;
                    order.Modifiers = OrderModifiers.None;
                    break;

                case OrderType.Unknown:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only Buy and Sell map; any other BuySell throws, which aborts a recovery response built
        /// with Select.
        /// </summary>
        private OrderDirection FromTTOrderAction(BuySell buySell)
        {
            switch (buySell)
            {
                case BuySell.Buy:
                    return OrderDirection.Buy;

                case BuySell.Sell:
                    return OrderDirection.Sell;
                
                default:
                    throw new ArgumentOutOfRangeException("buySell", buySell, null);
            }
        }

        private BuySell ToTTOrderAction(OrderDirection direction)
        {
            switch (direction)
            {
                case OrderDirection.Buy:
                    return BuySell.Buy;

                case OrderDirection.Sell:
                    return BuySell.Sell;

                default:
                    throw new ArgumentOutOfRangeException("direction", direction, null);
            }
        }

        /// <summary>
        /// GoodThroughSpecificDay collapses to Day, and any other code throws. Because this is used
        /// inside ProcessOpenRecoveredOrdersRequestMsg, one unmapped order makes that request fail
        /// and end in ProcessException.
        /// </summary>
        private static TimeInForce FromTTTif(global::TradingTechnologies.TTAPI.TimeInForce tif)
        {
            switch (tif.Code)
            {
                case TimeInForceCode.GoodTilCanceled:
                    return TimeInForce.Gtc;

                case TimeInForceCode.Day:
                case TimeInForceCode.GoodThroughSpecificDay:
                    return TimeInForce.Day;

                case TimeInForceCode.Immediate:
                    return TimeInForce.Ioc;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only Gtc carries a date, and it is gtd or DateTime.MinValue when none is given; the
        /// shown callers pass only tif.
        /// </summary>
        private global::TradingTechnologies.TTAPI.TimeInForce ToTTTif(TimeInForce tif, DateTime? gtd = null)
        {
            switch (tif)
            {
                case TimeInForce.Day:
                    return new global::TradingTechnologies.TTAPI.TimeInForce(TimeInForceCode.Day);

                case TimeInForce.Gtc:
                    return new global::TradingTechnologies.TTAPI.TimeInForce(TimeInForceCode.GoodTilCanceled, gtd ?? DateTime.MinValue);

                case TimeInForce.Ioc:
                    return new global::TradingTechnologies.TTAPI.TimeInForce(TimeInForceCode.Immediate);

                default:
                    throw new ArgumentOutOfRangeException("tif", tif, null);
            }
        }

        /// <summary>
        /// IsInitiated keeps a subscription from getting its handlers twice, which would send every
        /// order message twice. It is called at connect and before every submit and resubmit, so
        /// orders on newly used instruments raise events.
        /// </summary>
        private void SubscribeEvents(InstrumentTradeSubscriptionEx subscriptionEx)
        {
            if (subscriptionEx.IsInitiated)
                return;

            subscriptionEx.Subscription.OrderAdded += OnOrderAdded;
            subscriptionEx.Subscription.OrderDeleted += OnOrderDeleted;
            subscriptionEx.Subscription.OrderFilled += OnOrderFilled;
            subscriptionEx.Subscription.OrderRejected += this.OnOrderRejected;
            subscriptionEx.Subscription.OrderStatusUnknown += OnOrderStatusUnknown;
            subscriptionEx.Subscription.OrderTimeout += OnOrderTimeout;
            subscriptionEx.Subscription.OrderUpdated += OnOrderUpdated;
            subscriptionEx.Subscription.ProfitLossChanged += OnProfitLossChanged;
            subscriptionEx.IsInitiated = true;
        }

        private void LogRequest(string source, object obj)
        {
            File.AppendAllText(_logFilePath, string.Format("{0}: request - {1}, params - {2}\n", DateTime.Now, source, obj));
        }

        /// <summary>
        /// Writes one line per call, "time: response - source, params - obj" with obj formatted by
        /// ToString. File.AppendAllText opens and closes the file each time and creates it if
        /// missing.
        /// </summary>
        private void LogResponse(string source, object obj)
        {
            File.AppendAllText(_logFilePath, string.Format("{0}: response - {1}, params - {2}\n", DateTime.Now, source, obj));
        }

        /// <summary>
        /// Runs the action inline when there is no dispatcher yet or the caller is already on its
        /// thread; otherwise it is queued to `_disp`.
        /// </summary>
        private void BeginInvoke<TArg1>(Action<TArg1> action, TArg1 arg1)
        {
            if (_disp == null || _disp.CheckAccess())
                action(arg1);

            else
                _disp.BeginInvoke(action, arg1);
        }

        private void BeginInvoke(Action action)
        {
            if (_disp == null || _disp.CheckAccess())
                action();

            else
                _disp.BeginInvoke(action);
        }

        /// <summary>
        /// CompareExchange returns the previous value, so only the first caller sees 0 and
        /// continues. Each subscription is unhooked, disposed and nulled. The ShutdownCompleted
        /// handler is attached before Shutdown is called so completion is not missed. The channel
        /// is not disposed and the process keeps running.
        /// </summary>
        public void Dispose()
        {
            if (Interlocked.CompareExchange(ref _disposed, 1, 0) == 1)
                return;

            if (_tradeSubscription != null)
            {
                _tradeSubscription.AdminFillAdded -= OnAdminFillAdded;
                _tradeSubscription.AdminFillDeleted -= OnAdminFillDeleted;
                _tradeSubscription.ConfirmFillFailed -= OnConfirmFillFailed;
                _tradeSubscription.FillAmended -= OnFillAmended;
                _tradeSubscription.FillBookDownload -= OnFillBookDownload;
                _tradeSubscription.FillListEnd -= OnFillListEnd;
                _tradeSubscription.FillListStart -= OnFillListStart;
                _tradeSubscription.FillRecordAdded -= OnFillRecordAdded;
                _tradeSubscription.OrderBookDownload -= OnOrderBookDownload;
                _tradeSubscription.Rollover -= OnRollover;
                _tradeSubscription.TradeSubscriptionReset -= OnTradeSubscriptionReset;
                _tradeSubscription.WorkupOwnerUpdated -= OnWorkupOwnerUpdated;

                _tradeSubscription.Dispose();
                _tradeSubscription = null;
            }

            if (_customerDefaultsSubscription != null)
            {
                _customerDefaultsSubscription.CustomerDefaultsChanged -= OnCustomerDefaultsChanged;
                _customerDefaultsSubscription.Dispose();
                _customerDefaultsSubscription = null;
            }

            if (_instrumentSubscriber != null)
            {
                _instrumentSubscriber.Level1Update -= OnLevel1Update;
                _instrumentSubscriber.Level2Update -= OnLevel2Update;
                _instrumentSubscriber.TimeAndSalesUpdate -= OnTimeAndSalesUpdate;

                _instrumentSubscriber.Dispose();
                _instrumentSubscriber = null;
            }

            TTAPI.ShutdownCompleted += OnShutdownCompleted;
            TTAPI.Shutdown();
        }

        /// <summary>
        /// Stops the loop that Run started in Connect and releases the dispatcher. The null check
        /// makes a repeated completion a no-op.
        /// </summary>
        public void OnShutdownCompleted(object sender, EventArgs e)
        {
            if (_disp == null)
                return;

            _disp.BeginInvokeShutdown();
            _disp.Dispose();
            _disp = null;
        }

        /// <summary>
        /// Close is handled at once on the caller's thread because it exits the process. Everything
        /// else runs on the dispatcher, or inline when none exists yet, which is how the Login
        /// message creates the dispatcher.
        /// </summary>
        public void ProcessMessage(IMessage msg)
        {
            if ((MessageType)msg.Type == MessageType.Close)
            {
                ProcessCloseMsg();
            }
            else
            {
                this.BeginInvoke(this.ProcessMessageAsync, msg);
            }
        }

        void ICallbackProcessor.OnConnected()
        {
            
        }

        /// <summary>
        /// Losing the channel ends the Windows Forms message loop.
        /// </summary>
        void ICallbackProcessor.OnDisconnected()
        {
            Application.Exit();
        }

        /// <summary>
        /// Channel errors take the same path as message-handling failures, so they end the process.
        /// </summary>
        void ICallbackProcessor.OnError(Exception ex)
        {
            ProcessException(ex);
        }

        /// <summary>
        /// Unlisted message types are ignored. Because the try block encloses the awaits,
        /// exceptions thrown after an await are still caught here, and any caught exception ends
        /// the process through ProcessException.
        /// </summary>
        public async void ProcessMessageAsync(IMessage msg)
        {
            try
            {
                switch ((MessageType)msg.Type)
                {
                    case MessageType.Login:
                        this.ProcessLoginMsg((LoginMsg)msg);
                        break;
                    
                    case MessageType.Subscribe:
                        await SubscribeMarketDataAsync((SubscribeMsg)msg);
                        break;

                    case MessageType.UnSubscribe:
                        await UnSubscribeMarketDataAsync((UnSubscribeMsg)msg);
                        break;

                    case MessageType.DatafeedAccountsRequests:
                        this.SendAccounts();
                        break;

                    case MessageType.OrderOperationSubmit:
                        await this.ProcessOrderOperationSubmitMsg((OrderOperationSubmitMsg)msg);
                        break;

                    case MessageType.OrderOperationReSubmit:
                        await this.ProcessOrderOperationReSubmitMsg((OrderOperationReSubmitMsg)msg);
                        break;

                    case MessageType.OrderOperationCancel:
                        this.ProcessOrderOperationCancelMsg((OrderOperationCancelMsg)msg);
                        break;

                    case MessageType.OrderOperationCancelAllRequest:
                        this.ProcessOrderOperationCancelAllRequest((OrderOperationCancelAllRequest)msg);
                        break;

                    case MessageType.DatafeedPositionsRequest:
                        await this.ProcessDatafeedPositionsRequestMsg();
                        break;

                    case MessageType.ClosedRecoveredOrdersRequest:
                        this.ProcessClosedRecoveryOrdersRequestMsg((ClosedRecoveredOrdersRequestMsg)msg);
                        break;

                    case MessageType.OpenedRecoveredOrdersRequest:
                        this.ProcessOpenRecoveredOrdersRequestMsg((OpenedRecoveredOrdersRequestMsg)msg);
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ProcessException(ex);
            }
        }

        /// <summary>
        /// The log path is stored before Connect so logging has a target by the time TT events
        /// start arriving.
        /// </summary>
        private void ProcessLoginMsg(LoginMsg message)
        {
            _logFilePath = message["LogFile"];
            this.Connect(message.Login, message.Password);
        }

        /// <summary>
        /// The outer catch covers key building and the subscription lookup, and the inner one
        /// covers profile building and sending; both report a Submit OrderExceptionMsg. The first
        /// valid order feed and the first customer's Customer are used. UserTag carries the client
        /// order id so HandleOrderAdded and HandleOrderRejected can report it back.
        /// </summary>
        private async Task ProcessOrderOperationSubmitMsg(OrderOperationSubmitMsg msg)
        {
            try
            {
                var instrumentsKey = this.GetInstrumentKeyEx(msg);
                var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(instrumentsKey);

                try
                {
                    if (sub == null)
                        throw new ArgumentException(string.Format(Resources.Str_TTClient_UnknownMapping, msg.Symbol));

                    var instrument = sub.Subscription.Instrument;
                    var feed = instrument.GetValidOrderFeeds().FirstOrDefault();

                    if (feed == null)
                        throw new ArgumentException(string.Format(Resources.Str_TTClient_OrderFeedNotFound, msg.Symbol));

                    var customerDefault = _customerDefaults.FirstOrDefault();

                    if (customerDefault == null)
                        throw new ArgumentException(Resources.Str_TTClient_CustomerEntryNotFound);
                        
                    var customerId = customerDefault.Customer;
                    var profile = new OrderProfile(feed, instrument, customerId)
                                      {
                                          BuySell = ToTTOrderAction(msg.OrderDirection),
                                          QuantityToWork = Quantity.FromInt(instrument, msg.Quantity),
                                          UserTag = msg.OrderId.ToString(),
                                          TimeInForce = ToTTTif(msg.Tif),
                                      };

                    // Sets order type, modifiers and prices after the profile exists, because
                    // Price.FromString needs the profile.
                    this.ToTTOrderType(profile, msg);
                    // Wires order events before SendOrder so the add or reject for this order
                    // reaches the handlers.
                    this.SubscribeEvents(sub);
                    sub.Subscription.SendOrder(profile);
                }
                catch (Exception ex)
                {
                    _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Submit, ex));
                }
            }
            catch (Exception ex)
            {
                _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Submit, ex));
            }
        }

        /// <summary>
        /// Appends InstrumentType and Expiry, joined by "|", directly to the symbol. Symbol "S",
        /// InstrumentType "T" and Expiry "E" give "ST|E"; without an Expiry value the result is
        /// "ST|". InstrumentType is read without a presence check.
        /// </summary>
        private InstrumentKeyEx GetInstrumentKeyEx(OrderOperationRequestBaseMsg msg)
        {
            var expiry = string.Empty;

            if (msg.Values.ContainsKey("Expiry"))
                expiry = msg["Expiry"];

            var symbol = msg.Symbol +
                string.Join("|"
                    , msg["InstrumentType"]
                    , expiry
                );

            return this.GetInstrumentKeyEx(symbol);
        }

        private InstrumentKeyEx GetInstrumentKeyEx(string symbol)
        {
            return InstrumentKeyEx.Create(symbol);
        }

        /// <summary>
        /// Reports one position per subscribed instrument that has at least one fill, with the
        /// account taken from its first fill. The sign of NetPosition picks Long or Short and the
        /// average price; for example, NetPosition -3 gives Short, quantity 3 and SellAveragePrice.
        /// With no qualifying instruments an empty positions message is still sent.
        /// </summary>
        private async Task ProcessDatafeedPositionsRequestMsg()
        {
            var subs = await _instrumentSubscriber.GetInstrumentSubscriptionsAsync();
            var msg = new DatafeedPositionsMsg();

            foreach (var sub in subs.Select(x => x.Subscription))
            {
                var fill = sub.Fills.Select(x => x.Value).FirstOrDefault();
                
                if (fill == null)
                    continue;
                
                var pos = new DatafeedPositionMsg
                {
                    Account = this.GetTradeAccount(fill.AccountName),
                    Symbol = InstrumentKeyEx.Create(sub.Instrument.InstrumentDetails).ToAtSymbol(), 
                    Quantity = Math.Abs(sub.ProfitLossStatistics.NetPosition), 
                    LastChangeDateTime = DateTime.Now,
                };

                if (sub.ProfitLossStatistics.NetPosition > 0)
                {
                    pos.Price = sub.ProfitLossStatistics.BuyAveragePrice;
                    pos.PosType = PositionType.Long;
                    pos.Quantity = sub.ProfitLossStatistics.NetPosition;
                }
                else if (sub.ProfitLossStatistics.NetPosition < 0)
                {
                    pos.Price = sub.ProfitLossStatistics.SellAveragePrice;
                    pos.PosType = PositionType.Short;
                    pos.Quantity = -sub.ProfitLossStatistics.NetPosition;
                }
                else
                {
                    pos.Price = 0;
                    pos.PosType = PositionType.Flat;
                    pos.Quantity = 0;
                }

                msg.Positions.Add(pos);
            }

            _client.SendMessage(msg);
        }

        /// <summary>
        /// Each fill becomes a recovered order, so an order with several fills yields several
        /// entries sharing one order number. The filled quantity is the fill's Quantity, and Tif is
        /// always Ioc.
        /// </summary>
        private void ProcessClosedRecoveryOrdersRequestMsg(ClosedRecoveredOrdersRequestMsg msg)
        {
            var res = new RecoveredOrdersMsg();

            res.Orders.AddRange(_tradeSubscription.Fills.Select(x => new RecoveredOrderMsg
            {
                Account = GetTradeAccount(x.Value.AccountName),
                OrderDirection = FromTTOrderAction(x.Value.BuySell),
                OrderNumber = x.Value.SiteOrderKey,
                OrderType = FromTTOrderType(x.Value.OrderType, x.Value.Modifiers),
                State = (x.Value.FillType != FillType.Full) ? OrderState.PartFilled : OrderState.Filled,
                FilledQuantity = (int)x.Value.Quantity,
                LastChange = GetTradeDateTime(x.Value),
                Mode = OrderMode.Live,
                Price = x.Value.MatchPrice.ToDouble(),
                Symbol = InstrumentKeyEx.Create(x.Value.InstrumentDetails).ToAtSymbol(),
                Tif = TimeInForce.Ioc
            }));

            _client.SendMessage(res);
        }

        /// <summary>
        /// Includes every tracked order except Inactive ones, using the dictionary key as the order
        /// number and mapping state and time in force through FromTTOrderState and FromTTTif.
        /// </summary>
        private void ProcessOpenRecoveredOrdersRequestMsg(OpenedRecoveredOrdersRequestMsg msg)
        {
            var res = new RecoveredOrdersMsg();

            res.Orders.AddRange(_tradeSubscription.Orders.Where(x => x.Value.Status != OrderStatus.Inactive).Select(x => new RecoveredOrderMsg
            {
                Account = GetTradeAccount(x.Value.AccountName),
                DatafeedMessage = string.Empty,
                OrderDirection = FromTTOrderAction(x.Value.BuySell),
                OrderNumber = x.Key,
                OrderType = FromTTOrderType(x.Value.OrderType, x.Value.Modifiers),
                Price = x.Value.LimitPrice.ToDouble(),
                Quantity = (int)x.Value.OrderQuantity,
                FilledQuantity = (int)x.Value.FillQuantity,
                Gtd = x.Value.TimeInForce.Date,
                LastChange = GetTradeDateTime(x.Value),
                Mode = OrderMode.Live,
                State = FromTTOrderState(x.Value.Status),
                StopPrice = x.Value.StopPrice.ToDouble(),
                Symbol = InstrumentKeyEx.Create(x.Value.InstrumentDetails).ToAtSymbol(),
                Tif = FromTTTif(x.Value.TimeInForce)
            }));

            _client.SendMessage(res);
        }

        /// <summary>
        /// An order number the trade subscription does not know returns without any reply. Failures
        /// after the subscription lookup send a Replace OrderExceptionMsg; failures before it go to
        /// ProcessException, which ends the process.
        /// </summary>
        private async Task ProcessOrderOperationReSubmitMsg(OrderOperationReSubmitMsg msg)
        {
            try
            {
                Order order;

                if (!_tradeSubscription.Orders.TryGetValue(msg.OrderNumber, out order))
                    return;

                var instrumentsKey = this.GetInstrumentKeyEx(msg);
                var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(instrumentsKey);

                try
                {
                    if (sub == null)
                        throw new ArgumentException(string.Format(Resources.Str_TTClient_UnknownMapping, msg.Symbol));

                    var orderProfile = order.GetOrderProfile();

                    // Prices are first set from the doubles, then ToTTOrderType overwrites the
                    // ones its order type uses and sets type and modifiers.
                    orderProfile.Action = OrderAction.Change;
                    orderProfile.QuantityToWork = Quantity.FromInt(orderProfile, msg.Quantity);
                    orderProfile.LimitPrice = Price.FromDouble(orderProfile, msg.Price);
                    orderProfile.StopPrice = Price.FromDouble(orderProfile, msg.StopPrice);
                    orderProfile.TimeInForce = ToTTTif(msg.Tif);
                    
                    this.ToTTOrderType(orderProfile, msg);
                    this.SubscribeEvents(sub);

                    lock (_replacedOrders)
                    {
                        // Added just before sending so the delete and add events that follow are
                        // reported as a single change.
                        _replacedOrders.Add(msg.OrderNumber);
                    }

                    sub.Subscription.SendOrder(orderProfile);
                }
                catch (Exception ex)
                {
                    _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Replace, ex));
                }
            }
            catch (Exception ex)
            {
                this.ProcessException(ex);
            }
        }

        /// <summary>
        /// An unknown order number is ignored. A failed delete is reported as a Cancel
        /// OrderExceptionMsg, and if even that send fails the error goes to ProcessException.
        /// </summary>
        private void ProcessOrderOperationCancelMsg(OrderOperationCancelMsg msg)
        {
            try
            {
                Order order;
                
                if (_tradeSubscription.Orders.TryGetValue(msg.OrderNumber, out order))
                    order.Delete();
            }
            catch (Exception ex)
            {
                try
                {
                    _client.SendMessage(new OrderExceptionMsg(msg, OrderExceptionMsg.Action.Cancel, ex));
                }
                catch (Exception exEx)
                {
                    ProcessException(exEx);
                }
            }
        }

        /// <summary>
        /// Deletes through the trade subscription; a failure is reported as a general ExceptionMsg
        /// and the process keeps running.
        /// </summary>
        private void ProcessOrderOperationCancelAllRequest(OrderOperationCancelAllRequest msg)
        {
            try
            {
                _tradeSubscription.DeleteAll();
            }
            catch (Exception ex)
            {
                this._client.SendMessage(new ExceptionMsg(ex));
            }
        }

        /// <summary>
        /// Sends nothing when the instrument has no subscription, no fills, or IsStatisticsChanged
        /// is false. The position is built the same way as in ProcessDatafeedPositionsRequestMsg:
        /// the sign of NetPosition selects Long, Short or Flat, and the quantity is its absolute
        /// value.
        /// </summary>
        private async Task SendPosition(InstrumentKeyEx key)
        {
            var sub = await _instrumentSubscriber.GetInstrumentSubscriptionAsync(key);

            if (sub == null || sub.Subscription.Fills.Count == 0 || !sub.IsStatisticsChanged)
                return;

            sub.LogStatistics();
            var inst = sub.Subscription;
            var fill = inst.Fills.First().Value;
            var msg = new DatafeedPositionMsg
                          {
                              Account = this.GetTradeAccount(fill.AccountName),
                              Symbol = key.ToAtSymbol(),
                              Quantity = Math.Abs(inst.ProfitLossStatistics.NetPosition),
                              LastChangeDateTime = DateTime.Now,
                          };

            if (inst.ProfitLossStatistics.NetPosition > 0)
            {
                msg.Price = inst.ProfitLossStatistics.BuyAveragePrice;
                msg.PosType = PositionType.Long;
                msg.Quantity = inst.ProfitLossStatistics.NetPosition;
            }
            else if (inst.ProfitLossStatistics.NetPosition < 0)
            {
                msg.Price = inst.ProfitLossStatistics.SellAveragePrice;
                msg.PosType = PositionType.Short;
                msg.Quantity = -inst.ProfitLossStatistics.NetPosition;
            }
            else
            {
                msg.Price = 0;
                msg.PosType = PositionType.Flat;
                msg.Quantity = 0;
            }

            this._client.SendMessage(msg);
        }

        private void SendNewOrderChangedEventArgsMsg(NewOrderChangedEventArgsMsg args)
        {
            this._client.SendMessage(args);
        }

        private void SendOrderChangedEventArgsMsg(OrderChangedEventArgsMsg args)
        {
            this._client.SendMessage(args);
        }

        /// <summary>
        /// Errors other than the disposed-channel case are sent to the channel, and a failed send
        /// is swallowed. If the parent process still runs, the error text goes to the log file, or
        /// to a message box when there is no path or the write fails. Every path ends in Quit.
        /// </summary>
        private void ProcessException(Exception ex)
        {
            if (IsBadException(ex))
            {
                try
                {
                    _client.SendMessage(new ExceptionMsg(ex));
                }
                catch
                {
                }

                if (IsParentProcessRunning())
                {
                    if (string.IsNullOrEmpty(this._logFilePath))
                    {
                        Program.ShowErrMsgBox(Program.GetExceptionText(ex));
                    }
                    else
                    {
                        try
                        {
                            File.AppendAllText(this._logFilePath, Program.GetExceptionText(ex));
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

        private void ProcessCloseMsg()
        {
            Quit();
        }

        /// <summary>
        /// Disposes the channel and the dispatcher when present, then exits with code 0, including
        /// after errors.
        /// </summary>
        private void Quit()
        {
            this._client?.Dispose();

            _disp?.Dispose();
            
            Environment.Exit(0);
        }

        /// <summary>
        /// False when the parent cannot be found or has exited; only then does ProcessException
        /// skip writing error details.
        /// </summary>
        private static bool IsParentProcessRunning()
        {
            var parentProcess = ValbeZa.TordeLin.Wrapper.ProcessExtensions.GetParent(Process.GetCurrentProcess());

            return parentProcess != null && !parentProcess.HasExited;
        }

        /// <summary>
        /// False only for an ObjectDisposedException whose ObjectName is "ExtDfBase"; every other
        /// exception, including an ObjectDisposedException with another name, counts as bad.
        /// </summary>
        private static bool IsBadException(Exception ex)
        {
            return !(ex is ObjectDisposedException) ||
                   ((ObjectDisposedException)ex).ObjectName != "ExtDfBase";
        }

        /// <summary>
        /// Same account shape as GetAccounts, wrapped in a DatafeedAccountsMsg: at most one account
        /// from the first customer default, and an empty message when there are none.
        /// </summary>
        private void SendAccounts()
        {
            var accounts = new DatafeedAccountsMsg();

            foreach (var acc in _customerDefaults.Take(1))
            {
                var isDemo = true;

                accounts.Accounts.Add(
                    new DatafeedAccountEx
                    {
                        AccountNumber = acc.AccountName,
                        IsDemo = isDemo,
                        SupportedInstrumentTypes = (InstrumentTypes)int.MaxValue,
                        AccountValues = new AccountValues
                                            {
                                                { AccountItem.BuyingPower, 0 },
                                                { AccountItem.NetLiquidation, 0 },
                                                { AccountItem.RealizedProfitLoss, 0 },
                                                { AccountItem.UnrealizedProfitLoss, 0 }
                                            },
                        Currency = Currencies.USD,
                    });
            }

            this._client.SendMessage(accounts);
        }
    }
}
