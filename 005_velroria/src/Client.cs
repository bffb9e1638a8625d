using System;

namespace velroria
{
	/// <summary>
	/// Client class.
	/// </summary>
	public class Client : IFeedClient
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public Client()
		{
		}

		#region Properties
		/// <summary>
		/// Filter property.
		/// </summary>
		public Filter Filter
		{
			get { return _filter; }
			set { SetFilter(value); }
		}

		bool IFeedClient.Registered
		{
			get { return _registered; }
			set { _registered = value; }
		}
		#endregion

		#region Symbol list properties
		/// <summary>
		/// Symbols property.
		/// </summary>
		public string Symbols
		{
			get { return _symbols; }
			set { SetSymbols(value); }
		}

		ISymbolList IFeedClient.SymbolList
		{
			get { return _symbolList; }
		}
		#endregion

		#region Exchange filter properties
		/// <summary>
		/// Exchanges property.
		/// </summary>
		public string Exchanges
		{
			get { return _exchanges; }
			set { SetExchanges(value); }
		}
		#endregion

		#region Client methods
		/// <summary>
		/// GetProperty method.
		/// </summary>
		/// <param name="property">Property name.</param>
		/// <returns>Property value.</returns>
		public object GetProperty(string property)
		{
			object prop = null;
			// prop starts null, so this check always throws; GetProperty never returns a value for
			// any property name.
			if(prop == null)
				throw new Exception("Invalid property");
			return prop;
		}

		/// <summary>
		/// SetProperty method.
		/// </summary>
		/// <param name="property">Property name.</param>
		/// <param name="value">Value to set to the property.</param>
		public void SetProperty(string property, object value)
		{
			// Every call throws, whatever the property name or value.
			throw new Exception("Invalid property");
		}

		/// <summary>
		/// Retrieve last quote for the specified symbol.
		/// </summary>
		/// <param name="symbol">Symbol.</param>
		/// <returns>Quote if it exists, <c>null</c> otherwise.</returns>
		public Quote GetQuote(string symbol)
		{
			return Connection.GetQuote(symbol);
		}

		/// <summary>
		/// Retrieve last book quote for the specified symbol.
		/// </summary>
		/// <param name="symbol">Symbol.</param>
		/// <returns>BookQuote if it exists, <c>null</c> otherwise.</returns>
		public BookQuote GetBookQuote(string symbol)
		{
			return Connection.GetBookQuote(symbol);
		}

		/// <summary>
		/// Retrieve last cumulative volume for the specified symbol.
		/// </summary>
		/// <param name="symbol">Symbol.</param>
		/// <returns>CumulativeVolume if it exists, <c>null</c> otherwise.</returns>
		public CumulativeVolume GetCumulativeVolume(string symbol)
		{
			return Connection.GetCumulativeVolume(symbol);
		}
		#endregion

		#region Client delegates and events
		/// <summary>
		/// Delegate for NewTimestamp event.
		/// </summary>
		public delegate void NewTimestampEventHandler(object sender, NewTimestampEventArgs e);

		/// <summary>
		/// Delegate for NewQuote event.
		/// </summary>
		public delegate void NewQuoteEventHandler(object sender, NewQuoteEventArgs e);

		/// <summary>
		/// Delegate for NewBookQuote event.
		/// </summary>
		public delegate void NewBookQuoteEventHandler(object sender, NewBookQuoteEventArgs e);

		/// <summary>
		/// Delegate for NewOHLC event.
		/// </summary>
		public delegate void NewOHLCQuoteEventHandler(object sender, NewOHLCQuoteEventArgs e);

		/// <summary>
		/// Delegate for NewMessage event.
		/// </summary>
		public delegate void NewMessageEventHandler(object sender, NewMessageEventArgs e);

		/// <summary>
		/// Delegate for Error event.
		/// </summary>
		public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

		/// <summary>
		/// Client event implementation for NewTimestamp.
		/// NewTimestamp event is raised when a new timestamp is received.
		/// </summary>
		public event NewTimestampEventHandler NewTimestamp;

		/// <summary>
		/// Client event implementation for NewQuote.
		/// NewQuote event is raised when a new last trade quote is received.
		/// </summary>
		public event NewQuoteEventHandler NewQuote;

		/// <summary>
		/// Client event implementation for NewBookQuote.
		/// NewBookQuote event is raised when a new book quote is received.
		/// </summary>
		public event NewBookQuoteEventHandler NewBookQuote;

		/// <summary>
		/// Client event implementation for NewOHLCQuote.
		/// NewOHLCQuote event is raised when a new OHLC quote is received.
		/// </summary>
		public event NewOHLCQuoteEventHandler NewOHLCQuote;

		/// <summary>
		/// Client event implementation for NewMessage.
		/// NewMessage event is raised when a new message is received.
		/// </summary>
		public event NewMessageEventHandler NewMessage;

		/// <summary>
		/// Client event implementation for NewEODMessage.
		/// NewEODMessage event is raised when a new EOD message is received.
		/// </summary>
		public event NewMessageEventHandler NewEODMessage;

