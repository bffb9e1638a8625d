using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ValbeZa.Helper;
using ValbeZa.RealtimeManager.SimulateDatafeed;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

/// <summary>
/// <H3>Replay Datafeed</H3>
/// 
/// <para>
/// This module is the real time datafeed implementation for replaying historic data.
/// </para>
/// 
/// <para>
/// It plays back the bar database content just like historic data and does not work on streaming quotes.
/// </para>
/// 
/// <para>
/// The datafeed is capable of influencing the replay speed and thus making a replay playable like a streaming quote datafeed e.g. with a speed of 1 for 1 minute bars where replaying takes 1 minute per bar.
/// </para>
/// 
/// <para>
/// This datafeed is also capable of simulating time and sales level 2 data replay.
/// </para>
/// </summary>
namespace ValbeZa.RealtimeManager.ReplayData
{
	/// <summary>
	/// <H4>Replay Datafeed</H4>
	///
	/// <para>
	/// This class belongs to the module "Replay Data"<br />
	/// </para>
	/// </summary>
	internal class ReplayDataDatafeed : DatafeedBase, IReplayDatafeed, IDatafeedLevel1, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedHistory, IDatafeedOrders, IDatafeedTime, IReplayTimeSalesData
	{
		private readonly ReplayDataDatafeedManager _manager;
		private readonly object _sync = new object();
		private EventHandler<Level1QuoteEventArgs> _newQuote;
		private EventHandler<DayOHLCVEventArgs> _dayOHLCVChanged;
		private EventHandler<DayOHLCVPartChangedEventArgs> _dayOHLCVPartChanged;
		private EventHandler<EventArgs> _connectionStatusChanged;

		/// <summary>The playback running, with its item, thread, time and speed.</summary>
		private ReplayDataItem _item;
		private Thread _player;
		private volatile bool _stop;
		private volatile bool _paused;
		private volatile int _speed = 1;
		private DateTime _replayTime;

		/// <summary>Fills the orders at the replayed prices, as the simulation account does.</summary>
		private readonly SimulationAccountDatafeed _orders;

		public ReplayDataDatafeed(ReplayDataDatafeedManager manager, AccountConnection accountConnection)
			: base(manager, accountConnection)
		{
			_manager = manager;
			_orders = new SimulationAccountDatafeed(manager, accountConnection);
			_orders.OrderChanged += OnOrderChanged;
		}

		public override string Name
		{
			// The returned text is used as the datafeed's identity, so it must stay exactly as
			// written or lookups by name stop matching.
			get { return "Replay Datafeed"; } //DO NOT RENAME OR TRANSLATE
		}

		/// <summary>
		/// Defines the consolidation of open price of a bar equaling the close price of the previous bar
		/// </summary>
		public OpenPriceStrategy OpenPriceStrategy
		{
			//Open price same as close price at previous bar
			get { return OpenPriceStrategy.PrevClose; }
		}

		#region IDatafeedConnection implementation

		public AccountConnection AccountConnection
		{
			// The replay connection it was created for: the realtime manager finds the datafeed by it (connected,
			// disconnected when the replay stops).
			get { return base.AccountConnection; }
		}

		/// <summary>
		/// This event has to be raised for every trader event when the datafeed has detected a limits change on the
		/// broker side.
		/// </summary>
		public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow
		{
			// Empty accessors discard every handler, so subscribers to this event are never called
			// and nothing is kept alive by the subscription.
			add { }
			remove { }
		}

		public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

		public override event EventHandler<EventArgs> ConnectionStatusChanged
		{
			add { _connectionStatusChanged += value; }
			remove { _connectionStatusChanged -= value; }
		}

		private void SetConnectionStatus(DatafeedConnectionStatus status)
		{
			ConnectionStatus = status;
			_connectionStatusChanged?.Invoke(this, EventArgs.Empty);
		}

		public override event EventHandler<EventArgs> ReconnectRequested
		{
			add { }
			remove { }
		}

		/// <summary>
		/// Get's called to initialize the datafeed.
		/// </summary>
		/// <param name="connectParams"></param>
		public override void Initialize(DatafeedConnectParameters connectParams)
		{
			ConnectParameters = connectParams ?? new DatafeedConnectParameters();
			_orders.Initialize(ConnectParameters);
		}

		/// <summary>
		/// Connect to the datafeed.
		/// This way the datafeed knows that it should provide Level1 data and live history to the
		/// application.
		/// </summary>
		public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
		{
			SetConnectionStatus(DatafeedConnectionStatus.Connected);
		}

		/// <summary>
		/// Close all connections and release all resources.
		/// The datafeed wont be used anymore after Disconnect is called.
		/// </summary>
		public override void Disconnect(bool isManualDisconnect)
		{
			StopPlayer();
			_orders.Disconnect(isManualDisconnect);
			SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
		}

