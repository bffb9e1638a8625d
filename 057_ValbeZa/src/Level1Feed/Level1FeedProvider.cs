/*
 * Keeps a per-symbol list of instruments for a line-based Level 1 quote channel and turns its
 * comma-separated update lines into quote events. After the base reports a connection,
 * OnStatusChanged asks the client for a fixed field set. The client's field-name answer fills
 * fieldNames, and only then does HandleReset mark the channel connected and send a watch command
 * for every stored symbol. LogMessage splits incoming text into lines and routes each by its first
 * field; updates are read by field name through GetField, raised once per instrument, and also
 * answer one-off quote requests made with RequestQuoteAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using Datafeeds;
using DatafeedBase = Datafeeds.DatafeedBase;
using FeedEvents;
using InstrumentIndex;
using Quotes;
using Subscriptions;

namespace Level1Feed
{
	internal sealed class Level1FeedProvider : DatafeedBase
	{
		private static readonly char[] Separators = new char[] { '\n' };

		/// <summary>
		/// Maps each watched symbol to a SubscriptionState holding its instruments, an update
		/// counter and the last quote; each state is locked on its own, so symbols don't block one
		/// another.
		/// </summary>
		private readonly LookupTable<string> subscribedSymbols;

		/// <summary>
		/// Holds at most one pending one-off request per symbol; every access, including the
		/// removal in RequestState.OnRequestCompleted, locks the dictionary itself.
		/// </summary>
		private readonly Dictionary<string, TaskCompletionSource<QuoteRecord>> pendingQuoteRequests;

		/// <summary>
		/// True between sending the field selection and receiving the field-name answer; an answer
		/// arriving while it is false only replaces fieldNames.
		/// </summary>
		private bool isResetPending;

		/// <summary>
		/// Set only by HandleReset, so before the field list is known SubscribeInstrument just
		/// stores symbols and HandleReset watches them later.
		/// </summary>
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
				return isConnected;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isConnected = value;
			}
		}

		public event EventHandler ConnectionStateChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				connectionStateChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				connectionStateChanged -= value;
			}
		}

		public event EventHandler<Level1QuoteEventArgs> Level1QuoteReceived
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Subscribers are stored in the base's level1QuoteHandlers delegate rather than a local
				// field, so the base raises this event. Delegate.Combine accepts a null current
				// value.
				base.level1QuoteHandlers = (EventHandler<Level1QuoteEventArgs>)Delegate.Combine(base.level1QuoteHandlers, value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				base.level1QuoteHandlers = (EventHandler<Level1QuoteEventArgs>)Delegate.Remove(base.level1QuoteHandlers, value);
			}
		}

		public event EventHandler<DatafeedTimeSalesInfoEventArgs> TimeSalesReceived
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				timeSalesReceived += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				timeSalesReceived -= value;
			}
		}

		public event EventHandler<OptionUpdate> OptionUpdated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				optionUpdated += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				optionUpdated -= value;
			}
		}

		public event EventHandler<DayOHLCVEventArgs> DailyBarReceived
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				dailyBarReceived += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				dailyBarReceived -= value;
			}
		}

		public event EventHandler<FeedErrorEventArgs> ConnectionStatusChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				connectionStatusChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				connectionStatusChanged -= value;
			}
		}

		public event EventHandler<FeedErrorEventArgs> ConnectionFailed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				connectionFailed += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				connectionFailed -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override char[] GetMessageDelimiters()
		{
			return Separators;
		}

		protected override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "IQ_Level1";
			}
		}

		/// <summary>The Level 1 fields the channel selects; each update carries them in this order.</summary>
		private static readonly string[] UpdateFields = { "Most Recent Trade", "Most Recent Trade Size", "Most Recent Trade Time", "Bid", "Ask", "Total Volume" };

		private static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>
		/// Field names from the client's answer, in update order, starting with "Symbol". Until
		/// that answer it is empty and GetField returns null for every name, so updates raise no
		/// quotes (bid and ask don't parse) and pending requests get a bid and ask of 0.
		/// </summary>
		private string[] fieldNames = new string[0];

		public Level1FeedProvider()
			: base(1)
		{
			subscribedSymbols = new LookupTable<string>();
			pendingQuoteRequests = new Dictionary<string, TaskCompletionSource<QuoteRecord>>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SubscribeInstrument(string symbol, IInstrument instrument)
		{
			// GetOrAdd creates the state on first use; the watch command goes out only for the
			// first instrument of a symbol, so a second instrument on the same symbol sends
			// nothing.
			SubscriptionState state = subscribedSymbols.GetOrAdd(symbol);
			bool isNew;
			lock (state)
			{
				isNew = state.Instruments.Count == 0;
				state.Instruments.Add(instrument);
			}
			if (isNew && isConnected)
				Send("w" + symbol);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UnsubscribeInstrument(string symbol, IInstrument instrument)
		{
			SubscriptionState state;
			// An unknown symbol is ignored; removing the last instrument drops the whole symbol
			// through RemoveSymbol.
			if (!subscribedSymbols.TryGetValue(symbol, out state))
				return;
			bool isEmpty;
			lock (state)
			{
				state.Instruments.Remove(instrument);
				isEmpty = state.Instruments.Count == 0;
			}
			if (isEmpty)
				RemoveSymbol(symbol);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveSymbol(string symbol)
		{
			// Removes the symbol with all its instruments at once; the remove command is sent
			// whenever the channel is connected, whether or not the symbol was stored.
			SubscriptionState state;
			subscribedSymbols.TryRemove(symbol, out state);
			if (isConnected)
				Send("r" + symbol);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<QuoteRecord> RequestQuoteAsync(string symbol, CancellationToken cancellationToken)
		{
			RequestState request = new RequestState { CompletionSource = new TaskCompletionSource<QuoteRecord>(), Token = cancellationToken, Owner = this, Symbol = symbol };
			// Stored before the token is registered; a later request for the same symbol replaces
			// this entry.
			lock (pendingQuoteRequests)
				pendingQuoteRequests[symbol] = request.CompletionSource;
			request.TokenRegistration = cancellationToken.Register(request.OnCancelled);
			// Whether the task ends with a result or is cancelled, the continuation disposes the
			// registration, removes the entry and stops the stream if no instrument subscribes the
			// symbol.
			request.CompletionSource.Task.ContinueWith(request.OnRequestCompleted);
			// A symbol not in the table is watched just for this request, since
			// CompleteQuoteRequest answers from any update line, subscribed or not.
			if (!subscribedSymbols.ContainsKey(symbol))
				Send("w" + symbol);
			return request.CompletionSource.Task;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStatusChanged(object sender, EventArgs e)
		{
			// Connected: the fields are selected; the channel counts as connected once the client
			// answers with them (HandleReset).
			isResetPending = true;
			// Sends, for example, "S,SELECT UPDATE FIELDS,Most Recent Trade,Most Recent Trade
			// Size,Most Recent Trade Time,Bid,Ask,Total Volume".
			Send("S,SELECT UPDATE FIELDS," + string.Join(",", UpdateFields));
			base.OnStatusChanged(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LogMessage(string message)
		{
			// Splits on LF only, dropping empty pieces, and trims a trailing CR; the first comma
			// field picks the handler, and lines with any other first field are ignored.
			foreach (string line in message.Split(Separators, StringSplitOptions.RemoveEmptyEntries))
			{
				string text = line.TrimEnd('\r');
				switch (text.Split(',')[0])
				{
					case "Q":
						HandleUpdateMessage(text);
						break;
					case "P":
						HandleQuoteMessage(text);
						break;
					case "n":
						HandleInvalidMessage(text);
						break;
					case "S":
						HandleSequenceMessage(text);
						break;
					case "E":
						LogError("# " + Name + ": " + text);
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogDataFeedIdentifier(string identifier)
		{
			WriteLog("Data feed " + identifier);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleQuoteMessage(string message)
		{
			// A summary ("P") carries the same fields as an update.
			HandleUpdateMessage(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleReset()
		{
			isResetPending = false;
			IsConnected = true;
			foreach (string symbol in subscribedSymbols.Keys)
				Send("w" + symbol);
			connectionStateChanged?.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleUpdateMessage(string message)
		{
			string[] fields = message.Split(',');
			SubscriptionState state;
			if (fields.Length < 2)
				return;
			double price;
			long volume;
			double.TryParse(GetField(fields, "Most Recent Trade"), System.Globalization.NumberStyles.Float, Invariant, out price);
			long.TryParse(GetField(fields, "Total Volume"), System.Globalization.NumberStyles.Integer, Invariant, out volume);
			TimeSpan time;
			// A trade time such as "14:30:05" becomes that time today; an absent or unparseable
			// time falls back to the local clock.
			DateTime now = TimeSpan.TryParse(GetField(fields, "Most Recent Trade Time"), Invariant, out time) ? DateTime.Today + time : DateTime.Now;
			if (subscribedSymbols.TryGetValue(fields[1], out state))
			{
				IInstrument[] instruments;
				// The counter is bumped and the instruments copied under the state's lock, so the
				// events below are raised without holding it.
				lock (state)
				{
					state.Sequence++;
					instruments = new IInstrument[state.Instruments.Count];
					state.Instruments.CopyTo(instruments);
				}
				for (int i = 0; i < instruments.Length; i++)
				{
					PersistentLevel1Quote quote = new PersistentLevel1Quote(instruments[i], 0, 0, price, 0, 0, volume, now);
					if (TryParseQuoteFields(quote, fields, state, price, now, volume))
						AddQuote(quote, i);
				}
			}
			CompleteQuoteRequest(fields[1], fields);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandlePendingUpdateMessage(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryParseQuoteFields(Level1Quote quote, string[] fields, SubscriptionState state, double price, DateTime now, long volume)
		{
			double bid, ask;
			// The non-short-circuit | runs both parses; if either fails, this instrument's quote
			// isn't raised and state.LastQuote stays as it was.
			if (!double.TryParse(GetField(fields, "Bid"), System.Globalization.NumberStyles.Float, Invariant, out bid)
				| !double.TryParse(GetField(fields, "Ask"), System.Globalization.NumberStyles.Float, Invariant, out ask))
				return false;
			quote.SetBidPrice(bid);
			quote.SetAskPrice(ask);
			// Last is flagged when the symbol has no previous quote or that quote's last price
			// differs from this update's price; otherwise only Bid and Ask are flagged.
			quote.SetUpdate(GetUpdateType(fields[1], state.LastQuote == null || state.LastQuote.LastPrice != price));
			state.LastQuote = quote;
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
			LogSymbolNotFound(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleOptionQuote(PersistentLevel1Quote quote)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddQuote(PersistentLevel1Quote quote, int index)
		{
			level1QuoteHandlers?.Invoke(this, new Level1QuoteEventArgs(quote));
		}

		/// <summary>
		/// Applies a daily bar to the quote cached in quotesAwaitingDailyBar and hands that quote on to
		/// dayPriceUpdater once. A bar for a symbol with no cached quote is logged and dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleDailyBar(DayOHLCV bar)
		{
			Level1Quote value = default(Level1Quote);
			if (!base.quotesAwaitingDailyBar.TryGetValue(bar.Instrument.Symbol, out value))
			{
				Log.Debug(string.Concat(bar.Instrument.Symbol, " not found in LastPrice-List"));
				return;
			}
			DateTime date = bar.Date;
			value.UpdateLevel1Quote(date, bar.Open, bar.High, bar.Low, bar.Close, 0.0, bar.Volume);
			if (base.quotesAwaitingDailyBar.TryRemove(value.Instrument.Symbol, out var removedQuote))
			{
				base.dayPriceUpdater.UpdateDayPrice(removedQuote, date.Date);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetPendingState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSequenceMessage(string message)
		{
			// "S,CURRENT UPDATE FIELDNAMES,Symbol,<fields>": the order of each update's fields.
			string[] fields = message.Split(',');
			// Skipping the tag and "CURRENT UPDATE FIELDNAMES" leaves "Symbol" at index 0,
			// matching the symbol in fields[1] of each update; GetField depends on that offset of
			// one.
			if (fields.Length > 1 && fields[1] == "CURRENT UPDATE FIELDNAMES")
			{
				fieldNames = fields.Skip(2).ToArray();
				if (isResetPending)
					HandleReset();
			}
			else if (fields.Length > 2 && fields[1] == "KEY")
				LogDataFeedIdentifier(fields[2]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Level1Quote.UpdateType GetUpdateType(string symbol, bool changed)
		{
			return changed ? Level1Quote.UpdateType.Last | Level1Quote.UpdateType.Bid | Level1Quote.UpdateType.Ask : Level1Quote.UpdateType.Bid | Level1Quote.UpdateType.Ask;
		}

		/// <summary>The value of the named field in an update, null when the client doesn't send it.</summary>
		private string GetField(string[] fields, string name)
		{
			// With fieldNames "Symbol", "Most Recent Trade", "Most Recent Trade Size", "Most
			// Recent Trade Time", "Bid", "Ask", "Total Volume", the name "Bid" sits at index 4 and
			// is read from fields[5]; a shorter update or an unlisted name yields null.
			int index = Array.IndexOf(fieldNames, name);
			return index >= 0 && index + 1 < fields.Length ? fields[index + 1] : null;
		}

		/// <summary>Answers the pending one-off quote request of the symbol with the update's bid and ask.</summary>
		private void CompleteQuoteRequest(string symbol, string[] fields)
		{
			TaskCompletionSource<QuoteRecord> completion;
			lock (pendingQuoteRequests)
				if (!pendingQuoteRequests.TryGetValue(symbol, out completion))
					return;
			double bid, ask;
			// A missing or unparseable bid or ask gives 0, and the timestamp is the local time the
			// answer is built, not the trade time.
			double.TryParse(GetField(fields, "Bid"), System.Globalization.NumberStyles.Float, Invariant, out bid);
			double.TryParse(GetField(fields, "Ask"), System.Globalization.NumberStyles.Float, Invariant, out ask);
			completion.TrySetResult(new QuoteRecord { Symbol = symbol, Bid = bid, Ask = ask, Timestamp = DateTime.Now });
		}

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
				IsCanceled = true;
				CompletionSource.TrySetCanceled();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void OnRequestCompleted(Task<QuoteRecord> task)
			{
				TokenRegistration.Dispose();
				lock (Owner.pendingQuoteRequests)
					Owner.pendingQuoteRequests.Remove(Symbol);
				// The stream opened for the request is closed only if no instrument has subscribed
				// the symbol meanwhile and the channel is connected.
				if (!Owner.subscribedSymbols.ContainsKey(Symbol) && Owner.isConnected)
					Owner.Send("r" + Symbol);
			}
		}
	}
}
