using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using App.Errors;
using App.Mappings;
using OrderTracking;
using Newtonsoft.Json.Linq;
using ServerConnection;
using ValbeZa.LORRORIX.Managers;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.XTB;
using ValbeZa.XTB.Trading;
using xAPI.Codes;
using xAPI.Commands;
using xAPI.Responses;
using CommandItem = ValbeZa.XTB.CommandItem;

namespace XtbFeed
{
	/// <summary>
	/// The XTB datafeed: a server session (demo or real server, as the connection says) logged in
	/// with the connection's user and password. History requests and quote requests go through the
	/// session's command queue (history first); the subscribed symbols' tick prices are asked for
	/// every QuotesInterval milliseconds and turned into Level 1 quotes. Orders go to the server as
	/// trade transactions (open, modify, delete) ahead of both; the server's order number becomes the
	/// order's.
	/// </summary>
	internal sealed class XtbDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1, IDatafeedOrders
	{
		internal const string LoginParameter = "Login";
		internal const string PasswordParameter = "Password";
		internal const string DemoParameter = "IsDemo";
		internal const string QuotesMethodParameter = "GetQuotesMethod";
		internal const string QuotesIntervalParameter = "QuotesInterval";
		internal const string SymbolsPerRequestParameter = "SymbolsPerRequest";
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1);
		private readonly object _sync = new object();
		private readonly Dictionary<string, Instrument> _subscribed = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<int, CommandItem> _pendingHistory = new Dictionary<int, CommandItem>();
		private readonly Dictionary<string, TradingOrderTracker> _orders = new Dictionary<string, TradingOrderTracker>();
		private ServerSession _session;
		private Timer _quotesTimer;
		private int _quotesPending;

		public XtbDatafeed(LorrorixDatafeedManager manager, AccountConnection accountConnection)
			: base(manager, accountConnection)
		{
		}

		public override string Name => "XTB";

		public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

		public override event EventHandler<EventArgs> ConnectionStatusChanged;
		public override event EventHandler<EventArgs> ReconnectRequested;
		public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
		public event EventHandler<Level1QuoteEventArgs> NewQuote;
		public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
		public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

		private string GetParameter(string key, string defaultValue)
		{
			object value;
			return ConnectParameters.TryGetValue(key, out value) && value is string text && text.Length > 0 ? text : defaultValue;
		}

		private bool IsDemo => bool.Parse(GetParameter(DemoParameter, bool.TrueString));

		private GetQuotesMethod QuotesMethod => (GetQuotesMethod)Enum.Parse(typeof(GetQuotesMethod), GetParameter(QuotesMethodParameter, GetQuotesMethod.Bid.ToString()));

		public override void Initialize(DatafeedConnectParameters connectParams)
		{
			ConnectParameters = connectParams ?? new DatafeedConnectParameters();
		}

		/// <summary>
		/// Opens the session to the demo or real server and logs in; throws when the server can't be
		/// reached or refuses the login.
		/// </summary>
		public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
		{
			// A reconnect after a lost connection drops the old session first.
			if (_session != null)
				Disconnect(false);
			SetConnectionStatus(DatafeedConnectionStatus.Connecting);
			var session = new ServerSession(this, IsDemo);
			try
			{
				session.Connect();
				session.GetConnector().Execute(new LoginCommand(GetParameter(LoginParameter, ""), GetParameter(PasswordParameter, "")));
			}
			catch (Exception e)
			{
				if (e is APIErrorResponse refusal)
				{
					LogError("XTB: login refused: {0}", refusal.GetErrorMessage());
				}
				session.GetConnector()?.Disconnect();
				session.Disconnect();
				SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
				throw;
			}
			session.AddResultReceivedHandler(OnResultReceived);
			_session = session;
			SetConnectionStatus(DatafeedConnectionStatus.Connected);
			var interval = int.Parse(GetParameter(QuotesIntervalParameter, "500"));
			_quotesTimer = new Timer(RequestQuotes, null, interval, interval);
		}

		public override void Disconnect(bool isManualDisconnect)
		{
			_quotesTimer?.Dispose();
			var session = _session;
			_session = null;
			if (session != null)
			{
				session.RemoveResultReceivedHandler(OnResultReceived);
				session.GetConnector()?.Disconnect();
				session.Disconnect();
			}
			lock (_sync)
				_pendingHistory.Clear();
			SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
		}

