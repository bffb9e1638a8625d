/*
 * Connects the platform to a remote trading backend. Initialize picks the connection parameters
 * once, and Connect decrypts the stored login, signs in through loginHelper and opens a socket
 * through SignalRHelper. The order methods then send JSON messages over that socket. Account,
 * order and position queries go through loginHelper REST calls and the shared tokenStore, which
 * supplies the current account id, challenge trader id, account group and account list. Results
 * reach the platform only through the events raised by the Fire helpers. Initialize must run
 * before Connect, and the order methods use the signalrHelper that Connect creates.
 */
namespace ValbeZa.RalvoZa
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using ValbeZa.RalvoZa.Helper;
    using ValbeZa.Helper;
    using ValbeZa.Helper.CommonModels;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Tasks;
    using ValbeZa.Plugins.ZendaRia;
    using ValbeZa.Plugins.ZendaRia.Models;
    using ValbeZa.UserSettings;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using RestSharp;

    using SocketIOClient;

    using Currencies = ValbeZa.Plugins.Currencies;
    using DatafeedOrderState = ValbeZa.Plugins.OrderState;
    using DatafeedTick = ValbeZa.Plugins.DatafeedTickData;
    using DatafeedUserInformation = ValbeZa.UserSettings.UserSetting;
    using EventArgs = System.EventArgs;
    using IDatafeedTradableInstrumentsProvider = ValbeZa.Plugins.Instruments.IDatafeedTradableInstrumentsProvider;
    using TimeInForce = ValbeZa.Plugins.TimeInForce;
    using TraderChallengeInstrument = ValbeZa.Plugins.ZendaRia.Models.TraderChallengeInstrument;

    /// <summary>
    ///     The TraderChallengeDatafeed class.
    /// </summary>
    public sealed partial class TraderChallengeDatafeed : RalvoZaDatafeed,
                                                  IDatafeedInstrumentsUpdater,
                                                  IDatafeedOrderNameChanger,
                                                  IDatafeedOrders,
                                                  IDatafeedPositions,
                                                  IFixedDisplayCurrencyDatafeed,
                                                  IDatafeedTradableInstrumentsProvider,
                                                  IDatafeedPositionProfitLossUpdater,
                                                  IDatafeedIfDoneGroupSupporter
    {
        /// <summary>
        ///     Initializes the specified data feed connection parameters.
        /// </summary>
        /// <param name="connectParams">The data feed connection parameters.</param>
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            // Testing and setting IsInitialized under LockInitialize makes the one-time guard
            // atomic. Of two concurrent callers, exactly one goes on and the other throws.
            lock (this.LockInitialize)
            {
                if (IsInitialized)
                {
                    throw new Exception("Should only be called once.");
                }
                IsInitialized = true;
            }

            // Saved settings take precedence over the passed parameters. The passed ones are used
            // only when the settings carry no SignalrUrl, which serves as the marker of a usable
            // settings record.
            this.connectParams = this.ParseHelper.FromSettings<DatafeedConnectParameters>();
            if (this.connectParams.SignalrUrl == null)
            {
                this.connectParams = connectParams;
            }

            // The token store takes its URLs from the argument itself, whichever parameter set was
            // kept above.
            this.tokenStore.CurrentTyRestUrl = connectParams.TyRestUrl;
            this.tokenStore.CurrentTySignalrUrl = connectParams.SignalrUrl;
        }

        /// <summary>
        ///     Connects the asynchronous.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="isManualConnection">Whether the connection was started manually.</param>
        /// <exception cref="System.Exception">Should call Initialize first</exception>
        public override async void Connect(AlroniaCancellationToken cancellationToken,
                                           bool isManualConnection)
        {
            // The checks and the IsConnecting flag are handled under LockConnect. A call made
            // while a connection is live or already in progress therefore returns quietly instead
            // of starting a second login.
            lock (this.LockConnect)
            {
                if (!this.IsInitialized)
                {
                    throw new Exception("Should call Initialize first");
                }
                if (this.IsConnected)
                {
                    return;
                }
                if (this.IsConnecting)
                {
                    return;
                }
                this.IsConnecting = true;
            }

            // Settings are read again on every connect. A record with a SignalrUrl saved after
            // Initialize replaces the parameters kept there; otherwise the existing ones stay.
            var settingsParams = this.ParseHelper.FromSettings<DatafeedConnectParameters>();
            if (settingsParams.SignalrUrl != null)
            {
                this.connectParams = settingsParams;
            }
            Output.Write("Request connectParams from settings");

            IsManualConnection = isManualConnection;
            Output.Write("Connecting...");

            this.SetConnectionStatus(DatafeedConnectionStatus.Connecting);

            // With no stored users there is nothing to decrypt and log in with, so the status goes
            // to Error and the method ends. The same happens below when no stored user matches the
            // configured username.
            if (UserSettingsManager.Users.Count == 0)
            {
                Output.Write("User data missing");
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, "User data missing");
                return;
            }

            // Several stored entries may share a username, and the one with the latest DateCreated
            // wins. FirstOrDefault yields null when none matches.
            var user = UserSettingsManager.Users.Items.Where(o => o.Username == this.connectParams.Username)
                                          .OrderByDescending(o => o.DateCreated).FirstOrDefault();

            if (user == null)
            {
                Output.Write("User login missing");
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, "User login missing");
                return;
            }

            // WaitingLogin covers the span from the user lookup to the end of the login attempt.
            this.SetConnectionStatus(DatafeedConnectionStatus.WaitingLogin);

            // The stored username and password are both decrypted with the application user id
            // passed as key input.
            long appUserId = MyTySettings.ApplicationUserId;
            var password = await Encodings.DesDecryptAsync(user.Password, appUserId);
            var username = await Encodings.DesDecryptAsync(user.Username, appUserId);

            // LoginToTyAsync returns a success flag and a reason text. On failure the reason is
            // appended directly to the status message.
            var (result, invalidParameterReason) =
                await this.loginHelper.LoginToTyAsync(username, password);

            if (!result)
            {
                // A reason containing "dead" is treated as stale cached tokens and gets exactly
                // one more attempt with the same credentials. Any other failure, or a second
                // failure, ends in Error with the reason in the message.
                if (invalidParameterReason.Contains("dead"))
                {
                    Output.Write("Seems that the cached tokens aren't valid anymore," +
                        " retrying using username and password.");
                    (result, invalidParameterReason) = await
                            this.loginHelper.LoginToTyAsync(username, password);
                    if (!result)
                    {
                        this.SetConnectionStatus(DatafeedConnectionStatus.Error,
                                                 "Login credentials incorrect" + invalidParameterReason);
                        return;
                    }
                }
                else
                {
                    this.SetConnectionStatus(DatafeedConnectionStatus.Error,
                                             "Login credentials incorrect" + invalidParameterReason);
                    return;
                }
            }

            // The tokens returned here are used by both the account check and the socket helper.
            var connectedTokens = this.loginHelper.IsLoggedin();
            // GetConnectIssueAccount returns an error text or null, and null is mapped to empty so
            // that one comparison covers both. A non-empty text sets Error status, and the socket
            // setup below runs in either case.
            var orEmptyTyidError = this.GetConnectIssueAccount(connectedTokens, this.connectParams.Environment)
                                       ?? string.Empty;
            if (orEmptyTyidError != string.Empty)
            {
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, orEmptyTyidError);
            }

            // A new SignalRHelper is created on each connect from the configured URL and session
            // tokens. Its handlers are attached before StartAsync, so they are in place when
            // start-up raises them.
            this.signalrHelper = new SignalRHelper(this.connectParams.SignalrUrl, connectedTokens)
                ;

            this.signalrHelper.SocketIoConnected += this.SocketIOConnectedAsync;

            this.signalrHelper.ConnectionError += this.SignalrHelperConnectionError;
            await this.signalrHelper.StartAsync();
        }


