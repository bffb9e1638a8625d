/*
 * Declares DatafeedBridge, which takes connection callbacks through ICallbackProcessor and
 * level-2, options, quote and time-and-sales records through IMbtQuotesNotify. Its fields hold
 * connection status and three flags, an int-keyed map of pending request messages, string-keyed
 * position and request-id maps, queues of submit messages and invocation items, and two Windows
 * Forms timers. Members are grouped by region: order operations and recovery, quote subscription,
 * login, server time, history requests and responses, connection callbacks, and helpers that
 * convert MBT types into the feed's own enums.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MBTCOMLib;
using MBTQUOTELib;
using JaldaVel;
using MBTORDERSLib;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using System.Linq.Expressions;
using ValbeZa.TordeLin;
using ValbeZa.ExtDfPattern.Assist;
using ValbeZa.Helper;

namespace TradingFeed
{
	/// <summary>
	/// The interface members below are implemented explicitly, so code can reach them only through
	/// an ICallbackProcessor or IMbtQuotesNotify reference, not through a DatafeedBridge variable.
	/// </summary>
	class DatafeedBridge : ICallbackProcessor, IMbtQuotesNotify
	{
		#region Fields

		private ExtDfClient _client;
		private IMbtComMgr _comManager;
		private IMbtQuotes _quotes;
		private MbtHistMgr _historyManager;
		private MbtOrderClient _orderClient;
		private string _login;
		private DatafeedConnectionStatus _connectionStatus;
		private bool _connectedFlag;
		private bool _disconnectedFlag;
		private bool _errorFlag;
		/// <summary>
		/// Keyed by int request id; Dictionary.Add throws on a key already present, while the
		/// indexer replaces that key's value.
		/// </summary>
		private readonly Dictionary<int, MessageBase> _pendingRequests;
		/// <summary>
		/// A Windows Forms timer raises Tick through the creating thread's message loop, so its
		/// handler runs on that thread and only while the loop is pumping.
		/// </summary>
		private readonly System.Windows.Forms.Timer _recoveryTimer;
		/// <summary>
		/// Keys use the default string comparer, which is ordinal and case-sensitive, so codes
		/// differing only in case are separate entries.
		/// </summary>
		private readonly Dictionary<string, DatafeedPositionMsg> _positions;
		private readonly Dictionary<string, int> _requestIds;
		private string _defaultAccount;
		/// <summary>
		/// First in, first out: submit messages leave in the order they were queued. Queue is not
		/// thread-safe, so enqueue and dequeue must stay on one thread.
		/// </summary>
		private readonly Queue<OrderOperationSubmitMsg> _pendingOrders;
		private readonly System.Windows.Forms.Timer _orderTimer;
		/// <summary>
		/// As a class field this holds DateTime.MinValue until it is first assigned.
		/// </summary>
		private DateTime _lastRecoveryTime;
		/// <summary>
		/// Invocation items come out in the order they were added.
		/// </summary>
		private readonly Queue<InvocationItem> _invocations;

		#endregion

		#region Public methods

		#region Main command handler

		public void ProcessMessage(IMessage message)
		{
		}

		#endregion
		#region Callback functions called by connection or server

		/// <summary>
		/// Because of params, callers can list the delegate's arguments inline; with none, args is
		/// an empty array, not null.
		/// </summary>
		private void Dispatch(Delegate msg, params Object[] args)
		{
		}

		#endregion

		#region IMbtQuotesNotify members

		/// <summary>
		/// The record comes by ref, so the parameter aliases the caller's variable; assigning to it
		/// changes what the caller holds.
		/// </summary>
		void IMbtQuotesNotify.OnLevel2Data(ref LEVEL2RECORD Level2Record)
		{
			// Called by the system when Level-2 DOM data is received.
		}

		void IMbtQuotesNotify.OnOptionsData(ref OPTIONSRECORD OptionData)
		{
		}

		/// <summary>
		/// Same by-ref contract as the level-2 callback: writes to RealtimeData reach the caller's
		/// variable.
		/// </summary>
		void IMbtQuotesNotify.OnQuoteData(ref QUOTERECORD RealtimeData) {
			// Called by MTAPI when Real-Time quotes or updates are received. 
		}

		void IMbtQuotesNotify.OnTSData(ref TSRECORD TimeSalesRecord)
		{
		}

		#endregion

		#endregion
		#region Non-public methods

		private DatafeedConnectionStatus ConnectionStatus
		{
			// The getter returns the backing field directly, with no refresh from the connection.
			get { return _connectionStatus; }
			set { }
		}

		#endregion
		#region Message handling

		public void Configure(String[] args)
		{
		}

		#region Orders (Noninitial)

		private void HandleCancelAll(OrderOperationCancelAllRequest message)
		{
		}

		private void ProcessCancelAll(OrderOperationCancelAllRequest message)
		{
		}

		private void HandleCancel(OrderOperationCancelMsg message)
		{
		}

		private void ProcessCancel(OrderOperationCancelMsg message)
		{
		}

		private void HandleReSubmit(OrderOperationReSubmitMsg message)
		{
		}

		private void ProcessReSubmit(OrderOperationReSubmitMsg message)
		{
		}

		private void ProcessOrderOperation(OrderOperationRequestBaseMsg message)
		{
		}

		#endregion
		#region Orders (Initial)

		private void HandleSubmit(OrderOperationSubmitMsg message)
		{
		}

		#endregion
		#region Orders (Recovery section)

		private void ProcessPendingOrders()
		{
		}
		/// <summary>
		/// The (object, EventArgs) signature matches EventHandler, so this can be attached to a
		/// Forms timer's Tick.
		/// </summary>
		private void OnOrderTimerTick(object sender, System.EventArgs e)
		{
		}
		private void EnqueueOrder(OrderOperationSubmitMsg message)
		{

		}
		private void SubmitOrder(OrderOperationSubmitMsg message)
		{

		}


		#endregion
		#region Orders (Closed manual) section

		private MbtAccount FindAccount(String accountCode)
		{
			return null;
		}

		private void RecoverClosedOrders()
		{
		}

		private void HandleClosedRecoveredOrders(ClosedRecoveredOrdersRequestMsg message)
		{
		}

		private void ReportOpenOrder(MbtOpenOrder openOrder)
		{
		}

		#endregion
		#region Orders (Open manual) section

		private void HandleOpenedRecoveredOrders(OpenedRecoveredOrdersRequestMsg message)
		{
		}

		#endregion
		#region Quotes (Subscription)

		private void HandleSubscribe(SubscribeMsg message)
		{
		}

		private void HandleUnSubscribe(UnSubscribeMsg message)
		{
		}

		/// <summary>
		/// Static, so the flags depend only on the message. An enum's default is its zero value,
		/// with no flag bits set.
		/// </summary>
		private static enumQuoteServiceFlags GetQuoteServiceFlags(SubscribeMsg message)
		{
			return default(enumQuoteServiceFlags);
		}

		#endregion

		#region Login

		private void HandleLogin(LoginMsg loginMessage)
		{
		}

		#endregion

		#endregion
		#region Time

		private DateTime GetServerTime()
		{
			// For DateTime, default is DateTime.MinValue with Kind Unspecified.
			return default;
		}

		#endregion

		#region Historical records

		#region Requests

		#region Daily

		private void RequestDailyHistory()
		{
		}

		#endregion
		#region Ticks

		private void RequestTickHistory()
		{
		}

		#endregion

		#endregion
		#region Responses

		private void HandleHistoryRequest(HistoryRequestMsg message)
		{
		}

		private void HandleTicksRequest(TicksRequestMsg message)
		{
		}

		private void SendHistoryRequest(int msgRequestId, HistoryRequestMsg requestMsg)
		{
		}

		private void SendTicksRequest(int msgRequestId, TicksRequestMsg requestMsg)
		{
		}

		private void OnHistoryEvent(int msgRequestId, object eventArgs, enumHistEventType type)
		{
		}

		private IEnumerable<HistoryResponseMsg.Bar> ConvertBars(Object hist)
		{
			return null;
		}

		/// <summary>
		/// Static converters such as this one take one MBT history object each and return a list in
		/// the feed's own bar or tick type.
		/// </summary>
		private static IList<HistoryResponseMsg.Bar> ConvertMinuteBars(IMbtHistMinBar histData)
		{
			return null;
		}

		private static IList<HistoryResponseMsg.Bar> ConvertDayBars(IMbtHistDayBar histData)
		{
			return null;
		}

		private static IList<TicksResponseMsg.Tick> ConvertTicks(IMbtHistTick histData)
		{
			return null;
		}

		private void OnHistoryError(int msgRequestId, object eventArgs, enumHistErrorType type)
		{
		}

		private void OnHistoryStatusError(int msgRequestId, object eventArgs, String message)
		{
		}

		private static string FormatHistoryError(enumHistErrorType type, object args)
		{
			return null;
		}

		private static string FormatStatusError(object args)
		{
			return null;
		}

		#endregion

		#endregion

		#region ICallbackProcessor

		/// <summary>
		/// Explicit implementation: the connection invokes this through its ICallbackProcessor
		/// reference.
		/// </summary>
		void ICallbackProcessor.OnConnected()
		{
		}

		void ICallbackProcessor.OnDisconnected()
		{
		}

		void ICallbackProcessor.OnError(Exception ex)
		{
		}

		private void RaiseError(Exception ex)
		{
		}

		private static bool IsRecoverable(Exception ex) => true;

		private static bool ForceLogin() => true;

		#endregion

		#region Event handlers

		private void OnAccountLoaded(MbtAccount account)
		{
		}

		private void OnOrderHistoryAdded(MbtOrderHistory obj)
		{
		}

		private void OnPositionChanged(MbtPosition pos)
		{
		}

		private void OnPositionRemoved(MbtPosition pos)
		{
		}

		private void OnPositionAdded(MbtPosition pos)
		{
		}

		private void OnAccountUpdated(MbtAccount acc)
		{
		}

		private void Cleanup()
		{
		}

		#endregion

		#region Non-interface implementations

		private void InitializeServices()
		{
		}

		private static void FillAccount(DatafeedAccountEx target, MbtAccount account)
		{
		}

		private static Currencies ParseCurrency(string value)
		{
			return default(Currencies);
		}

		private static InstrumentTypes GetInstrumentType(MbtAccount account)
		{
			return default(InstrumentTypes);
		}

		private void OnServerConnectionChanged(enumServerIndex Server, enumConnectionState State)
		{
		}

		private void UpdateConnectionStatus()
		{
		}

		private bool IsLoggedIn() => true;

		#endregion
		#region Messages Private

		private void OnServerStateChanged(enumServerIndex Server, enumConnectionState State)
		{
		}

		private void OnStatusMessage(string message)
		{
		}

		#endregion

		#region Common

		private void OnAlertAdded(MbtAlert palert)
		{
		}

		#region Helper Methods

		/// <summary>
		/// The signature matches EventHandler, so this can serve as the recovery timer's Tick
		/// handler, running on the UI thread.
		/// </summary>
		private void OnRecoveryTimerTick(object sender, System.EventArgs e)
		{
		}

		private static string ResolveAccountCode(String accountFamily)
		{
			return null;
		}

		private static Exchanges ParseExchange(string value)
		{
			return default(Exchanges);
		}

		/// <summary>
		/// Order state is derived from the state text together with the filled and pending volumes,
		/// both given as ints.
		/// </summary>
		private static OrderState GetOrderState(string stateWrapper, int filledVol, int pendingVol)
		{
			return default;
		}

		private static TimeInForce ConvertTimeInForce(MbtTimeInForce sysTimeQualifier)
		{
			return default;
		}

		private static OrderDirection ConvertDirection(MbtTradeType direction)
		{
			return default;
		}

		private static OrderType ConvertOrderType(MbtOrderType type)
		{
			return default;
		}

		#endregion

		private static bool IsTradingAccount(MbtAccount account)
		{
			return true;
		}

		#endregion
	}
}