		/// <summary>
		/// Client event implementation for Error.
		/// Error event is raised when an error is ecountered.
		/// </summary>
		public event ErrorEventHandler Error;

		/// <summary>
		/// Client event implementation for SymbolsChanged.
		/// SymbolsChanged event is raised when the symbol list changes.
		/// </summary>
		public event EventHandler SymbolsChanged;
		#endregion

		#region NewTimestamp event data
		/// <summary>
		/// NewTimestamp event data class.
		/// </summary>
		public class NewTimestampEventArgs : EventArgs
		{
			protected internal DateTime _timestamp;

			internal NewTimestampEventArgs(DateTime timestamp)
			{
				_timestamp = timestamp;
			}

			public DateTime Timestamp { get { return _timestamp; } }
		}
		#endregion

		#region NewQuote event data
		/// <summary>
		/// NewQuote event data class.
		/// </summary>
		public class NewQuoteEventArgs : EventArgs
		{
			protected Quote _quote;

			internal NewQuoteEventArgs(Quote quote)
			{
				_quote = quote;
			}
			public Quote Quote { get { return _quote; } }
		}
		#endregion

		#region NewBookQuote event data
		/// <summary>
		/// NewBookQuote event data class.
		/// </summary>
		public class NewBookQuoteEventArgs : EventArgs
		{
			protected BookQuote _bookQuote;

			internal NewBookQuoteEventArgs(BookQuote bookQuote)
			{
				_bookQuote = bookQuote;
			}

			public BookQuote BookQuote { get { return _bookQuote; } }
		}
		#endregion

		#region NewOHLC event data
		/// <summary>
		/// NewOHLC event data class.
		/// </summary>
		public class NewOHLCQuoteEventArgs : EventArgs
		{
			protected OHLCQuote _ohlcQuote;

			internal NewOHLCQuoteEventArgs(OHLCQuote ohlcQuote)
			{
				_ohlcQuote = ohlcQuote;
			}

			public OHLCQuote OHLCQuote { get { return _ohlcQuote; } }
		}
		#endregion

		#region NewMessage event data
		/// <summary>
		/// NewMessage event data class.
		/// </summary>
		public class NewMessageEventArgs : EventArgs
		{
			/// <summary>
			/// NewMessageEventArgs class constructor.
			/// </summary>
			/// <param name="message">Received raw data.</param>
			internal NewMessageEventArgs(byte[] message)
			{
				_message = message;
			}

			/// <summary>
			/// NewMessageEventArgs class constructor.
			/// </summary>
			/// <param name="message">Received raw data.</param>
			/// <param name="timestamp">Message timestamp.</param>
			internal NewMessageEventArgs(byte[] message, DateTime timestamp)
			{
				_message = message;
				_timestamp = timestamp;
			}

			public byte[] Message { get { return _message; } }
			public DateTime Timestamp { get { return _timestamp; } }

			protected byte[] _message;
			protected DateTime _timestamp;
		}
		#endregion

		#region Error event data
		/// <summary>
		/// Error event data class.
		/// </summary>
		public class ErrorEventArgs : EventArgs
		{
			#region Constructor
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="error">Error identifier.</param>
			/// <param name="description">Error description.</param>
			internal ErrorEventArgs(Error error, string description)
			{
				_error = error;
				_description = description;
			}
			#endregion

			#region Properties
			public Error Error { get { return _error; } }
			public string Description { get { return _description; } }
			#endregion

			protected Error _error;
			protected string _description;
		}
		#endregion

		#region Client protected methods and members
		/// <summary>
		/// InnerSetSymbols methods.
		/// </summary>
		/// <param name="symbols">Symbol list.</param>
		private void InnerSetSymbols(string symbols)
		{
			// Symbol changes are rejected while the connection is moving between states; a caller
			// must wait until status settles before assigning Symbols.
			if (Connection.ConnectionStatus == Net.Status.Connecting)
				throw new Exception("Symbol changes are not allowed while status is Connecting");

			if (Connection.ConnectionStatus == Net.Status.Disconnecting)
				throw new Exception("Symbol changes are not allowed while status is Disconnecting");

			try
			{
				// _symbols takes the new string before the list is parsed, so if parsing throws,
				// Symbols still returns the rejected string.
				_symbols = symbols;
				_symbolList.Symbols = symbols;
				// Registration and SymbolsChanged happen only when the list reports a change;
				// assigning the same string again does nothing further.
				if (_symbolList.HasChanged)
				{
					// A client registers itself the first time its symbols change, so subscribing
					// to symbols is enough to start receiving events.
					if (!_registered)
						Connection.RegisterClient(this);

					if (SymbolsChanged != null)
						SymbolsChanged(this, new EventArgs());

					// The flag is cleared only after handlers run; if a SymbolsChanged handler
					// throws, the catch below traces and rethrows it and the flag stays set.
					_symbolList.HasChanged = false;
				}
			}
			catch (Exception e)
			{
				// Failures are traced here when Connection.TraceErrors is set, then passed on to
				// the caller of the Symbols setter.
				if (Connection.TraceErrors)
					System.Diagnostics.Trace.TraceError("Error setting client symbol list to '{0}': {1}", symbols, e.Message);
				throw;
			}
		}