		private void SetConnectionStatus(DatafeedConnectionStatus status)
		{
			ConnectionStatus = status;
			ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The session's keep-alive failed: the connection is lost.</summary>
		private void OnResultReceived(object sender, ExecuteCommandResultEventArgs e)
		{
			if (e.Exception != null && ConnectionStatus == DatafeedConnectionStatus.Connected)
			{
				LogWarning("XTB: connection lost: {0}", e.Exception.Message);
				SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
				ReconnectRequested?.Invoke(this, EventArgs.Empty);
			}
		}

		private static long ToMilliseconds(DateTime time)
		{
			return (long)(time - Epoch).TotalMilliseconds;
		}

		#region Level 1

		public void Subscribe(Instrument instrument)
		{
			lock (_sync)
				_subscribed[instrument.Symbol] = instrument;
		}

		public SubscribeType UnSubscribe(Instrument instrument)
		{
			lock (_sync)
				_subscribed.Remove(instrument.Symbol);
			return SubscribeType.Level1;
		}

		/// <summary>
		/// Asks for the subscribed symbols' tick prices, SymbolsPerRequest a command, unless the
		/// last ones are still waiting.
		/// </summary>
		private void RequestQuotes(object state)
		{
			var session = _session;
			string[] symbols;
			lock (_sync)
				symbols = _subscribed.Keys.ToArray();
			if (session == null || symbols.Length == 0 || Interlocked.CompareExchange(ref _quotesPending, 0, 0) > 0)
				return;
			var perRequest = Math.Max(1, int.Parse(GetParameter(SymbolsPerRequestParameter, "50")));
			for (var i = 0; i < symbols.Length; i += perRequest)
			{
				var item = new CommandItem(new BaseCommand("getTickPrices", new JObject { ["symbols"] = new JArray(symbols.Skip(i).Take(perRequest)) })) { Priority = CommandPriority.Low };
				item.Executed += OnQuotes;
				Interlocked.Increment(ref _quotesPending);
				session.HandleCommand(item);
			}
		}

		/// <summary>
		/// "quotations": [{symbol, ask, bid, timestamp, volume}]; the last price is the ask, the bid
		/// or their middle, as the connection's quotes method says.
		/// </summary>
		private void OnQuotes(object sender, ExecuteCommandResultEventArgs e)
		{
			Interlocked.Decrement(ref _quotesPending);
			if (e.Exception != null)
			{
				LogWarning("XTB: tick prices: {0}", e.Exception.Message);
				return;
			}
			var method = QuotesMethod;
			foreach (JObject quotation in JObject.Parse(e.Result)["returnData"]["quotations"])
			{
				Instrument instrument;
				lock (_sync)
					if (!_subscribed.TryGetValue((string)quotation["symbol"], out instrument))
						continue;
				double ask = (double)quotation["ask"], bid = (double)quotation["bid"];
				var last = method == GetQuotesMethod.Ask ? ask : method == GetQuotesMethod.Bid ? bid : (ask + bid) / 2;
				var quote = new PersistentLevel1Quote(instrument, ask, bid, last, 0, 0, (long?)quotation["volume"] ?? 0,
					TradingMappings.ToDateTime((long)quotation["timestamp"]));
				NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
			}
		}

		#endregion

		#region History

		public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

		public DatafeedLimits GetDatafeedLimits()
		{
			return null;
		}

		public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
		{
			var timeFrame = TradingMappings.NormalizeTimeFrame(request.TimeFrame);
			return timeFrame == request.TimeFrame ? request : new DatafeedHistoryRequest(request.Instrument, timeFrame, request.FromDate, request.ToDate);
		}

		/// <summary>
		/// Asks the chart range of the request's days; the answer's "rateInfos" [{ctm, open, high,
		/// low, close, vol}] become the bars given to the callback; a refusal or failure reaches the history manager as its
		/// error code (DATAFEED_ERROR, -4) in the id, with no bars, so the range stays unloaded.
		/// </summary>
		public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
		{
			var info = new JObject
			{
				["symbol"] = request.Instrument.Symbol,
				["period"] = (long)TradingMappings.GetPeriodCode(request.TimeFrame),
				["start"] = ToMilliseconds(request.FromDate.Date),
				["end"] = ToMilliseconds(request.ToDate.Date.AddDays(1).AddTicks(-1)),
			};
			var item = new CommandItem(new BaseCommand("getChartRangeRequest", new JObject { ["info"] = info }), requestId) { Priority = CommandPriority.High };
			item.Executed += (sender, e) =>
			{
				var store = e.Exception == null ? new BarStore(request.Instrument, request.TimeFrame) : null;
				if (e.Exception != null)
					LogWarning("History request {0} failed: {1}", request, e.Exception is APIErrorResponse refusal ? refusal.GetErrorMessage() : e.Exception.Message);
				else
					foreach (JObject rate in JObject.Parse(e.Result)["returnData"]["rateInfos"])
						store.Add(new Bar(TradingMappings.ToDateTime((long)rate["ctm"], request), (double)rate["open"], (double)rate["high"],
							(double)rate["low"], (double)rate["close"], (long)(double)rate["vol"]));
				lock (_sync)
					if (!_pendingHistory.Remove(requestId))
						return;
				callback(this, store == null ? -4 : requestId, request, store);
			};
			lock (_sync)
				_pendingHistory[requestId] = item;
			_session.HandleCommand(item);
		}

		public void StopAsyncGet(int requestId)
		{
			CommandItem item;
			lock (_sync)
			{
				if (!_pendingHistory.TryGetValue(requestId, out item))
					return;
				_pendingHistory.Remove(requestId);
			}
			_session?.HandleResponse(item);
		}

		#endregion

		#region Orders

		public event EventHandler<OrderChangedEventArgs> OrderChanged;
		public event EventHandler<DatafeedOrderEventArgs> NewOrder;
		public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

		private void RaiseOrderChanged(ITradingOrder order, OrderState state, string newOrderNumber, string message)
		{
			OrderChanged?.Invoke(this, new OrderChangedEventArgs
			{
				OrderNumber = string.IsNullOrEmpty(order.OrderNumber) ? order.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) : order.OrderNumber,
				NewOrderNumber = newOrderNumber,
				LastChange = DateTime.Now,
				OrderState = state,
				OrderType = order.Type,
				Price = order.Price,
				StopPrice = order.StopPrice,
				Quantity = order.Quantity,
				DatafeedMessage = message,
			});
		}