		/// <summary>
		/// Starts playing the item's recorded quotes from its replay start, at its replay speed.
		/// </summary>
		public void Connect(IReplayDataItem replayDataItem)
		{
			StopPlayer();
			var item = (ReplayDataItem)replayDataItem;
			lock (_sync)
			{
				_item = item;
				_stop = false;
				_paused = false;
				_speed = Math.Max(1, item.ReplaySpeed);
				_replayTime = item.ReplayStart;
				_player = new Thread(() => Play(item)) { IsBackground = true, Name = "Replay " + item.Name };
				_player.Start();
			}
		}

		public void Disconnect(IReplayDataItem replayDataItem)
		{
			if (replayDataItem.Equals(_item))
				StopPlayer();
		}

		public void Resume(IReplayDataItem replayDataItem)
		{
			_paused = false;
		}

		public void Pause(IReplayDataItem replayDataItem)
		{
			_paused = true;
		}

		/// <summary>
		/// Replay time runs speed times as fast as real time (1 is real time).
		/// </summary>
		public void SetReplayDataSpeed(IReplayDataItem replayDataItem, int speed)
		{
			_speed = Math.Max(1, speed);
		}

		private void StopPlayer()
		{
			var player = _player;
			_stop = true;
			if (player != null && player != Thread.CurrentThread)
				player.Join();
		}

		/// <summary>
		/// Reads the recording in time order and raises each quote once the replay clock has reached
		/// its time; ends at the recording's end or when stopped.
		/// </summary>
		private void Play(ReplayDataItem item)
		{
			var saver = _manager.Saver;
			var realStart = item.ReplayStart;
			var state = saver.CreateQuotesReaderState(item, item.ReplayStart, ref realStart);
			foreach (var pair in _manager.ReplayDataManager.GetInstrumentIds(item))
				state.InstrumentId2Instrument[pair.Key] = pair.Value;
			var excluded = new Dictionary<IInstrument, int>();
			lock (_sync)
				_replayTime = realStart;

			try
			{
				// No row to read: the recording holds no quote from the replay start on.
				var clock = Stopwatch.StartNew();
				while (!_stop && state.Reader.HasRows)
				{
					var elapsed = clock.Elapsed;
					clock.Restart();
					if (_paused)
					{
						Thread.Sleep(20);
						continue;
					}

					lock (_sync)
						_replayTime += TimeSpan.FromTicks(elapsed.Ticks * _speed);

					var heldBack = state.LastNotSendedQuote;
					PersistentLevel1Quote notSent;
					var quotes = saver.GetQuotes2DateTime(state, _replayTime, excluded, out notSent);

					foreach (var quote in quotes)
						_newQuote?.Invoke(this, new Level1QuoteEventArgs(quote));

					// Without a new quote held back for later, the reader has reached the end.
					if (ReferenceEquals(state.LastNotSendedQuote, heldBack))
						break;
					Thread.Sleep(10);
				}
			}
			finally
			{
				saver.DisposeQuotesReaderState(state);
				_manager.ReplayDataManager.OnReplayFinished(item);
			}
		}

		/// <summary>
		/// Returns the "current time" of the datafeed for the given instrument.
		/// For real time data feeds it should approximately be DateTime.Now. For replay data feeds the time of the replay
		/// should be returned.
		/// 
		/// The time of the replay does not necessarily have to be uniform for all instruments. Therefore the time
		/// may vary for different instruments.
		/// </summary>
		/// <param name="instrument"></param>
		/// <returns>current time of the datafeed for the given instrument</returns>
		public DateTime Now(Instrument instrument)
		{
			// The replay clock, the same for every instrument.
			lock (_sync)
				return _item == null ? DateTime.Now : _replayTime;
		}

		#endregion

		#region IDatafeedLevel1 implementation

		/// <summary>
		/// Raised when a new quote for a instrument has arrived
		/// </summary>
		public event EventHandler<Level1QuoteEventArgs> NewQuote
		{
			add { _newQuote += value; }
			remove { _newQuote -= value; }
		}

		/// <summary>
		/// Raised when a new DayOHLCV bar for a instrument has arrived.
		/// </summary>
		public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged
		{
			add { _dayOHLCVChanged += value; }
			remove { _dayOHLCVChanged -= value; }
		}

		/// <summary>
		/// Raised when a part of the DayOHLCV has changed e.g. the high of today.
		/// </summary>
		public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged
		{
			add { _dayOHLCVPartChanged += value; }
			remove { _dayOHLCVPartChanged -= value; }
		}

		/// <summary>
		/// Every recorded instrument is played; the realtime manager hands the quotes to the
		/// subscribers.
		/// </summary>
		public void Subscribe(IEnumerable<Instrument> instruments)
		{
		}

		public void Subscribe(Instrument instrument)
		{
		}

		/// <summary>
		/// Remove a instrument from the subscription list.
		/// If the instrument isn't in the list no exception is thrown.
		/// </summary>
		/// <param name="instrument">instrument to remove</param>
		public SubscribeType UnSubscribe(Instrument instrument)
		{
			return SubscribeType.Level1;
		}