		/// <summary>
		/// InnerSetExchanges methods.
		/// </summary>
		/// <param name="exchanges">Exchange list.</param>
		private void InnerSetExchanges(string exchanges)
		{
			_exchanges = exchanges;
		}

		/// <summary>
		/// InnerSetFilter methods.
		/// </summary>
		/// <param name="filter">Filter instance.</param>
		private void InnerSetFilter(Filter filter)
		{
			try
			{
				// Assigning the current filter again does nothing, so registration is not
				// repeated.
				if (_filter != filter)
				{
					_filter = filter;
					// FILTERED removes the client from the connection; any other filter value
					// registers it, so filter and registration stay in step.
					if (_filter == Filter.FILTERED)
					{
						if (_registered)
							Connection.UnregisterClient(this);
					}
					else 
					{
						if (!_registered)
							Connection.RegisterClient(this);
					}
				}
			}
			catch (Exception e)
			{
				// Errors from registering or unregistering are only traced, never
				// thrown to the caller.
				if (Connection.TraceErrors)
					System.Diagnostics.Trace.TraceError("Error setting client filter to '{0}': {1}", filter.ToString(), e.Message);
			}
		}
		#endregion

		#region Client event delegate implementation
		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the NewTimestamp event to derived classes.
		/// </summary>
		/// <param name="timestamp">Event timestamp.</param>
		void IFeedClient.EventNewTimestamp(DateTime timestamp)
		{
			// Each event is raised only when a handler is attached, so no event args are built for
			// unused events.
			if (NewTimestamp != null)
				NewTimestamp(this, new NewTimestampEventArgs(timestamp));
		}

		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the NewQuote event to derived classes.
		/// </summary>
		/// <param name="quote">Quote.</param>
		void IFeedClient.EventNewQuote(Quote quote)
		{
			if (NewQuote != null)
				NewQuote(this, new NewQuoteEventArgs(quote));
		}

		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the NewBookQuote event to derived classes.
		/// </summary>
		/// <param name="bookQuote">Book quote.</param>
		void IFeedClient.EventNewBookQuote(BookQuote bookQuote)
		{
			if (NewBookQuote != null)
				NewBookQuote(this, new NewBookQuoteEventArgs(bookQuote));
		}

		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the NewOHLC event to derived classes.
		/// </summary>
		/// <param name="ohlcQuote">Quote.</param>
		void IFeedClient.EventNewOHLCQuote(OHLCQuote ohlcQuote)
		{
			if (NewOHLCQuote != null)
				NewOHLCQuote(this, new NewOHLCQuoteEventArgs(ohlcQuote));
		}

		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the NewMessage event to derived classes.
		/// </summary>
		/// <param name="message"></param>
		void IFeedClient.EventNewMessage(Parser.Stream message)
		{
			// The args carry the stream's Buffer array itself, so handlers see the parser's byte
			// array rather than a separate copy made here.
			if (NewMessage != null)
				NewMessage(this, new NewMessageEventArgs(message.Buffer, message.Timestamp));
		}

		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the NewEODMessage event to derived classes.
		/// </summary>
		/// <param name="message"></param>
		void IFeedClient.EventNewEODMessage(Parser.Stream message)
		{
			// EOD messages use the same args type as NewMessage but go through a separate event.
			if (NewEODMessage != null)
				NewEODMessage(this, new NewMessageEventArgs(message.Buffer, message.Timestamp));
		}

		/// <summary>
		/// Implementation of IFeedClient delegates, this method forwards the Error event to derived classes.
		/// </summary>
		/// <param name="error"></param>
		/// <param name="description"></param>
		void IFeedClient.EventError(Error error, string description)
		{
			if (Error != null)
				Error(this, new ErrorEventArgs(error, description));
		}
		#endregion

		#region Client private/internal methods, events and members
		/// <summary>
		/// Tracks whether this client is registered with the connection; the filter and symbol
		/// setters read it so they do not register or unregister twice.
		/// </summary>
		protected bool _registered;

		/// <summary>
		/// Virtual so extension clients can restrict which filters are accepted.
		/// </summary>
		virtual protected void SetFilter(Filter filter)
		{
			InnerSetFilter(filter);
		}

		protected void SetSymbols(string symbols)
		{
			InnerSetSymbols(symbols);
		}

		protected void SetExchanges(string exchanges)
		{
			InnerSetExchanges(exchanges);
		}

		bool IFeedClient.ContainsSymbol(string symbol)
		{
			// A null symbol list counts as no match, so ContainsSymbol returns false instead of
			// throwing.
			bool contains = (_symbolList != null && _symbolList.ContainsSymbol(symbol));
			return contains;
		}

		protected string _symbols = "";				// Symbol string/mask list (see ISymbolList class)
		protected string _exchanges = "";			// Exchange string/mask list (see ISymbolList class)
		protected Filter _filter;					// Feed filter

		/// <summary>
		/// Each client gets its own symbol list from the connection when constructed; Symbols and
		/// ContainsSymbol both rely on it.
		/// </summary>
		internal ISymbolList _symbolList = Connection.CreateSymbolList();

		#endregion
	}
}