		/// <summary>
		/// Sends a trade transaction ahead of quotes; its answer gives the new state, the server's
		/// refusal the failed one with the server's message.
		/// </summary>
		private void SendTransaction(ITradingOrder order, TRADE_TRANSACTION_TYPE type, OrderState done, OrderState failed)
		{
			long orderNumber;
			var price = order.Type == OrderType.Stop ? order.StopPrice : order.Price;
			var command = TradeTransactionRequest.CreateTradeTransaction(TradingMappings.GetTradeOperationCode(order), type, price, null, null,
				order.Instrument.Symbol, order.Quantity, long.TryParse(order.OrderNumber, out orderNumber) ? orderNumber : (long?)null,
				order.Id.ToString(System.Globalization.CultureInfo.InvariantCulture), null, false);
			var item = new CommandItem(command, order) { Priority = CommandPriority.High };
			item.Executed += (sender, e) =>
			{
				if (e.Exception != null)
				{
					RaiseOrderChanged(order, failed, null, e.Exception is APIErrorResponse refusal ? refusal.GetErrorMessage() : e.Exception.Message);
					return;
				}
				var number = type == TRADE_TRANSACTION_TYPE.ORDER_OPEN ? (string)JObject.Parse(e.Result)["returnData"]["order"] : order.OrderNumber;
				lock (_sync)
				{
					if (done == OrderState.Cancelled)
						_orders.Remove(number);
					else
					{
						var tracker = new TradingOrderTracker();
						tracker.SetOrderId(number);
						tracker.SetOrder(order);
						tracker.SetCommand(command);
						tracker.SetLastUpdateTicks(DateTime.Now.Ticks);
						_orders[number] = tracker;
					}
				}
				RaiseOrderChanged(order, done, type == TRADE_TRANSACTION_TYPE.ORDER_OPEN ? number : null, null);
			};
			var session = _session;
			if (session == null)
				RaiseOrderChanged(order, failed, null, "XTB: not connected");
			else
				session.HandleCommand(item);
		}

		public void SubmitOrder(ITradingOrder order)
		{
			SendTransaction(order, TRADE_TRANSACTION_TYPE.ORDER_OPEN, OrderState.Working, OrderState.Rejected);
		}

		public void ReplaceOrder(ITradingOrder order)
		{
			SendTransaction(order, TRADE_TRANSACTION_TYPE.ORDER_MODIFY, OrderState.Working, OrderState.ReplaceRejected);
		}

		public void CancelOrder(ITradingOrder order)
		{
			SendTransaction(order, TRADE_TRANSACTION_TYPE.ORDER_DELETE, OrderState.Cancelled, OrderState.CancelRejected);
		}

		public void CancelAllOrders(IAccount account)
		{
			List<ITradingOrder> orders;
			lock (_sync)
				orders = _orders.Values.Select(t => t.GetOrder()).ToList();
			foreach (var order in orders)
				CancelOrder(order);
		}

		public IEnumerable<DatafeedAccount> GetAccounts()
		{
			return new[] { new DatafeedAccount { AccountNumber = GetParameter(LoginParameter, ""), IsDemo = IsDemo } };
		}

		public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
		{
			return new List<RecoveredOrder>();
		}

		public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
		{
			return new List<RecoveredOrder>();
		}

		public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
		{
			return timeInForce == TimeInForce.Gtc || timeInForce == TimeInForce.Gtd;
		}

		public double GetMargin(IAccount account, IInstrument instrument) => 0;

		public int GetStopDistance(IAccount account, IInstrument instrument) => 0;

		public int GetMinQuantity(IAccount account, IInstrument instrument) => 1;

		public int GetMaxQuantity(IAccount account, IInstrument instrument) => int.MaxValue;

		public int GetMinStepQuantity(IAccount account, IInstrument instrument) => 1;

		public int GetQuantityDivider(IAccount account, IInstrument instrument) => 1;

		#endregion
	}
}