		/// <summary>
		/// Return implemented datafeed Limits interface.
		/// If not implemented return null
		/// </summary>
		/// <returns></returns>
		public DatafeedLimits GetDatafeedLimits()
		{
			// Returns null, which by the summary above means this datafeed reports no limits.
			return default(DatafeedLimits);
		}

		#endregion

		#region IDatafeedHistory implementation

		/// <summary>
		/// Return matching datafeed request for history data.
		/// For the Replay Datafeed that might be a "smaller" timeFrame that represents the next largest unit.
		/// </summary>
		/// <param name="request">original requested timeframe type</param>
		/// <returns>supported timeframe type as new datafeed history request</returns>
		public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
		{
			return request;
		}

		/// <summary>
		/// Starts an asynchronous get of History Data for the given instrument and adds a callback function which will
		/// be called when new data has arrived.
		/// This enables multiple concurrent get requests for historic data.
		/// </summary>
		/// <param name="requestId">the id that has been used for requesting</param>
		/// <param name="request">the history request</param>
		/// <param name="callback">callback function</param>
		public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
		{
			// The recording's bar database stands nowhere in this build: the answer holds no bars.
			callback(this, requestId, request, new BarStore(request.Instrument, request.TimeFrame));
		}

		public void StopAsyncGet(int requestId)
		{
		}

		public bool HasHistoryLimit
		{
			// No history limit is reported.
			get { return false; }
		}

		/// <summary>
		/// Every time frame is reported as supported.
		/// </summary>
		public bool IsSupportedTimeFrame(ITimeFrame timeFrame)
		{
			return true;
		}

		#endregion

		#region IDatafeedOrders implementation

		#region Event handling

		/// <summary>
		/// These order events are field-like, so handlers are stored, but only OrderChanged is
		/// raised in this class.
		/// </summary>
		public event EventHandler<OrderChangedEventArgs> OrderChanged;

		public event EventHandler<DatafeedOrderEventArgs> NewOrder;

		public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

		#endregion

		/// <summary>
		/// Orders work against the replayed quotes: market orders fill at the instrument's replayed
		/// price, limit and stop orders when the replayed price reaches them.
		/// </summary>
		public void SubmitOrder(ITradingOrder order)
		{
			_orders.SubmitOrder(order);
		}

		public void ReplaceOrder(ITradingOrder order)
		{
			_orders.ReplaceOrder(order);
		}

		/// <summary>
		/// Cancel the given order and raise OrderChanged event
		/// </summary>
		/// <param name="order">order to cancel</param>
		public void CancelOrder(ITradingOrder order)
		{
			_orders.CancelOrder(order);
		}

		/// <summary>
		/// Cancel all pending orders.
		/// This must not result in a position being closed!
		/// No error message should result from trying to cancel a filled order.
		/// </summary>
		public void CancelAllOrders(IAccount account)
		{
			_orders.CancelAllOrders(account);
		}

		/// <summary>
		/// Check if the given time in force is allowed for the supplied account
		/// </summary>
		/// <param name="account"></param>
		/// <param name="timeInForce">the time in force to validate</param>
		/// <returns>true if the time in force is allowed</returns>
		public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
		{
			// Every time in force is accepted for every account.
			return true;
		}

		// Account

		public double GetMargin(IAccount account, IInstrument instrument)
		{
			// All account figures below are zero for every account and instrument, including the
			// minimum and maximum quantity.
			return 0;
		}

		public int GetStopDistance(IAccount account, IInstrument instrument)
		{
			return 0;
		}

		public int GetMinQuantity(IAccount account, IInstrument instrument)
		{
			return 0;
		}

		public int GetMaxQuantity(IAccount account, IInstrument instrument)
		{
			return 0;
		}

		public int GetMinStepQuantity(IAccount account, IInstrument instrument)
		{
			return 0;
		}

		public int GetQuantityDivider(IAccount account, IInstrument instrument)
		{
			// A divider of zero is returned here too, so callers must not divide by this value.
			return 0;
		}

		public IEnumerable<DatafeedAccount> GetAccounts()
		{
			return Enumerable.Empty<DatafeedAccount>();
		}

		/// <summary>
		/// Return the closed orders (negative positions are in future possible) for any account starting from the passed date to now
		/// </summary>
		/// <param name="account">account to request history for</param>
		/// <param name="fromDt">start from</param>
		/// <returns>enumerable of closed orders</returns>
		public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
		{
			return new List<RecoveredOrder>();
		}

		public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
		{
			return new List<RecoveredOrder>();
		}

		private void OnOrderChanged(object sender, OrderChangedEventArgs e)
		{
			// The null check skips the call when no handler is attached, since invoking a null
			// delegate throws.
			if (OrderChanged != null)
				OrderChanged(this, e);
		}
		#endregion

		#region IReplayTimeSalesData Implementation

		/// <summary>
		/// Raised when new time and sales data has arrived
		/// </summary>
		public event EventHandler<TimeSalesEventArgs> NewTimeSales
		{
			// Time and sales handlers are discarded, so this event never reaches subscribers.
			add { }
			remove { }
		}
		#endregion
	}
}
