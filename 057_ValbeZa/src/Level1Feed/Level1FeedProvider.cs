using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using Datafeeds;
using FeedEvents;
using InstrumentIndex;
using Quotes;
using Subscriptions;

namespace Level1Feed
{
	/// <summary>
	/// Level-1 adapter that tracks subscribed symbols and pending one-off quote requests on top of
	/// the shared feed base.
	/// </summary>
	internal sealed class Level1FeedProvider : DatafeedBase
	{
		/// <summary>
		/// Level-1 messages are split on line feed only, so a carriage return, if one arrives,
		/// stays at the end of the last field.
		/// </summary>
		private static readonly char[] Separators = new char[] { '\n' };

		private readonly LookupTable<string> subscribedSymbols;

		/// <summary>
		/// Keyed by symbol, so at most one completion source per symbol can be pending at a time.
		/// </summary>
		private readonly Dictionary<string, TaskCompletionSource<QuoteRecord>> pendingQuoteRequests;

		private bool isResetPending;

		private bool isConnected;

		private EventHandler connectionStateChanged;

		private EventHandler<DatafeedTimeSalesInfoEventArgs> timeSalesReceived;

		private EventHandler<OptionUpdate> optionUpdated;

		private EventHandler<DayOHLCVEventArgs> dailyBarReceived;

		private EventHandler<FeedErrorEventArgs> connectionStatusChanged;

		private EventHandler<FeedErrorEventArgs> connectionFailed;

		public bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		public event EventHandler ConnectionStateChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event EventHandler<Level1QuoteEventArgs> Level1QuoteReceived
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Subscribers are stored in the base's ihsUEAbjLk delegate rather than a local
				// field, so the base raises this event. Delegate.Combine accepts a null current
				// value.
				base.ihsUEAbjLk = (EventHandler<Level1QuoteEventArgs>)Delegate.Combine(base.ihsUEAbjLk, value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Delegate.Remove returns null once the last handler is gone, which leaves the
				// event with no subscribers.
				base.ihsUEAbjLk = (EventHandler<Level1QuoteEventArgs>)Delegate.Remove(base.ihsUEAbjLk, value);
			}
		}

		public event EventHandler<DatafeedTimeSalesInfoEventArgs> TimeSalesReceived
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event EventHandler<OptionUpdate> OptionUpdated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event EventHandler<DayOHLCVEventArgs> DailyBarReceived
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event EventHandler<FeedErrorEventArgs> ConnectionStatusChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event EventHandler<FeedErrorEventArgs> ConnectionFailed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override char[] DF64qONPET()
		{
			return null;
		}

		protected override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SubscribeInstrument(string symbol, IInstrument instrument)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UnsubscribeInstrument(string symbol, IInstrument instrument)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveSymbol(string symbol)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<QuoteRecord> RequestQuoteAsync(string symbol, CancellationToken cancellationToken)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void eTe4hNISU0(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LogMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogDataFeedIdentifier(string identifier)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleQuoteMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleReset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleUpdateMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandlePendingUpdateMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryParseQuoteFields(Level1Quote quote, string[] fields, SubscriptionState state, double price, DateTime now, long volume)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeQuote(PersistentLevel1Quote quote, int index)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTimeSalesMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleInvalidMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleOptionQuote(PersistentLevel1Quote quote)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddQuote(PersistentLevel1Quote quote, int index)
		{
		}

		/// <summary>
		/// Applies a daily bar to the quote cached in Tt9vbQLnbQ and hands that quote on to
		/// yfS8mSQhY3 once. A bar for a symbol with no cached quote is logged and dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleDailyBar(DayOHLCV bar)
		{
			Level1Quote value = default(Level1Quote);
			if (!base.Tt9vbQLnbQ.TryGetValue(bar.Symbol, out value))
			{
				Log.Debug(string.Concat(bar.Symbol, " not found in LastPrice-List"));
				return;
			}
			DateTime date = bar.Date;
			// The bar's open, high, low, close and volume go into the quote. The 0.0 argument sits
			// between close and volume in the call.
			value.UpdateLevel1Quote(date, bar.Open, bar.High, bar.Low, bar.Close, 0.0, bar.Volume);
			// Removing the entry after the update means a second bar for the same symbol finds
			// nothing and only logs. The day price is passed only if this call is the one that
			// removed the entry, so two concurrent bars cannot both forward it.
			if (base.Tt9vbQLnbQ.TryRemove(value.Symbol, out var removedQuote))
			{
				// Only the calendar date is passed: a bar stamped 2024-03-05 16:30 is forwarded as
				// 2024-03-05 00:00.
				base.yfS8mSQhY3.UpdateDayPrice(removedQuote, date.Date);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetPendingState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSequenceMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Level1Quote.UpdateType GetUpdateType(string symbol, bool changed)
		{
			return default(Level1Quote.UpdateType);
		}

		/// <summary>
		/// Ties one RequestQuoteAsync call to its completion source, cancellation token and
		/// registration, so the cancel and completion callbacks can reach the owner and the symbol.
		/// </summary>
		private sealed class RequestState
		{
			public TaskCompletionSource<QuoteRecord> CompletionSource;

			public CancellationToken Token;

			public CancellationTokenRegistration TokenRegistration;

			public Level1FeedProvider Owner;

			public bool IsCanceled;

			public string Symbol;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void OnCancelled()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void OnRequestCompleted(Task<QuoteRecord> task)
			{
			}
		}
	}
}