#pragma warning restore 4014

        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        /// <summary>
        /// NewOrder carries every order state built in SubmitOrder, from fills and working orders
        /// to rejections.
        /// </summary>
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;

        /// <summary>
        /// OrderChanged is raised by the cancel methods, with the socket response's message text in
        /// DatafeedData.
        /// </summary>
        public event EventHandler<OrderChangedEventArgs> OrderChanged;

        /// <summary>
        ///     Submits the order via signalr.
        /// </summary>
        /// <param name="order">The <see cref="ITradingOrder" /> object that defines the order.</param>
        public async void SubmitOrder(ITradingOrder order)
        {
            // An order on an account that fails IsKeyValid is dropped with only a log line; no
            // event is raised for it.
            var accountKeyValid = this.IsKeyValid(order.Account);
            Output.Write($"Account Key check valid: {accountKeyValid}.");
            if (!accountKeyValid)
            {
                return;
            }

            if (UserSettingsManager.Users.Count == 0)
            {
                Output.Write("User data missing");
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, "User data missing");
                return;
            }

            // The order's account name is used as a sub-account id. Its details must carry a name
            // prefixed by the current account group and a colon: with group "G1", "G1:abc" passes
            // but "G2:abc" sets Error and nothing is sent.
            TyAccountInfo subAccount =
                await this.loginHelper.GetAccountDetailByIdAsync(
                    order.Account.Name);
            if (!subAccount.result.name.StartsWith($"{this.tokenStore.AccountGroup}:"))
            {
                Output.Write($"Wrong account group.");
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, "Wrong account group");
                return;
            }

            // Positions come from the current main account and are matched to this order by ticker
            // and sub-account id. At most one match is used.
            TyAccountInfo currentAccount =
                await this.loginHelper.GetAccountAsync(this.tokenStore.CurrentAccountId);

            var positions = currentAccount.result.positions;

            var orderPos = (from cP in positions
                            where order.Instrument.Symbol == cP.ticker &&
                                order.Account.Name == cP.accountId
                            select cP).FirstOrDefault();

            if (orderPos != null)
            {
                // A position on the opposite side is closed first by closing the whole
                // sub-account. The close is reported as a filled order at the position's price, or
                // as a rejection when the close returns no result. In both cases execution
                // continues and the new order below is still sent.
                if (order.OrderDirection != (OrderDirection)DirectionConverter.FromTy(orderPos.side))
                {
                    TySubAccountClose closingSubAccount =
                        await this.loginHelper.CloseSubAccountAsync(currentAccount.result.id, subAccount.result.id);

                    if (closingSubAccount.result != null)
                    {
                        this.FireNewOrder(new TradingOrderState(order, this)
                        {
                            Id = closingSubAccount.result.id,
                            AvgFillPrice = orderPos.price,
                            DatafeedData = "FILLED",
                            Gtd = DateTime.MaxValue,
                            State = OrderState.Filled,
                            Name = order.Name,
                            DatafeedMessage = string.Empty
                        });
                    }
                    else
                    {
                        this.FireNewOrder(new TradingOrderState(order, this)
                        {
                            Id = subAccount.result.id,
                            AvgFillPrice = orderPos.price,
                            DatafeedData = "ERROR",
                            Gtd = DateTime.MaxValue,
                            State = OrderState.Rejected,
                            Name = order.Name,
                            DatafeedMessage = "Subaccount is not closed"
                        });
                    }
                }
            }

            var side = DirectionConverter.ToTy(order.OrderDirection);
            Output.Write("Submitting TY order...");
            // The template fixes the message shape, including the broker block. Each null field is
            // overwritten below except takeProfit, which stays null.
            JObject obsOrder = JObject.Parse(@"{
                _id: null,
                id: null,
                type: 'order',
                broker: {
                    id: '0',
                    name: 'Generic broker'
                },
                accountId: null,
                orderType: null,
                orderTypeCode: null,
                volume: null,
                price: null,
                side: null,
                ticker: null,
                stopLoss: null,
                takeProfit: null,
            }");
            obsOrder["accountId"] = order.Account.Name;
            // The type is sent in two forms: the lowercase enum name and the code from
            // OrderTypeConverter.
            obsOrder["orderType"] = order.Type.ToString().ToLowerInvariant();
            obsOrder["orderTypeCode"] = OrderTypeConverter.ToTy(order.Type);
            // Quantity is cast to double, so it appears in the JSON as a plain number.
            obsOrder["volume"] = (double)order.Quantity;
            obsOrder["price"] = order.Price;
            obsOrder["side"] = side;
            obsOrder["ticker"] = order.Instrument.Symbol;
            obsOrder["stopLoss"] = order.StopPrice;
            obsOrder["takeProfit"] = null;

            // The order is wrapped in a type/data envelope, the same outer shape that the cancel
            // messages use.
            JObject obsData = JObject.Parse(@"{
                 'type':'order',
                 'data':''
             }");
            obsData["data"] = obsOrder;
            // Up to three 5-second waits, about 15 seconds in all, give the socket time to
            // connect. The send below runs whether or not IsConnected became true.
            var trials = 0;
            while (trials < 3 && !this.IsConnected)
            {
                Output.Write("Socket not connected, waiting and then trying to reconnect");
                Thread.Sleep(5000);
                trials++;
            }

            // The response text is parsed only when JsonValidity accepts it; otherwise the raw
            // text becomes the rejection message.
            var response = await this.signalrHelper.SendMessageAsync(obsData);

            Output.Write($"Got response: {response}");
            if (JsonValidity(response))
            {
                JObject eventAsJson = JObject.Parse(response);

                // An "execution-report" reply is reported as Filled. Its id is built by AsId from
                // the symbol, account and direction joined together rather than taken from the
                // reply, and the reply's text goes into DatafeedData.
                if (eventAsJson["data"]["type"].Value<string>() == "execution-report")
                {
                    this.FireNewOrder(new TradingOrderState(order, this)
                                          {
                                              Id = string.Concat(order.Instrument.Symbol, order.Account, order.OrderDirection).AsId(),
                                              AvgFillPrice = order.Price,
                                              DatafeedData = eventAsJson["data"]["data"]["text"].Value<string>(),
                                              Gtd = DateTime.MaxValue,
                                              State = OrderState.Filled,
                                              Name = order.Name,
                                              DatafeedMessage = string.Empty
                                          });
                }
                else if (eventAsJson["data"]["data"]["ordRejReason"].Value<string>() == null)
                {
                    // A reply without ordRejReason is reported as a Working order under the
                    // orderId that the reply returns.
                    this.FireNewOrder(new TradingOrderState(order, this)
                                          {
                                              Id = eventAsJson["data"]["data"]["orderId"].Value<string>()
                                                                               .AsId(),
                                              AvgFillPrice = order.Price,
                                              DatafeedData = eventAsJson["data"]["data"]["text"].Value<string>(),
                                              Gtd = DateTime.MaxValue,
                                              State = OrderState.Working,
                                              Name = order.Name,
                                              DatafeedMessage = string.Empty
                                          });
                }
                else
                {
                    // When a rejection reason is present, the state is Rejected with Id 0 and the
                    // reason as DatafeedMessage.
                    this.FireNewOrder(new TradingOrderState(order, this)
                                          {
                                              Id = 0,
                                              DatafeedMessage = eventAsJson["data"]["data"]["ordRejReason"]
                                                                 .Value<string>(),
                                              AvgFillPrice = order.Price,
                                              DatafeedData = eventAsJson["data"]["data"]["text"].Value<string>(),
                                              Gtd = DateTime.MaxValue,
                                              State = OrderState.Rejected,
                                              Name = order.Name,
                                          });
                }
            }
            else
            {
                // A reply that is not valid JSON becomes the rejection message itself, with no id
                // or price set.
                this.FireNewOrder(new TradingOrderState(order, this)
                                      {
                                          DatafeedMessage = response,
                                          State = OrderState.Rejected,
                                          Gtd = DateTime.MaxValue,
                                          Name = order.Name
                                      });
            }

            Thread.Sleep(500);
        }

        public async void ReplaceOrder(ITradingOrder order)
        {
            var accountKeyValid = this.IsKeyValid(order.Account);
            Output.Write($"Account Key check valid: {accountKeyValid}.");
            if (!accountKeyValid)
            {
                return;
            }
        }

        /// <summary>
        ///     Cancels the given order.
        /// </summary>
        /// <param name="order">The order to cancel.</param>
        public async void CancelOrder(ITradingOrder order)
        {
            var accountKeyValid = this.IsKeyValid(order.Account);
            Output.Write($"Account Key check valid: {accountKeyValid}.");
            if (!accountKeyValid)
            {
                return;
            }

            Output.Write("Canceling TY order...");
            // Account and order id are placeholders in the template. Both are replaced from the
            // order before sending.
            const string MessageCancelOrder = @"
            {
                    'type': 'order-cancel',
                    'data':{
                          'broker':{
                                'id': '0',
                          },
                          accountId:'0',
                          orderId:'0'
                    }
            }";
            JObject jobject = JObject.Parse(MessageCancelOrder);

            // The account name serves as accountId, the same way SubmitOrder addresses
            // sub-accounts.
            jobject["data"]["accountId"] = order.Account.Name;
            jobject["data"]["orderId"] = order.Id;

            // This is the same wait of up to about 15 seconds for the socket as in SubmitOrder.
            var trials = 0;
            while (trials < 3 && !this.IsConnected)
            {
                Output.Write("Socket not connected, waiting and then trying to reconnect");
                Thread.Sleep(5000);
                trials++;
            }

            var response = await this.signalrHelper.SendMessageAsync(jobject);

            Output.Write($"Got response: {response}");
            // The event is raised for every response. The message text extracted by
            // CMessageFormattingBsorjson goes into DatafeedData, and price and quantity are copied
            // from the order.
            this.FireOrderChanged(new OrderChangedEventArgs(order, order.OriginalOrder,
                                                            new TradingOrderState(order, this)
                                                                {
                                                                    DatafeedData = response.CMessageFormattingBsorjson(
                                                                        "message"),
                                                                    Price = order.Price,
                                                                    Quantity = order.Quantity
                                                                }));
            await this.GetAccountAndFireAccountChangedAsync();
            Thread.Sleep(500);
        }

        /// <summary>
        ///     Cancels all orders on the specified account at the broker.
        /// </summary>
        /// <param name="account">The account.</param>
        public async void CancelAllOrders(IAccount account)
        {
            var accountKeyValid = this.IsKeyValid(account);
            Output.Write($"Account Key check valid: {accountKeyValid}.");
            if (!accountKeyValid)
            {
                return;
            }

            Output.Write("Canceling all TY orders...");


            // Open orders are fetched by account name. A null result or a count of zero sends no
            // cancels, but the account refresh at the end still runs.
            VirtualAccountOrders orders =
                await this.loginHelper.GetOpenOrderByAccountIdAsync(
                    account.Name);

            if (orders != null)
            {
                if (orders.count != 0)
                {
                    // Each open order gets its own cancel message, and every send is awaited
                    // before the next starts. A 200 ms pause separates consecutive requests.
                    foreach (TyOrder order in orders.orders)
                    {
                        const string MessageCancelOrder = @"
                    {
                            'type': 'order-cancel',
                            'data':{
                                  'broker':{
                                        'id': '0',
                                  },
                                  accountId:'0',
                                  orderId:'0'
                            }
                    }";
                        JObject jobject = JObject.Parse(MessageCancelOrder);

                        jobject["data"]["accountId"] = order.accountId;
                        jobject["data"]["orderId"] = order.orderId;

                        var response = await this.signalrHelper.SendMessageAsync(jobject);

                        Output.Write($"Got response: {response}");
                        // There is no ITradingOrder at hand here, so a CancelOrder TradingOrder
                        // with the backend orderId and unknown type is built for the order, the
                        // original order and the state arguments.
                        this.FireOrderChanged(new OrderChangedEventArgs(
                                                  new TradingOrder(OrderAction.CancelOrder, account, null,
                                                                   order.orderId, OrderType.Unknown),
                                                  new TradingOrder(OrderAction.CancelOrder, account, null,
                                                                   order.orderId,
                                                                   OrderType.Unknown),
                                                  new TradingOrderState(new TradingOrder(OrderAction.CancelOrder,
                                                                            account, null,
                                                                            order.orderId, OrderType.Unknown), this)
                                                  {
                                                      DatafeedData = response.CMessageFormattingBsorjson("message")
                                                  }));
                        Thread.Sleep(200);
                    }
                }
            }

            await this.GetAccountAndFireAccountChangedAsync();
            Thread.Sleep(500);
        }

        /// <summary>
        ///     Determines whether the specified account is allowed to trade a specific <paramref name="timeInForce" />.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="timeInForce">The time in force.</param>
        /// <returns></returns>
        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            // Every time in force is accepted for every account.
            return true;
        }

        /// <summary>
        ///     Gets the TY margin.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        public double GetMargin(IAccount account, IInstrument instrument)
        {
            // Returns 0 for any account and instrument, as do the stop distance and quantity
            // getters below.
            return 0;
        }

        /// <summary>
        ///     Gets the stop distance.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        public int GetStopDistance(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        ///     Gets the minimum quantity.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        public int GetMinQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        ///     Gets the maximum quantity.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        public int GetMaxQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        ///     Gets the minimum step quantity.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        public int GetMinStepQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        ///     Gets the quantity divider.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        public int GetQuantityDivider(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            lock (this.LockAccounts)
            {
                // Each stored account becomes a TraderChallengeDatafeedAccount. The numeric id is
                // passed both as a number and as a string, and the same balance fills all three
                // balance arguments.
                return this.tokenStore.CurrentAccounts.Select(
                    a => new TraderChallengeDatafeedAccount(
                        a.result.id, Convert.ToString(a.result.id),
                        a.result.description, a.result.name, a.result.account.balance,
                        a.result.account.balance, a.result.account.balance, null,
                        this,
                        DateTime.Now,
                        null));
            }
        }

        public IList<RecoveredOrder> GetClosedOrders(IAccount account,
                                                     DateTime fromDt)
        {
            List<RecoveredOrder> orders = new List<RecoveredOrder>();
            // History is fetched for the challenge trader id, not for the account passed in; that
            // account only fills the Account field.
            TyTraderOrderResult traderOrder =
                this.loginHelper.GetTraderOrderHistory(Convert.ToString(this.tokenStore.ChallengeTraderId), null);
            // A null history yields an empty list.
            if (traderOrder == null)
            {
                return orders;
            }

            foreach (var order in traderOrder?.result)
            {
                // Entries whose visibilityID has both low bits set are skipped. For example, 3 and
                // 7 are skipped, while 1, 2 and 4 are kept.
                if ((order.visibilityID & 3) == 3)
                {
                    continue;
                }

                // Closed orders are reported as fully filled. FilledQuantity equals the volume
                // truncated to int (2.7 becomes 2), and AvgFillPrice equals the order price. The
                // sub-account id becomes Name, and the source id is kept in DatafeedMessage.
                orders.Add(new RecoveredOrder
                               {
                                   Name = order.subAccountID,
                                   CreationTime = UnixTimeStampConverter.UnixTimeStampToDateTime(order.openAt),
                                   Account = account.Name, Id = order.id,
                                   Instrument = this.GetInstrument(order.ticker),
                                   Type = OrderTypeConverter.FromTy(order.type),
                                   OrderDirection = DirectionConverter.FromTy(order.side),
                                   Quantity = (int)order.volume,
                                   Price = order.price, StopPrice = order.stopLoss,
                                   FilledQuantity = (int)order.volume,
                                   Gtd = DateTime.MaxValue,
                                   AvgFillPrice = order.price,
                                   DatafeedMessage = "source: " + order.id
                               });
            }

            return orders;
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            var recoveredOrders = new List<RecoveredOrder>();
            // A null, empty or whitespace username sets Error status and returns an empty list.
            if (string.IsNullOrWhiteSpace(this.connectParams.Username) ||
                string.IsNullOrEmpty(this.connectParams.Username))
            {
                Output.Write("User data missing");
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, "User data missing");
                return recoveredOrders;
            }

            // TyAccountChallengeInfo fills both the sub-account and the challenge account for the
            // given name; only the challenge account's positions are read here.
            TyAccountChallengeInfo(account.Name, out TyAccountInfo subaccount, out TyAccountInfo challengeAccount);
            if (challengeAccount.result.positions == null)
            {
                Output.Write(
                    $"GetOpenedOrders - No open orders for {this.connectParams.Username} - {Convert.ToString(this.tokenStore.CurrentAccountId)}");
            }
            else
            {
                // Positions whose accountId differs from the current account id are excluded. This
                // check only picks which log line is written, and the loop applies the same filter
                // again.
                var openPositions = challengeAccount.result.positions.Where(x => x.accountId == Convert.ToString(this.tokenStore.CurrentAccountId));
                if (!openPositions.Any())
                {
                    Output.Write(
                        $"GetOpenedOrders - FilterOut account:{Convert.ToString(this.tokenStore.CurrentAccountId)}");
                }
                else
                {
                    foreach (TyAccountPosition position in challengeAccount.result.positions)
                    {
                        if (position.accountId != Convert.ToString(this.tokenStore.CurrentAccountId))
                        {
                            continue;
                        }

                        // Each open position becomes a recovered order. The type code is 1 when
                        // both stop loss and take profit are 0, and 2 otherwise: stopLoss 0 with
                        // takeProfit 1.2 gives 2, which FromTy then converts.
                        recoveredOrders.Add(new RecoveredOrder
                                                {
                                                    Name = position.positionID,
                                                    CreationTime = UnixTimeStampConverter.UnixTimeStampToDateTime(
                                                        position.openAt),
                                                    Account = account.Name,
                                                    Instrument = this.GetInstrument(position.ticker),
                                                    Type = OrderTypeConverter.FromTy(
                                                        position.stopLoss == 0 && position.takeProfit == 0
                                                            ? 1
                                                            : 2),
                                                    OrderDirection =
                                                        DirectionConverter.FromTy(position.side),
                                                    Quantity = (int)position.volume,
                                                    Price = position.price,
                                                    StopPrice = position.stopLoss,
                                                    FilledQuantity = (int)position.volume,
                                                    Gtd = DateTime.MaxValue,
                                                    AvgFillPrice = position.price,
                                                    DatafeedMessage = "source: " + position.subAccountID
                                                });
                    }
                }
            }

            return recoveredOrders;
        }

        internal void FireAccountChanged(DatafeedAccountChangedEventArgs args)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation. The
            // other Fire helpers use the same pattern.
            var evt = this.AccountChanged;
            if (evt != null)
            {
                evt(this, args);
            }
        }

        internal void FireNewOrder(TradingOrderState orderState)
        {
            // The state is wrapped in DatafeedOrderEventArgs; with no subscribers it is discarded.
            var evt = this.NewOrder;
            if (evt != null)
            {
                evt(this, new DatafeedOrderEventArgs(orderState));
            }
        }

        internal void FireOrderChanged(OrderChangedEventArgs args)
        {
            var evt = this.OrderChanged;
            if (evt != null)
            {
                evt(this, args);
            }
        }

        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        /// <summary>
        ///     Get all Opened Positions, whatever we currently have
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            // A missing username sets Error and returns null, while a missing position list
            // returns an empty list, so callers must handle both results.
            if (string.IsNullOrWhiteSpace(this.connectParams.Username) ||
                string.IsNullOrEmpty(this.connectParams.Username))
            {
                Output.Write("User data missing");
                this.SetConnectionStatus(DatafeedConnectionStatus.Error, "User data missing");
                return null;
            }

            // Without a challenge trader id there is nothing to query, so null is returned and the
            // status is left unchanged.
            if (this.tokenStore.ChallengeTraderId == null)
            {
                return null;
            }

            // Open positions are fetched for the challenge trader and kept only when their
            // accountId equals the current account id.
            VirtualAccountOpenPositions position =
                this.loginHelper.GetOpenPositionsByAccountId(Convert.ToString(this.tokenStore.ChallengeTraderId));

            var datafeedPositionss = new List<DatafeedPosition>();
            if (position == null)
            {
                return datafeedPositionss;
            }

            var positions = position.positions.Where(o => o.accountId == Convert.ToString(this.tokenStore.CurrentAccountId));

            if (positions == null)
            {
                return datafeedPositionss;
            }

            foreach (TyOpenPosition pos in positions)
            {
                // CurrentAccounts must hold an account whose id equals ChallengeTraderId, or First
                // throws InvalidOperationException. The same account is looked up again for every
                // position.
                var account =
                    this.tokenStore.CurrentAccounts.First(a => a.result.id == this.tokenStore.ChallengeTraderId);

                // Each position keeps only the AccountNumber of a freshly built account object. A
                // Sell direction maps to Short and every other direction to Long, and the volume
                // is truncated to int.
                datafeedPositionss.Add(new DatafeedPosition
                                           {
                                               Instrument = new TraderChallengeInstrument(pos.ticker),
                                               Quantity = (int)pos.volume,
                                               Price = pos.price,
                                               LastChangeDateTime = UnixTimeStampConverter.UnixTimeStampToDateTime(pos.openAt),
                                               Account = new TraderChallengeDatafeedAccount(account.result.id,
                                                   Convert.ToString(account.result.id),
                                                   account.result.description, account.result.name,
                                                   account.result.account.balance,
                                                   account.result.account.balance,
                                                   account.result.account.balance,
                                                   null, this, DateTime.Now, null).AccountNumber,
                                               Type =
                                                   DirectionConverter
                                                       .FromTy(pos.side) == OrderDirection.Sell ? PositionType.Short : PositionType.Long
                                           });
            }

            return datafeedPositionss;
        }

        /// <summary>
        ///     Fire the position changed event
        /// </summary>
        /// <param name="position"></param>
        internal void FirePositionChanged(DatafeedPosition position)
        {
            var evt = this.PositionChanged;
            if (evt != null)
            {
                evt(this, new DatafeedPositionEventArgs(position));
            }
        }

        /// <summary>
        /// Display currency is USD for every account.
        /// </summary>
        public Currencies? DisplayCurrency => Currencies.USD;

        public bool IsInstrumentAllowedToTrade(IInstrument instrument)
        {
            return true;
        }

        /// <summary>
        ///     Gets all allowed instruments
        /// </summary>
        /// <returns>
        ///     The allowed instruments
        /// </returns>
        public IEnumerable<IInstrument> GetAllowedInstruments()
        {
            // Only tickers containing an underscore are kept. They are grouped by their last four
            // characters, and the first ticker of each group becomes an instrument: A_1234 and
            // B_1234 yield only A_1234. Every instrument carries the configured SymbolExtension.
            IList<TyInstrumentResult> tyInstrumentResult = this.loginHelper.GetInstruments();

            var appendingSymbol = this.connectParams.SymbolExtension;

            return (from x in tyInstrumentResult
                    where x.calendarTicker.Contains("_")
                    group x by x.calendarTicker.Substring(x.calendarTicker.Length - 4)
                    into g
                    let item = g.Take(1)
                    from gItem in item
                    select new TraderChallengeInstrument(gItem.calendarTicker, $@"{appendingSymbol}")).ToList();
        }

        public event EventHandler<InstrumentChangedEventArgs> InstrumentChanged;

        /// <summary>
        /// Subscription, unsubscription and cache clearing are all delegated to instrumentsUpdater.
        /// </summary>
        public void SubscribeInstrumentUpdates(IInstrument instrument)
        {
            this.instrumentsUpdater.SubscribeInstrumentUpdates(instrument);
        }

        public void UnsubscribeInstrumentUpdates(IInstrument instrument)
        {
            this.instrumentsUpdater.UnsubscribeInstrumentUpdates(instrument);
        }

        public void ClearInstrumentsCache()
        {
            this.instrumentsUpdater.ClearInstrumentsCache();
        }

        internal void FireInstrumentChanged(IInstrument instrument)
        {
            var evt = this.InstrumentChanged;
            evt?.Invoke(this, new InstrumentChangedEventArgs(instrument));
        }

        public event EventHandler<PositionProfitLossChangedEventArgs> PositionProfitLossChanged;

        /// <summary>
        /// The symbol is resolved through GetInstrument before raising the event, and the
        /// null-conditional Invoke skips the call when nobody listens.
        /// </summary>
        internal void FirePositionProfitLossChanged(string symbol,
                                                    string account, double closedPL, double openPL,
                                                    long quantity)
        {
            var evt = this.PositionProfitLossChanged;
            evt?.Invoke(this,
                        new PositionProfitLossChangedEventArgs(this.GetInstrument(symbol), account, closedPL, openPL, quantity));
        }
        /// <summary>
        /// Every account is allowed.
        /// </summary>
        private bool IsAccountAllowed(TraderChallengeAccount a) => true;
    }
}
