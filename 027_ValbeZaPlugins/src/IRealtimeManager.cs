using ValbeZa.Plugins.Instruments;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Central hub for datafeed connections and market-data subscriptions.
	/// </summary>
	public interface IRealtimeManager : IPlugin
	{
		event EventHandler<AccountConnectionCancelEventArgs> DatafeedConnecting;

		event EventHandler<DatafeedConnectedEventArgs> DatafeedConnected;

		/// <summary>
		/// DatafeedDisconnecting is raised before DatafeedDisconnected, so handlers can still use
		/// the feed.
		/// </summary>
		event EventHandler<DatafeedDisconnectedEventArgs> DatafeedDisconnecting;

		event EventHandler<DatafeedDisconnectedEventArgs> DatafeedDisconnected;

		event EventHandler<RealTimeManagerDatafeedConnectionStatusEventArgs> ConnectionStatusChanged;

		event EventHandler<DayOHLCVEventArgs> DayOHLCVUpdate;

		/// <summary>
		/// A bar of an instrument's realtime one-minute bars closed (a last price of a later minute came):
		/// DatafeedBarClosedEventArgs, whose Data holds the instrument's closed bars.
		/// </summary>
		event EventHandler<DatafeedEventArgs> BarClosed;

		/// <summary>
		/// Raw events fire for all instruments; per-instrument data goes through the Subscribe
		/// methods.
		/// </summary>
		event Level1SubscribeDelegate Level1RawData;

		event TimeSalesSubscribeDelegate TimeSalesRawData;

		event OptionUpdatesSubscribeDelegate OptionUpdatesRawData;

		event EventHandler<SInstrumentEventArgs> Level1Subscribed;

		event EventHandler<SInstrumentEventArgs> Level1Unsubscribed;

		event EventHandler<SInstrumentEventArgs> Level2Subscribed;

		event EventHandler<SInstrumentEventArgs> Level2Unsubscribed;

		event EventHandler<SInstrumentEventArgs> TSSubscribed;

		event EventHandler<SInstrumentEventArgs> TSUnsubscribed;

		event EventHandler<SInstrumentEventArgs> OptionSubscribed;

		event EventHandler<SInstrumentEventArgs> OptionUnsubscribed;

		IEnumerable<IDatafeed> ConnectedConnections { get; }

		IEnumerable<IDatafeed> ConnectingConnections { get; }

		/// <summary>
		/// One overload finds a feed by connection, the other by instrument.
		/// </summary>
		IDatafeed GetDatafeed(AccountConnection connection);

		/// <summary>
		/// gets the datafeed for an isntrument
		/// </summary>
		IDatafeed GetDatafeed(IInstrument instrument);

		/// <summary>
		/// returns true if the connection is connected, false otherwise
		/// </summary>
		bool IsAccountConnectionConnected(AccountConnection connection);

		/// <summary>
		/// indicates whether the given instrument's Datafeed is currently connected
		/// </summary>
		bool IsDatafeedConnected(IInstrument instrument);

		/// <summary>
		/// indicates whether ANY connection exists (Broker or Datafeed)
		/// </summary>
		bool IsAnyConnectionExists();

		/// <summary>
		/// Reloads all established datafeed connections
		/// </summary>
		void ReloadConnected(ReloadReason? reason = null);

		/// <summary>
		/// returns the exchange time with respect to the given instrument
		/// </summary>
		DateTime Now(IInstrument instrument);

		/// <summary>
		/// Gets the connected T datafeed for a given instrument
		/// </summary>
		/// <typeparam name="T">interface to get, example: IInteractiveBrokers</typeparam>
		T GetDatafeed4Instrument<T>(IInstrument instrument) where T : class;

		InstrumentTypes GetDatafeedInstrumentTypes(IDatafeed datafeed);

		/// <summary>
		/// Every Subscribe must be paired with an Unsubscribe of the same delegate instance, or
		/// updates keep arriving and the subscription stays counted.
		/// </summary>
		void SubscribeLevel1(IInstrument instrument,
			Level1SubscribeDelegate subscriber);

		bool UnsubscribeLevel1(IInstrument instrument,
			Level1SubscribeDelegate subscriber);

		/// <summary>
		/// Unsubscribes only when callback is the sole Level 1 subscriber, so shared feeds stay
		/// alive for others.
		/// </summary>
		bool UnsubscribeLevel1IfOnlySubscriber(IInstrument instrument,
			Level1SubscribeDelegate callback);

		void SubscribeLevel2(IInstrument instrument,
			Level2SubscribeDelegate subscriber);

		bool UnsubscribeLevel2(IInstrument instrument,
			Level2SubscribeDelegate subscriber);

		void SubscribeTimeSales(IInstrument instrument,
			TimeSalesSubscribeDelegate subscriber);
		bool UnsubscribeTimeSales(IInstrument instrument,
			TimeSalesSubscribeDelegate subscriber);

		/// <summary>
		/// Histogram subscriptions are keyed by instrument and parameters; unsubscribe with equal
		/// parameters.
		/// </summary>
		void SubscribePriceHistogram(IInstrument instrument,
			PriceHistogramParams parameters,
			PriceHistogramSubscribeDelegate subscriber);
		bool UnsubscribePriceHistogram(IInstrument instrument,
			PriceHistogramParams parameters,
			PriceHistogramSubscribeDelegate subscriber);

		/// <summary>
		/// Overloads take a single option, a call/put pair or many pairs; unsubscribe with the same
		/// form.
		/// </summary>
		void SubscribeOptionUpdates(IInstrument option,
			OptionUpdatesSubscribeDelegate subscriber);

		void SubscribeOptionUpdates(ICallPutOptionPair pair,
			OptionUpdatesSubscribeDelegate action);

		void SubscribeOptionUpdates(IEnumerable<ICallPutOptionPair> toSubscribe,
			OptionUpdatesSubscribeDelegate action);

		bool UnsubscribeOptionUpdates(IInstrument option,
			OptionUpdatesSubscribeDelegate subscriber);

		void UnsubscribeOptionUpdates(ICallPutOptionPair pair,
			OptionUpdatesSubscribeDelegate action);

		void UnsubscribeOptionUpdates(IEnumerable<ICallPutOptionPair> toUnsubscribe,
			OptionUpdatesSubscribeDelegate action);

		Level1Quote GetLastQuote(IInstrument instrument);

		/// <summary>
		/// Returns the merged option state; an existing update may be passed in.
		/// </summary>
		OptionUpdate GetCummulativeOptionUpdate(IInstrument instrument,
			OptionUpdate update = null);

		MarketMakers GetMarketMakers(IInstrument instrument);

		/// <summary>
		/// Callback form delivers the market-maker data through copyCallback instead of returning
		/// it.
		/// </summary>
		void GetMarketMakers(IInstrument instrument,
			Action<MarketMakers> copyCallback);

		PriceHistogram GetPriceHistogram(IInstrument instrument,
			PriceHistogramParams parameters);

		List<OptionUpdate> GetLastOptionUpdates(IInstrument instrument);

		/// <summary>
		/// Gets a strike price from passed optionUpdate instance or NaN.
		/// Previousely obtained by calling GetCummulativeOptionUpdate or GetLastOptionUpdates
		/// </summary>
		double GetOptionPrice(OptionUpdate optionUpdate);

		DayOHLCV GetDayOHLCV(IInstrument instrument);

		int GetLevel1SubscribedInstrumentsCount();

		IList<IInstrument> GetLevel1SubscribedInstruments();

		int GetLevel2SubscribedInstrumentsCount();

		int GetTSSubscribedInstrumentsCount();

		int GetDatafeedSubscribtionsCount(IDatafeed datafeed);

		int GetDatafeedL1SubscriptionsCount(IDatafeed datafeed);

		int GetDatafeedL2SubscriptionsCount(IDatafeed datafeed);

		int GetDatafeedTSSubscriptionsCount(IDatafeed datafeed);

		int GetDatafeedOptionSubscriptionsCount(IDatafeed datafeed);

		int TotalSubscribedInstrumentsCount { get; }

		IReplayDataManager ReplayDataManager { get; }

		IReplayDatafeed ReplayDatafeed { get; }

		/// <summary>
		/// Replay and recording are separate states; check CanStartReplay before starting a replay.
		/// </summary>
		bool IsInReplayMode { get; }

		bool IsInRecordingMode { get; }

		bool CanStartReplay { get; }

		double GetAtmPrice(IInstrument masterInstrument);

		/// <summary>
		/// Connecting is asynchronous; await the task before relying on the connection.
		/// </summary>
		Task ConnectDatafeedAsync(AccountConnection ac, bool isManualConnection, bool isValidate);

		void DisconnectDatafeed(AccountConnection ac, bool isManualDisconnect);

		IEnumerable<AccountConnection> EnumerateStartupConnections();
	}
}
