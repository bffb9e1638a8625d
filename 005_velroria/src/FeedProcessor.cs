/*
 * Turns parsed feed messages into per-symbol cached state and raises an event for each change it
 * applies. ProcessMessage sends each message, by type or record, to the timestamp, quote, book,
 * cumulative-volume or OHLC path. Each path looks up the symbol's cache entry or creates it,
 * copies the message fields into it, and raises the matching event with that same cached object.
 * The caches and the last feed timestamp are static, so every FeedProcessor instance reads and
 * writes one shared state, while the events belong to each instance. A quote keeps a "combined"
 * and a "previous" session, which roll forward when the message day advances as judged by
 * SessionDayCompare. Times pass through AdjustTimestamp or DeadjustTimestamp according to the
 * Connection settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;


namespace velroria
{
	/// <summary>
	/// Processes feed messages and keeps the quote caches.
	/// </summary>
	internal class FeedProcessor
	{
		// Public events
		public event NewTimestampEventHandler	NewTimestamp;
		/// <summary>
		/// Events are raised synchronously inside ProcessMessage on the caller's thread. If a
		/// handler throws, the exception is caught in ProcessMessage, which then returns false for
		/// that message even though the cache was already changed.
		/// </summary>
		public event NewQuoteEventHandler		NewQuote;
		public event NewBookQuoteEventHandler	NewBookQuote;
		public event NewOHLCQuoteEventHandler	NewOHLCQuote;

		// Public delegates
		public delegate void	NewTimestampEventHandler(object sender, NewTimestampEventArgs e);
		public delegate void	NewQuoteEventHandler(object sender, NewQuoteEventArgs e);
		public delegate void	NewBookQuoteEventHandler(object sender, NewBookQuoteEventArgs e);
		public delegate void	NewOHLCQuoteEventHandler(object sender, NewOHLCQuoteEventArgs e);

		// Public event argument classes
		public class NewTimestampEventArgs : EventArgs
		{
			protected DateTime	_timestamp;

			public NewTimestampEventArgs(DateTime timestamp)
			{
				_timestamp = timestamp;
			}

			public DateTime Timestamp
			{
				get
				{
					return _timestamp;
				}
			}
		}

		public class NewQuoteEventArgs : EventArgs
		{
			/// <summary>
			/// Holds the cached Quote object itself rather than a snapshot, so a handler that keeps
			/// it will see later messages change its prices and sessions.
			/// </summary>
			protected Quote	_quote;

			public NewQuoteEventArgs(Quote quote)
			{
				_quote = quote;
			}

			public Quote Quote
			{
				get
				{
					return _quote;
				}
			}
		}

		public class NewBookQuoteEventArgs : EventArgs
		{
			/// <summary>
			/// Like the quote arguments, this carries the live cached BookQuote, whose arrays are
			/// replaced by later book messages.
			/// </summary>
			protected BookQuote	_bookQuote;

			public NewBookQuoteEventArgs(BookQuote bookQuote)
			{
				_bookQuote = bookQuote;
			}

			public BookQuote BookQuote
			{
				get
				{
					return _bookQuote;
				}
			}
		}

		public class NewOHLCQuoteEventArgs : EventArgs
		{
			/// <summary>
			/// Each OHLC message builds a new OHLCQuote, so the object carried here is not changed
			/// afterwards by this class. The cache simply points to a newer one.
			/// </summary>
			protected OHLCQuote _ohlcQuote;

			public NewOHLCQuoteEventArgs(OHLCQuote ohlcQuote)
			{
				_ohlcQuote = ohlcQuote;
			}

			public OHLCQuote OHLCQuote
			{
				get
				{
					return _ohlcQuote;
				}
			}
		}

		// Public accessors
		public Dictionary<string, Quote>		Quotes
		{ get {	return _quotes;	} }
		/// <summary>
		/// These accessors hand out the live static dictionaries, not copies. Callers see every
		/// later update, and anything they add or remove changes the shared cache. A reference
		/// taken before ClearCache keeps pointing to the old dictionary.
		/// </summary>
		public Dictionary<string, BookQuote>	BookQuotes
		{ get {	return _bookQuotes;	} }
		public Dictionary<string, OHLCQuote>	OHLCQuotes
		{ get { return _ohlcQuotes; } }
		public Dictionary<string, CumulativeVolume>	CumulativeVolumes
		{ get {	return _cumulativeVolumes;	} }

		// Public methods
		public void ClearCache()
		{
			// The caches are replaced with new dictionaries rather than emptied, so earlier
			// references from the accessors keep the old entries. Because the fields are static,
			// every instance switches to the new ones at once.
			_quotes           = new Dictionary<string, Quote>();
			_bookQuotes       = new Dictionary<string, BookQuote>();
			_cumulativeVolumes = new Dictionary<string, CumulativeVolume>();
		}

		// Protected field members

        // Static timestamp
        private static DateTime _timestamp = CSTNow();

		// Cached quotes
		private static Dictionary<string, Quote>			_quotes        = new Dictionary<string,Quote>();
		/// <summary>
		/// Each cache holds one entry per symbol string, using the default dictionary comparison,
		/// which is ordinal and case-sensitive. The Create methods overwrite an existing key
		/// instead of failing on it.
		/// </summary>
		private static Dictionary<string, BookQuote>		_bookQuotes    = new Dictionary<string, BookQuote>();
		private static Dictionary<string, CumulativeVolume>	_cumulativeVolumes = new Dictionary<string, CumulativeVolume>();

		// OHLC quotes
		private static Dictionary<string, OHLCQuote>	    _ohlcQuotes    = new Dictionary<string,OHLCQuote>();

        // Time helpers
        private static DateTime CSTNow()
        {
            // Get the current time
            DateTime now = DateTime.Now;
            // Make sure it is in standard time
            if (!now.IsDaylightSavingTime())
            {
                // The offset depends only on whether the local machine clock is in daylight time.
                // Outside it the result is UTC minus 6 hours, and inside it UTC minus 5. For
                // example, a UtcNow of 15:00 gives 09:00 or 10:00. The result keeps
                // DateTimeKind.Utc because AddHours preserves the Kind of UtcNow.
                DateTime utcNow = DateTime.UtcNow;
                return utcNow.AddHours(-6);
            }
            else
            {
                // The value is used only to seed the static _timestamp before any timestamp
                // message arrives.
                return DateTime.UtcNow.AddHours(-5);
            }
        }

		// Internal event methods
		private void EventNewTimestamp(DateTime timestamp)
		{
			// If anyone is listening, send them another event
			if (NewTimestamp != null)
			{
				// The null check avoids invoking an event that has no subscribers. The event args
				// are built only when someone is listening.
				NewTimestamp(this, new NewTimestampEventArgs(timestamp));
			}
		}

		private void EventNewQuote(Quote quote)
		{
			// If anyone is listening, send them another event
			if (NewQuote != null)
			{
				NewQuote(this, new NewQuoteEventArgs(quote));
			}
		}

		private void EventNewBookQuote(BookQuote bookQuote)
		{
			// If anyone is listening, send them another event
			if (NewBookQuote != null)
			{
				NewBookQuote(this, new NewBookQuoteEventArgs(bookQuote));
			}
		}

		private void EventNewOHLCQuote(OHLCQuote ohlcQuote)
		{
			// If anyone is listening, send them another event
			if (NewOHLCQuote != null)
			{
				NewOHLCQuote(this, new NewOHLCQuoteEventArgs(ohlcQuote));
			}
		}

		// Internal methods
		public bool ProcessMessage(velroria.Parser.Message message)
		{
			// rc stays false when no branch handles the message, or when anything in the chosen
			// path throws, because the catch never assigns it.
			bool rc = false;

			try
			{
				// Timestamp?
				if (message is velroria.Parser.MessageTimestamp)
				{
					// The type tests run in this order. A timestamp message is therefore never
					// handled as a quote, even if its Record is '2'.
					rc = this.ProcessTimestampMessage(message);
				}
				// Something else?
				else if ('2' == message.Record || message is velroria.Parser.MessageRefresh)
				{
					// Every message with Record '2' goes to the quote path whatever its type,
					// along with every refresh. ProcessQuoteMessage then ignores types it has no
					// branch for, raising nothing.
					rc = this.ProcessQuoteMessage(message);
				}
				else if (message is velroria.Parser.Message3B || message is velroria.Parser.MessageBook)
				{
					// Level 1 (Message3B) and level 2 (MessageBook) book messages share one cache
					// entry per symbol.
					rc = ProcessBookQuoteMessage(message);
				}
				else if (message is velroria.Parser.MessageVolume)
				{
                    rc = this.ProcessVolumeMessage(message);
				}
				else if (message is velroria.Parser.MessageOHLC)
				{
					rc = this.ProcessOHLCMessage(message);
				}
				else
				{
					// Messages of any other kind are dropped without tracing.
					rc = false;
				}
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors)
				{
                    // The raw message buffer is decoded as ASCII only for the log text. "empty" is
                    // written when the message has no stream.
                    Trace.TraceError("Error processing message: {0}\nSource: {1}", e.Message, ((message.Stream != null) ? Encoding.ASCII.GetString(message.Stream.Buffer) : "empty"));
                }
			}

			return rc;
		}

		private bool ProcessTimestampMessage(velroria.Parser.Message message)
		{
			return ProcessTimestamp((velroria.Parser.MessageTimestamp) message);
		}

		private bool ProcessQuoteMessage(velroria.Parser.Message message)
		{
            // rc is never set false in this method, so quote messages always report success,
            // including skipped ones.
            bool rc = true;
            bool skip = false;

            // Skip daily settlements
            if ('2' == message.Record || 'S' == message.Record)
            {
                // Nothing is cached or raised for a Record '2' message with Subrecord '4', a
                // message with Day 0, or a Session 'T' message with Subrecord '1', '2' or '3'.
                // Record 'S' is tested as well, but the only messages that reach here with a
                // Record other than '2' are refreshes.
                skip = ('4' == message.Subrecord ) ||
                       (0 == message.Day) ||
                       ('T' == message.Session && ('1' == message.Subrecord || '2' == message.Subrecord || '3' == message.Subrecord));
            }
           

            if (!skip)
            {
	            // Find the quote by symbol
	            Quote quote = this.FindQuote(message.Symbol);

	            // Only a refresh or a Message21 may create a cache entry. Any other quote message
	            // for an unknown symbol leaves quote null and is dropped.
	            if (null == quote)
                {
                    // This is a new quote, so create it
                    if (message is velroria.Parser.MessageRefresh || message is velroria.Parser.Message21)
		            {
			            // CreateNewQuote returns null if it fails, and the message is then dropped
			            // as well.
			            quote = CreateNewQuote(message.Symbol, message.Delay);
                    }
		        }
                else
                {
                    // 1.0.2.2 - Handle recovery refresh messages
                    if (message is velroria.Parser.MessageRefresh && ((velroria.Parser.MessageRefresh) message).Recovery)
                    {
                        // A recovery refresh for a symbol that is already cached is discarded. The
                        // existing quote keeps its state and no event is raised.
                        quote = null;
                    }
                }

		        if (null != quote)
		        {
                    #region - Day Change Handling -
                    // This runs before the type handler so that the handler finds sessions
                    // matching the message day. A Day of 0 means the message carries no day, so no
                    // rolling is attempted.
                    if (0 != message.Day)
                    {
                        Session combined = quote.Sessions["combined"];

                        // The roll happens only when combined already has a day. For example,
                        // combined.Day 14 and message Day 15 compare as 1, so combined is stored
                        // under "previous" and a fresh combined flagged 'p' replaces it. With
                        // combined.Day 0 nothing rolls, and a later handler adopts the message day
                        // instead.
                        if (null != combined)
                        {
                            // 1.0.4.0 - Day change handling
                            Session previous = quote.Sessions["previous"];

                            // Did the day change, or was a day skipped (weekend/holiday)
                            if (0 != combined.Day && SessionDayCompare(combined.Day, message.Day) > 0)
                            {
                                // Roll the combined session to previous
                                quote.AddSession("previous", combined);

                                // Create a new combined session
                                quote.AddSession("combined", new Session());
                                // The fresh combined session gets the same 'p' Session flag that
                                // CreateNewQuote sets. A refresh with a nonzero open, or a
                                // settlement roll, later blanks it.
                                quote.Sessions["combined"].SetFlag(SessionFlags.Session, 'p');

                                // Get the cumulative volume object for
                                // updating the volume as of last message.
                                CumulativeVolume cumulativeVolume = this.FindCumulativeVolume(quote.Symbol);
                                // The cumulative volume is rolled only if a volume message has
                                // already created an entry for this symbol.
                                if (null != cumulativeVolume)
                                {
                                    // Update cumulative volume - do every day if the Rollover message is off
                                    cumulativeVolume.Rollover(message);
                                }
                            }
                            else if (SessionDayCompare(combined.Day, message.Day) < 0)
                            {
                                // Going backwards: make sure there is a previous session
                                if (null == previous)
                                {
                                    // When the message day is behind combined, such as
                                    // combined.Day 15 and Day 14, the compare gives -1. Combined
                                    // stays in place, and only a missing previous session is
                                    // supplied so the handler can match the message against it.
                                    // Combined.Day 0 with Day 15 also lands here, because 15 is
                                    // more than 8 ahead.
                                    previous = new Session();
                                    quote.AddSession("previous", previous);
                                }
                            }
                        }
                    }
                    #endregion

            		// update stays false for quote message types without a branch below, so those
            		// raise no event.
            		bool update = false;

		            // Process message by type
		            if (message is velroria.Parser.Message20)
		            {
			            update = this.ProcessMessage20(quote, (velroria.Parser.Message20) message);
		            }
		            else if (message is velroria.Parser.Message21)
		            {
			            update = this.ProcessMessage21(quote, (velroria.Parser.Message21) message);
		            }
		            else if (message is velroria.Parser.Message27)
		            {
			            // ProcessMessage27 always returns true. The volume update and the event
			            // therefore happen for every trade message, even one whose day matched
			            // neither session.
			            update = this.ProcessMessage27(quote, (velroria.Parser.Message27) message);

                        // Update volume if trade was processed
                        if (update)
                        {
			                CumulativeVolume volume = this.FindCumulativeVolume(message.Symbol);

			                if (null != volume)
			                {
				                velroria.Parser.Message27 m = (velroria.Parser.Message27)message;
				                // The trade price and size go, with the message, to the symbol's
				                // cumulative volume if one exists. That entry is created only by a
				                // volume message, never here.
				                volume.Update(m.Trade, m.TradeSize, message);
			                }
            			}
		            }				
                    else if (message is velroria.Parser.Message28)
		            {
			            update = this.ProcessMessage28(quote, (velroria.Parser.Message28) message);
		            }
		            else if (message is velroria.Parser.Message2A)
		            {
			            update = this.ProcessMessage2A(quote, (velroria.Parser.Message2A) message);

                        // Update volume if trade was processed
                        if (update)
                        {
			                CumulativeVolume volume = this.FindCumulativeVolume(message.Symbol);

			                if (null != volume)
			                {
				                velroria.Parser.Message2A m = (velroria.Parser.Message2A)message;
				                // This mirrors the trade message branch above. ProcessMessage2A
				                // also always returns true, so a volume entry is updated for every
				                // such message.
				                volume.Update(m.Trade, m.TradeSize, message);
			                }
                        }
		            }
		            else if (message is velroria.Parser.MessageRefresh2)
		            {
			            // Refresh2 is tested before MessageRefresh, so a message matching both
			            // types takes the Refresh2 handler.
			            update = this.ProcessMessageRefresh2(quote, (velroria.Parser.MessageRefresh2) message);
		            }
		            else if (message is velroria.Parser.MessageRefresh)
		            {
			            update = this.ProcessMessageRefresh(quote, (velroria.Parser.MessageRefresh) message);
		            }

		            if (update)
		            {
			            // NewQuote carries the cached quote after all session and price changes
			            // for this message are applied.
			            this.EventNewQuote(quote);
		            }
		        }
            }

			return rc;
		}

		private bool ProcessBookQuoteMessage(velroria.Parser.Message message)
		{
			// rc is never set false here, so book messages always report success once routed.
			bool rc = true;

			// Find the book quote
			BookQuote bookQuote = this.FindBookQuote(message.Symbol);
			// Both book message types create the entry on first sight, so after this step
			// bookQuote is null only if CreateNewBookQuote failed.
			if (null == bookQuote)
			{
				// This is a new book quote, so create it
				if (message is velroria.Parser.MessageBook ||
                    message is velroria.Parser.Message3B)
				{
					// Find the quote by symbol
					Quote quote = this.FindQuote(message.Symbol);

					// Is it delayed?
					bool delay = null != quote ? quote.IsDelayed : false;

					// Delay is decided only when the entry is created. It is 10 when the symbol's
					// quote exists and is delayed, and 0 when the quote is not delayed or is not
					// cached yet. Later changes to the quote do not reach the book.
					bookQuote = CreateNewBookQuote(message.Symbol);

					// Set the delay value
					bookQuote.Delay = delay ? (byte)10 : (byte)0;
				}
			}

			// Now process the message
			if (null != bookQuote)
			{
				bool update = false;

				// Is it a level 1 book message?
				if (message is velroria.Parser.Message3B)
				{
					update = ProcessMessage3B(bookQuote, (velroria.Parser.Message3B) message);
				}
                // Is it a level 2 book message?
				if (message is velroria.Parser.MessageBook)
				{
					// The two type checks are independent ifs. If a message matched both types,
					// the MessageBook result is the one kept in update.
					update = ProcessMessageBook(bookQuote, (velroria.Parser.MessageBook) message);
				}

				// Update if desired
				if (update)
				{
					// Both book handlers return true whenever they finish, so the event fires for
					// every book message that is processed.
					this.EventNewBookQuote(bookQuote);
				}
			}
			
			return rc;
		}

		private bool ProcessVolumeMessage(velroria.Parser.Message message)
		{
			bool rc = true;

			// Find the volume
			CumulativeVolume volume = this.FindCumulativeVolume(message.Symbol);
			// Only MessageVolume is routed here, so a missing entry is always created unless
			// creation fails.
			if (null == volume)
			{
				// This is a new volume, so create it
				if (message is velroria.Parser.MessageVolume)
				{
					volume = CreateNewCumulativeVolume(message.Symbol);
				}
			}

			// Now process the message
			if (null != volume)
			{
				// No event is raised for volume messages; listeners read the CumulativeVolumes
				// cache instead.
				rc = this.ProcessMessageVolume(volume, (velroria.Parser.MessageVolume) message);
			}

			return rc;
		}

		private bool ProcessOHLCMessage(velroria.Parser.Message message)
		{
			bool rc = true;

			// Technically, we don't have to create a cache object for
			// OHLC because we are not using its 'current' functionality.
			// But, we will keep it general for consistency and in case we
			// someday need a cache...
			velroria.Parser.MessageOHLC m = (velroria.Parser.MessageOHLC) message;
			// A new object is built for every message and fully replaces the cached one. No field
			// carries over from the previous bar.
			OHLCQuote ohlcQuote = new OHLCQuote();

			ohlcQuote.Symbol	= m.Symbol;
			ohlcQuote.Timestamp	= m.Timestamp;
			ohlcQuote.Day		= m.Day;

			// The message's Basecode is stored as the Unitcode.
			ohlcQuote.Unitcode	= m.Basecode;
			ohlcQuote.Interval	= m.Interval;
			ohlcQuote.Open		= m.Open;
			ohlcQuote.High		= m.High;
			ohlcQuote.Low		= m.Low;
			ohlcQuote.Close		= m.Close;
			ohlcQuote.Volume	= m.Volume;
			ohlcQuote.OpenInterest=m.OpenInterest;
			// Either branch leaves one entry per symbol holding the newest bar. The event then
			// fires unconditionally.
			if (_ohlcQuotes.ContainsKey(ohlcQuote.Symbol))
			{
				_ohlcQuotes[ohlcQuote.Symbol] = ohlcQuote;
			}
			else
			{
				_ohlcQuotes.Add(ohlcQuote.Symbol, ohlcQuote);
			}

			// Raise the event with this new OHLC quote
			this.EventNewOHLCQuote(ohlcQuote);

			return rc;
		}

		private bool ProcessTimestamp(velroria.Parser.MessageTimestamp message)
		{
			// While connection extensions are active, only a strictly later time is accepted, so
			// repeated or older timestamps are ignored. Otherwise every timestamp replaces the
			// stored one, even an earlier one. The stored static value is the fallback time for
			// quote and book messages that carry no time of their own.
			bool rc = true;
			
			// Is the timestamp new?
			if (message.Timestamp > _timestamp || !Connection.ConnectionExtensionsActive)
			{
				// Save it locally
				_timestamp = message.Timestamp;

				// Trigger the new timestamp event
				this.EventNewTimestamp(message.Timestamp);
			}				   

			return rc;
		}

		/// <summary>
		/// Applies one element/modifier field update to the quote and at most one session. It
		/// always returns true, so NewQuote is raised even when the message day matched no session.
		/// </summary>
		private bool ProcessMessage20(Quote quote, velroria.Parser.Message20 message)
		{
			bool rc = true;
			
			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			// Unitcode is taken from the first message that reaches an empty quote and is kept
			// afterwards.
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			// Save other stuff
			quote.Element = message.Element;
			quote.Modifier = message.Modifier;
			quote.Exchange = message.Exchange;
			// The raw bytes are copied into a new array, so the cache does not share the parser's
			// buffer.
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			// Adjust the timestamp
			DateTime ts = message.Timestamp;
			// DateTime.MinValue marks a message without an exchange time.
			bool valid = (ts != DateTime.MinValue);
			// Fallback time when the message has none. If delay is enabled globally or the quote
			// is delayed, and a feed time is known, the stored time is moved back by the delay
			// character's code in minutes. For example, 10:30 with a delay code of 15 gives 10:15.
			DateTime timestamp = ((Connection.TimestampDelayEnabled || quote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			// An exchange time goes through the exchange rules of AdjustTimestamp; the fallback
			// goes through the non-exchange rules.
			DateTime adjusted = this.AdjustTimestamp((valid ? message.Timestamp : timestamp), message.Symbol, valid);

			// Get the current and previous sessions
			Session			current		= quote.Sessions["combined"];
			Session			previous	= quote.Sessions["previous"];	
			Session			session		= null;

			// Now get the data to be processed
			char		element		= message.Element;
			// A session is chosen in three steps. Combined is used when it has no day yet or the
			// same day. Otherwise previous is used under the same test. Otherwise, only an element
			// 'D' modifier '0' settlement whose day compares ahead of combined rolls to a new
			// combined. Any other day leaves session null, and only the quote header fields above
			// change.
			char		modifier	= message.Modifier;

			// Is this message for the combined session?
			if (null != current 
				&& (0 == current.Day || SessionDayCompare(current.Day, message.Day) == 0))
			{
				// Update quote timestamp for combined session
				quote.Timestamp = adjusted;
				// Bid, ask and their sizes live on the quote, not on a session. They are taken
				// only from messages that match the combined session.
				if ('0' == element && '<' == modifier)
				{
					quote.BidSize = message.Value;
				}
				else if ('0' == element && '=' == modifier)
				{
					quote.AskSize = message.Value;
				}
				else if ('1' == element)
				{
					// A zero ask price also zeroes the ask size, so a cleared side shows no size.
					// The bid branch below does the same.
					quote.Ask = message.FValue;
					// 1.0.2.1
					if (0.0f == quote.Ask)
						quote.AskSize = 0;
				}
				else if ('2' == element)
				{
					quote.Bid = message.FValue;
					// 1.0.2.1
					if (0.0f == quote.Bid)
						quote.BidSize = 0;
				}
				else if ('3' == element)
				{
					// For elements '3' and '4', modifier '1' sets the ask and '2' sets the bid.
					// The session branch further down also treats the same value as a last and
					// close price.
					if ('1' == modifier)
					{
						quote.Ask = message.FValue;
					}
					else if ('2' == modifier)
					{
						quote.Bid = message.FValue;
					}
				}
				else if ('4' == element)
				{
					if ('1' == modifier)
					{
						quote.Ask = message.FValue;
					}
					else if ('2' == modifier)
					{
						quote.Bid = message.FValue;
					}
				}

				session = current;
			}
			// Is this message for the previous session?
			else if (null != previous && (0 == previous.Day || SessionDayCompare(previous.Day, message.Day) == 0))
			{
				// previous is cleared so that the branches writing to previous do nothing when the
				// message itself targets the previous session.
				session = previous;
				// previous is nulled so later branches that write to "previous" do nothing when
				// the message itself targets the previous session.
				previous = null;
			}
			// Or, is it a settlement for a new day?
			else if (SessionDayCompare(current.Day, message.Day) > 0 && 'D' == element && '0' == modifier)
			{
				// Roll the combined session to previous
				previous = current;
				// The settlement starts a new day. The old combined becomes previous, and a fresh
				// combined is created with its Session flag blanked.
				current = new Session();
				current.SetFlag(SessionFlags.Session, ' '); // blank out any preopen flag
				quote.AddSession("combined", current);
				quote.AddSession("previous", previous);
				// Now null out prices from day before!
				current.Open1 = 0;
				// The settlement value seeds High, Low and Close1 of the new day, and Open1 is
				// zeroed. The element 'D' branch below then also sets Last and the 's' flag on
				// this new session.
				current.High = message.FValue;
				current.Low = message.FValue;
				current.Close1 = message.FValue;

				session = current;
			}

			// Save the day in case it wasn't sent to us
			if (null != session)
			{
				// Set the day and day counter for just the quote itself
				if (0 == session.Day)
					session.Day = message.Day;

                // TradeSession is overwritten with every message that reaches a session, unlike
                // Day, which is filled only when empty.
                session.TradeSession = message.Session.ToString();

				// Process the fields we care about
				#region - Last Trade -
				if ('0' == element && ('0' == modifier || '1' == modifier || '2' == modifier))
				{
					// Modifiers '0', '1' and '2' set the Last flag to ' ', 'a' and 'b'. Only the
					// flag records which modifier was sent.
					session.Timestamp = adjusted;
					session.Last = message.FValue;
                    // for some reason, it doesn't update previous if updating prev session
					if (session != current && current != null)
					{
					    // When the trade lands on the previous session, its price becomes the
					    // combined session's Previous value.
					    current.Previous = session.Last;
					}

					if ('0' == modifier)
					{
						session.SetFlag(SessionFlags.Last, ' ');
					}
					else if ('1' == modifier)
					{
						session.SetFlag(SessionFlags.Last, 'a');
					}
					else if ('2' == modifier)
					{
						session.SetFlag(SessionFlags.Last, 'b');
					}
				}
				else if ('0' == element && '>' == modifier)
				{
					// A trade size adds to the running session volume. For example, Volume 1200
					// and a message value of 300 give 1500.
					session.LastSize = message.Value;
					session.Volume += message.Value;

					// Update volume timestamp
					if (valid)
					{
						session.VolumeTimestamp = message.Timestamp;
					}
				}
				else if ('3' == element)
				{
					// A close price is also the last price, and the Last flag becomes 'c'. Element
					// '4' below does the same but writes Close2.
					session.Timestamp = adjusted;
					session.Last = message.FValue;
					// for some reason, it doesn't update previous if updating prev session
					if (session != current && current != null)
					{
						current.Previous = session.Last;
					}

					session.Close1 = message.FValue;
					session.SetFlag(SessionFlags.Last, 'c');
				}
				else if ('4' == element)
				{
					session.Timestamp = adjusted;
					session.Last = message.FValue;
                    // for some reason, it doesn't update previous if updating prev session
					if (session != current && current != null)
					{
						current.Previous = session.Last;
					}

					session.Close2 = message.FValue;
					session.SetFlag(SessionFlags.Last, 'c');
				}
				else if ('C' == element && '1' == modifier)
				{
					// Open interest goes only to previous. previous is null here when the message
					// itself targeted the previous session, so this applies to combined-day
					// messages or to the session rolled away by a settlement.
					if (null != previous)
						previous.OpenInterest = message.Value;
				}
				else if ('D' == element && '0' == modifier)
				{
					session.Timestamp = adjusted;
					session.Last = message.FValue;
					// for some reason, it doesn't update previous if updating prev session
					if (session != current && current != null)
					{
						current.Previous = session.Last;
					}
					// A settlement sets Last and flag 's' without touching Close1 or Close2.
					session.SetFlag(SessionFlags.Last, 's');
				}
				#endregion

				#region - High -
				else if ('5' == element)
				{
					session.Timestamp = adjusted;
					// A high with modifier '1' stores the value but leaves the High flag as it
					// was. The low branch below does the same for modifier '2'.
					session.High = message.FValue;

					if ('0' == modifier)
					{
						session.SetFlag(SessionFlags.High, ' ');
					}
					else if ('2' == modifier)
					{
						session.SetFlag(SessionFlags.High, 'b');
					}
				}
				#endregion

				#region - Low -
				else if ('6' == element)
				{
					session.Timestamp = adjusted;
					session.Low = message.FValue;

					if ('0' == modifier)
					{
						session.SetFlag(SessionFlags.Low, ' ');
					}
					else if ('1' == modifier)
					{
						session.SetFlag(SessionFlags.Low, 'a');
					}
				}
				#endregion
	
				#region - Volumes -
				else if ('7' == element && '1' == modifier)
				{
					// Like open interest, this previous-day volume is written only when the
					// message did not itself target the previous session.
					if (null != previous)
						previous.Volume = message.Value;
				}
				else if ('7' == element && '6' == modifier)
				{
					if (valid)
					{
						// A valid, strictly newer exchange time always wins, even with a lower
						// value. For example, 9000 stored at 10:00 and 8000 arriving at 10:05
						// gives 8000. An older or equal time, or a missing time, only raises the
						// volume.
						if (message.Timestamp > session.VolumeTimestamp)
						{
							session.Volume = message.Value;
							session.VolumeTimestamp = message.Timestamp;
							session.VolumeMessage = String.Format("{0} @ {1}", Encoding.ASCII.GetString(message.Stream.Buffer), message.Timestamp.ToString("HH:mm:ss.hhh"));
						}
						else if (message.Value > session.Volume)
						{
							session.Volume = message.Value;
							session.VolumeMessage = String.Format("{0} @ {1}", Encoding.ASCII.GetString(message.Stream.Buffer), message.Timestamp.ToString("HH:mm:ss.hhh"));
						}
					}
					else
					{
						if (message.Value > session.Volume)
						{
							session.Volume = message.Value;
							// Without an exchange time, the fallback time is used in the note and
							// VolumeTimestamp is left unchanged.
							session.VolumeMessage = String.Format("{0} @ {1}", Encoding.ASCII.GetString(message.Stream.Buffer), timestamp.ToString("HH:mm:ss"));
						}

					}

				}
				#endregion

				#region - Open -
				else if ('A' == element)
				{
					session.Timestamp = adjusted;
					// if wasn't send a 0
					if (session.Last == 0)  
					{
						// An open arriving before any trade also becomes the last price.
						session.Last = message.FValue;
						// for some reason, it doesn't update previous if updating prev session
						if (session != current && current != null)
						{
							current.Previous = session.Last;
						}

					}
					session.Open1 = message.FValue;
					if (session.High == 0)
					{
						// High and Low are seeded from the open only while they are still 0, so
						// values already set are kept.
						session.High = message.FValue;
					}
					if (session.Low == 0)
					{
						session.Low = message.FValue;
					}

					// Existing flags are cleared before the Open and Last flags are set from the
					// modifier.
					session.ClearFlags();
					if ('0' == modifier)
					{
						session.SetFlag(SessionFlags.Open, ' ');
						session.SetFlag(SessionFlags.Last, ' ');
					}
					else if ('1' == modifier)
					{
						session.SetFlag(SessionFlags.Open, 'a');
						session.SetFlag(SessionFlags.Last, 'a');
					}
					else if ('2' == modifier)
					{
						session.SetFlag(SessionFlags.Open, 'b');
						session.SetFlag(SessionFlags.Last, 'b');
					}
				}
				#endregion

				#region - Misc -
				else if ('E' == element)
				{
					// Element 'E' sets the previous session's last price and time, under the same
					// null rule as open interest.
					if (null != previous)
						previous.Last = message.FValue;
					if (null != previous)
						previous.Timestamp = adjusted;
				}
				#endregion
			}

			return rc;
		}

		/// <summary>
		/// Applies a multi-field snapshot. Each field is written only when its Delete flag is set
		/// or its value is nonzero, so a zero means "unchanged" unless deletion is asked for. For
		/// example, High 0 with DeleteHigh false keeps the old high, while DeleteHigh true writes
		/// 0.
		/// </summary>
		private bool ProcessMessage21(Quote quote, velroria.Parser.Message21 message)
		{
            // Skip futures roll-over settlments
            if ('R' == message.Session)
            {
                Symbol symbol = new Symbol(message.Symbol);
                if (Symbol.TypeConstants.Future == symbol.Type)
                {
                    // The early return happens before the header fields are written, so Record,
                    // Source and the rest keep the previous message's values. The caller still
                    // raises NewQuote because true is returned.
                    return true;
                }
            }

			bool rc = true;
			
			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			// Save other stuff
			quote.Element = '\0';
			quote.Modifier = '\0';
			quote.Exchange = message.Exchange;
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			// Setup some timestamp crap
			bool initialize = (('1' == message.Subrecord) || ('6' == message.Subrecord));
			DateTime ts = message.Timestamp;
			bool valid = (ts != DateTime.MinValue);
			DateTime timestamp = ((Connection.TimestampDelayEnabled || quote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			DateTime adjusted = this.AdjustTimestamp((valid ? message.Timestamp : timestamp), message.Symbol, valid);

			// Get the current and previous sessions
			Session			current		= quote.Sessions["combined"];
			Session			previous	= quote.Sessions["previous"];	
			Session			target		= null;

			// Is this message for the combined session?
			if (null != current 
				&& (0 == current.Day || SessionDayCompare(current.Day, message.Day) == 0))
			{
                quote.Timestamp = adjusted;
				target = current;

				// Ask and bid are taken only when the message matches the combined session, under
				// the same delete-or-nonzero rule.
				if (message.DeleteAsk || 0 != message.Ask)
					quote.Ask = message.Ask;
				if (message.DeleteBid || 0 != message.Bid)
					quote.Bid = message.Bid;
			}
				// Is this message for the previous session?
			else if (null != previous && (0 == previous.Day || SessionDayCompare(previous.Day, message.Day) == 0))
			{
				target = previous;
				// As in ProcessMessage20, previous is cleared so the previous-day fields at the
				// end are not written when the message targets previous itself.
				previous = null;
			}

			// Process the message if we have a target session
			if (null != target)
			{
				// Save the day in case it wasn't sent to us
				if (0 == target.Day)
					target.Day = message.Day;

                target.TradeSession = message.Session.ToString();

                if (initialize)
                {
                    target.Timestamp = adjusted;
                }

				if (message.DeleteOpen1 || 0 != message.Open1)
					target.Open1 = message.Open1;

				if (message.DeleteOpen2 || 0 != message.Open2)
					target.Open2 = message.Open2;

				if (message.DeleteHigh || 0 != message.High)
					target.High = message.High;

				if (message.DeleteLow || 0 != message.Low)
					target.Low = message.Low;

                // With a settle price, Last takes it and the flag becomes 's'. A delete clears the
                // flag to ' ' and keeps a sent last or uses 0. With neither, Last follows the last
                // price and the flag is not changed. For example, Settle 0, no delete and Last
                // 101.5 set Last to 101.5 only.
                char settlement = '\0';
                if (message.DeleteSettle || 0 != message.Settle)
                {
                    if (message.DeleteSettle)
                    {
                        settlement = ' ';
                        target.Last = (message.DeleteLast || 0 != message.Last) ? message.Last : 0;
                    }
                    else
                    {
                        settlement = 's';
                        target.Last = message.Settle;
                    }

                    if (target != current && null != current)
                    {
                        // A last price written to the previous session also becomes the combined
                        // session's Previous.
                        current.Previous = target.Last;
                    }

                    // Set last change flag
                    target.SetFlag(SessionFlags.Last, settlement);
                }
				else if (message.DeleteLast || 0 != message.Last)
				{
					target.Last = message.Last;
					
					if (target != current && null != current)
					{
						current.Previous = target.Last;
					}
				}

                if (message.DeleteClose1 || 0 != message.Close1)
                {
                    target.Close1 = message.Close1;
                }

                if (message.DeleteClose2 || 0 != message.Close2)
                {
                    target.Close2 = message.Close2;
                }

                // Volume only grows, with one exception for resets. With a valid exchange time,
                // Subrecord '1', a smaller value and a time later than the stored volume time, the
                // smaller value is taken. For example, 5000 stored at 15:00 and 1200 at 16:00 with
                // Subrecord '1' gives 1200.
                if (message.DeleteCurrentVolume || 0 != message.CurrentVolume)
				{
					// Update only if greater, or time from exchange is ahead
					if (message.CurrentVolume > target.Volume)
					{
						target.Volume = message.CurrentVolume;

						if (valid)
						{
							target.VolumeTimestamp = message.Timestamp;
						}
						
						target.VolumeMessage = valid ? String.Format("{0} @ {1}", Encoding.ASCII.GetString(message.Stream.Buffer), message.Timestamp.ToString("HH:mm:ss.hhh")) : 
													   String.Format("{0} @ {1}", Encoding.ASCII.GetString(message.Stream.Buffer), timestamp.ToString("HH:mm:ss"));
					}
					else if (valid &&
                          ('1' == message.Subrecord) && // IDX exg quotes are always 0          
							(message.CurrentVolume < target.Volume) &&  // only update time if less (cleared)
							(message.Timestamp > target.VolumeTimestamp))
					{
						target.Volume = message.CurrentVolume;
						target.VolumeTimestamp = message.Timestamp;
                        target.VolumeMessage = String.Format("{0} @ {1}", Encoding.ASCII.GetString(message.Stream.Buffer), message.Timestamp.ToString("HH:mm:ss.hhh"));
					}
				}

                // Day and TradeSession are overwritten here whenever they are sent, after the
                // earlier fill-only-when-empty step.
                if (message.Day != 0)
                    target.Day = message.Day;

                if (message.Session != 0)
                    target.TradeSession = message.Session.ToString();
            }

			// This block runs whenever previous was not the target: when the message went to
			// combined or matched no session at all.
			if (null != previous)
			{
				if (message.DeletePreviousVolume || 0 != message.PreviousVolume)
					previous.Volume = message.PreviousVolume;

				if (message.DeletePreviousOpenInterest || 0 != message.PreviousOpenInterest)
					previous.OpenInterest = message.PreviousOpenInterest;

                // Set on combined too, and prefer what gets set during combined update
                if (message.DeletePrevious || 0 != message.Previous)
                {
                    // The previous price is written both as the combined session's Previous and as
                    // the previous session's Last, so the two stay equal.
                    current.Previous = message.Previous;
					previous.Last = message.Previous;
                }
			}

			return rc;
		}
        
		/// <summary>
		/// Applies a single trade to the session matching the message day. It always returns true,
		/// so the caller updates the cumulative volume and raises NewQuote even when no session
		/// matched.
		/// </summary>
		private bool ProcessMessage27(Quote quote, velroria.Parser.Message27 message)
		{
			bool rc = true;
			
			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			// Save other stuff
			quote.Element = '\0';
			quote.Modifier = '\0';
			quote.Exchange = message.Exchange;
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			// Adjust the timestamp
			DateTime ts = message.Timestamp;
			bool valid = (ts != DateTime.MinValue);
			DateTime timestamp = ((Connection.TimestampDelayEnabled || quote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			DateTime adjusted = this.AdjustTimestamp((valid ? message.Timestamp : timestamp), message.Symbol, valid);

			// Get the sessions to be updated
			Session			current		= quote.Sessions["combined"];
			Session			previous	= quote.Sessions["previous"];	

			if (null != current 
				&& (0 == current.Day || SessionDayCompare(current.Day, message.Day) == 0))
			{
                if (0 == current.Day)
                    current.Day = message.Day;

                current.TradeSession = message.Session.ToString();

				quote.Timestamp = adjusted;
				current.Timestamp = adjusted;

                // Last price updates
                if ('T' == message.Session)
                {
                    current.Last = message.Trade;
                    current.LastSize = message.TradeSize;
                    // Volume accumulates trade sizes. For example, 1500 plus a trade size of 200
                    // gives 1700.
                    current.Volume += message.TradeSize;
                }
                else
                {
                    // Outside session 'T', an unset Close1 first takes the last price from before
                    // this trade. For example, Last 99.5 with Close1 0 and a trade at 100 leaves
                    // Close1 at 99.5 and Last at 100.
                    if (0.0f == current.Close1)
                        current.Close1 = current.Last;

                    current.Last = message.Trade;
                    current.LastSize = message.TradeSize;
                    current.Volume += message.TradeSize;
                }

                // Update volume timestamp
                if (valid)
                {
                    // VolumeTimestamp moves only with a real exchange time; fallback times never
                    // update it.
                    current.VolumeTimestamp = message.Timestamp;
                }
			}
			else if (null != previous 
					&& (0 == previous.Day || SessionDayCompare(previous.Day, message.Day) == 0))
			{
                if (0 == previous.Day)
                    previous.Day = message.Day;

                previous.TradeSession = message.Session.ToString();

				previous.Timestamp = adjusted;
				// A trade for the previous day updates that session and copies its price into the
				// combined session's Previous.
				previous.Last = message.Trade;
				if (null != current)
				{
					current.Previous = previous.Last;
				}

                previous.LastSize = message.TradeSize;
				previous.Volume += message.TradeSize;
			}

			return rc;
		}

		/// <summary>
		/// Updates the quote's bid and ask from the combined-day session only. A message for the
		/// previous day changes just the header fields.
		/// </summary>
		private bool ProcessMessage28(Quote quote, velroria.Parser.Message28 message)
		{
			bool rc = true;
			
			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			// Save other stuff
			quote.Element = '\0';
			quote.Modifier = '\0';
			quote.Exchange = message.Exchange;
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			// Adjust the timestamp
			DateTime ts = message.Timestamp;
			bool valid = (ts != DateTime.MinValue);
			DateTime timestamp = ((Connection.TimestampDelayEnabled || quote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			DateTime adjusted = this.AdjustTimestamp((valid ? message.Timestamp : timestamp), message.Symbol, valid);

			// Get the sessions to be updated
			Session			current		= quote.Sessions["combined"];
			Session			previous	= quote.Sessions["previous"];	

			if (null != current 
				&& (0 == current.Day || SessionDayCompare(current.Day, message.Day) == 0))
			{
                if (0 == current.Day)
                    current.Day = message.Day;

                current.TradeSession = message.Session.ToString();

				quote.Timestamp = adjusted;
				current.Timestamp = adjusted;

				// Only update bid/ask if populated
				if (0.0f != message.Ask  && !float.IsNaN(message.Ask) && message.Ask != float.MinValue || message.AskSize > 0)
				{
					// The test groups as (usable price) || (size > 0), because && binds tighter
					// than ||, so a size alone also writes. For example, Ask 0 with AskSize 300
					// sets Ask to 0 and AskSize to 300. NaN with size 0 changes nothing. The bid
					// test below works the same way.
					quote.Ask = message.Ask;
					quote.AskSize = message.AskSize;
				}

				if (0.0f != message.Bid && !float.IsNaN(message.Bid) && message.Bid != float.MinValue || message.BidSize > 0)
				{
					quote.Bid = message.Bid;
					quote.BidSize = message.BidSize;
				}
			}

			return rc;
		}

		/// <summary>
		/// Applies a combined quote and trade message. The bid, ask and trade fields are written as
		/// sent, without the delete-or-nonzero filtering of ProcessMessage21.
		/// </summary>
		private bool ProcessMessage2A(Quote quote, velroria.Parser.Message2A message)
		{
			bool rc = true;

			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			// Save other stuff
			quote.Element = '\0';
			quote.Modifier = '\0';
			quote.Exchange = message.Exchange;
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			// Adjust the timestamp
			DateTime ts = message.Timestamp;
			bool valid = (ts != DateTime.MinValue);
			DateTime timestamp = ((Connection.TimestampDelayEnabled || quote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			DateTime adjusted = this.AdjustTimestamp((valid ? message.Timestamp : timestamp), message.Symbol, valid);

			// Get the sessions to be updated
			Session			current		= quote.Sessions["combined"];
			Session			previous	= quote.Sessions["previous"];	

			if (null != current 
				&& (0 == current.Day || SessionDayCompare(current.Day, message.Day) == 0))
			{
                if (0 == current.Day)
                    current.Day = message.Day;

                current.TradeSession = message.Session.ToString();

				quote.Timestamp = adjusted;
				quote.Ask = message.Ask;
				quote.AskSize = message.AskSize;
				quote.Bid = message.Bid;
				quote.BidSize = message.BidSize;

				current.Timestamp = adjusted;
				current.Last = message.Trade;
				current.LastSize = message.TradeSize;
				// Volume is assigned here, not added as in ProcessMessage27, so the message
				// carries the running total.
				current.Volume = message.Volume;
			}
			else if (null != previous 
					&& (0 == previous.Day || SessionDayCompare(previous.Day, message.Day) == 0))
			{
                if (0 == previous.Day)
                    previous.Day = message.Day;

                previous.TradeSession = message.Session.ToString();

				previous.Timestamp = adjusted;
				previous.Last = message.Trade;
				if (null != current)
				{
					current.Previous = previous.Last;
				}

                previous.LastSize = message.TradeSize;
                // A previous-day message also replaces that session's volume. The quote's bid and
                // ask are left alone.
                previous.Volume = message.Volume;
			}

			return rc;
		}
		
		/// <summary>
		/// Replaces the cached book with the message levels. An empty level in the new data keeps
		/// the old price and size when the old price was nonzero. It returns true once done.
		/// </summary>
		private bool ProcessMessage3B(BookQuote bookQuote, velroria.Parser.Message3B message)
		{
			bool rc = false;

			// Save the symbol
			if (0 == bookQuote.Unitcode)
				bookQuote.Unitcode = message.Basecode;

			// Adjust the timestamp
			DateTime ts = message.Timestamp;
			bool valid = (ts != DateTime.MinValue);
			DateTime timestamp = ((Connection.TimestampDelayEnabled || bookQuote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			DateTime adjusted = this.AdjustTimestamp((valid ? message.Timestamp : timestamp), message.Symbol, valid);

			// The book time follows the same exchange-or-fallback rule as the quote handlers.
			bookQuote.Timestamp = adjusted;
			bookQuote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

            // Ask side
            float[] askPrices = bookQuote.AskPrices;
            uint[] askSizes   = bookQuote.AskSizes;
            // The old arrays are kept before being replaced with copies of the message arrays.
            // Cloning means the restore step below edits only the cache, not the message.
            bookQuote.AskPrices = (null != message.AskPrices) ? (float[]) message.AskPrices.Clone() : null;
            bookQuote.AskSizes = (null != message.AskSizes) ? (uint[]) message.AskSizes.Clone() : null;

            // Check cached ask (L2) and update (L1) if needed
            if (null != bookQuote.AskPrices && null != bookQuote.AskSizes &&
                null != askPrices && null != askSizes)
            {
                for (ushort s = 0; s < bookQuote.AskSizes.Length && s < message.AskSizes.Length; ++s)
                {
                    // For example, old level 0 at price 100.25 size 7, and a new level 0 at price
                    // 100.5 size 0, leave level 0 at 100.25 and 7. A new level with a nonzero size
                    // always replaces the old one.
                    if (0 == bookQuote.AskSizes[s] && 0.0f != askPrices[s])
                    {
                        bookQuote.AskSizes[s] = askSizes[s];
                        bookQuote.AskPrices[s] = askPrices[s];
                    }
                }
            }

            // Bid side
            float[] bidPrices = bookQuote.BidPrices;
            uint[] bidSizes   = bookQuote.BidSizes;
            bookQuote.BidPrices = (null != message.BidPrices) ? (float[]) message.BidPrices.Clone() : null;
            bookQuote.BidSizes = (null != message.BidSizes) ? (uint[]) message.BidSizes.Clone() : null;

            // Check cached bid (L2) and update (L1) if needed
            if (null != bookQuote.BidPrices && null != bookQuote.BidSizes &&
                null != bidPrices && null != bidSizes)
            {
                for (ushort s = 0; s < bookQuote.BidSizes.Length && s < message.BidSizes.Length; ++s)
                {
                    // The bid side mirrors the ask side: zero-size levels fall back to the
                    // previous cached values.
                    if (0 == bookQuote.BidSizes[s] && 0.0f != bidPrices[s])
                    {
                        bookQuote.BidSizes[s] = bidSizes[s];
                        bookQuote.BidPrices[s] = bidPrices[s];
                    }
                }
            }

			rc = true;

			return rc;
		}

		/// <summary>
		/// Replaces all four book arrays with copies of the message arrays. Nothing is kept from
		/// the previous state.
		/// </summary>
		private bool ProcessMessageBook(BookQuote bookQuote, velroria.Parser.MessageBook message)
		{
			bool rc = true;

			// Save the symbol
			if (0 == bookQuote.Unitcode)
				bookQuote.Unitcode = message.Basecode;

			// Adjust the timestamp
			DateTime timestamp = ((Connection.TimestampDelayEnabled || bookQuote.IsDelayed) && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)message.Delay) : _timestamp;
			// The book time ignores any time in the message. It comes from the stored feed time,
			// shifted back by the delay when it applies, and then through the non-exchange rules
			// of AdjustTimestamp.
			bookQuote.Timestamp = this.AdjustTimestamp(timestamp, message.Symbol, false);
			bookQuote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;
			bookQuote.AskPrices = (float[]) message.AskPrices.Clone();
			bookQuote.AskSizes = (uint[]) message.AskSizes.Clone();
			bookQuote.BidPrices = (float[]) message.BidPrices.Clone();
			bookQuote.BidSizes = (uint[]) message.BidSizes.Clone();

			return rc;
		}

        private bool ProcessMessageVolume(CumulativeVolume volume, velroria.Parser.MessageVolume message)
		{
			bool rc = true;

			// Save the symbol
			if (0 == volume.Unitcode)
				volume.Unitcode = message.Basecode;

			// The raw buffer is cloned without a null check on Stream, unlike the quote handlers.
			volume.Source = (byte[]) message.Stream.Buffer.Clone();
			volume.Last = message.Last;
			volume.LastSize = message.LastSize;
			volume.LastVolume = message.LastVolume;
			volume.Increment = message.Increment;
			volume.Date = message.Date;

            // Set volume values only if there were values in the message
            if (message.Count > 0 )
            {
                // A message with no price levels keeps the previously stored prices and volumes;
                // only the scalar fields above change.
                volume.SetValues(message.Prices, message.Volumes);
            }

			return rc;
		}

		/// <summary>
		/// Applies a full refresh and sets the quote's permission from the subrecord. Both sessions
		/// are overwritten, not merged.
		/// </summary>
		private bool ProcessMessageRefresh(Quote quote, velroria.Parser.MessageRefresh message)
		{
			bool rc = true;
			
			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			quote.Element = '\0';
			quote.Modifier = '\0';
			quote.Exchange = message.Exchange;
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			Session		current		= quote.Sessions["combined"];
			Session		previous	= quote.Sessions["previous"];

			// 'R', 'S' and 'I' map to RealTime, RealTimeSnapshot and Delayed; any other subrecord
			// gives Unknown.
			switch (message.Subrecord)
			{
			case 'R':
				quote.Permission = Permission.RealTime;
				break;
			case 'S':
				quote.Permission = Permission.RealTimeSnapshot;
				break;
			case 'I':
				quote.Permission = Permission.Delayed;
				break;
			default:
				quote.Permission = Permission.Unknown;
				break;
			}

			quote.Ask = message.Ask;
			quote.AskSize = message.AskSize;
			quote.Bid = message.Bid;
			quote.BidSize = message.BidSize;
			// Refresh times are treated as non-exchange times, so an equity gains an hour when
			// timestamp correction is enabled.
			quote.Timestamp = this.AdjustTimestamp(message.Timestamp, message.Symbol, false);

			if (null != current)
			{
				current.Timestamp = this.AdjustTimestamp(message.Timestamp, message.Symbol, false);
				current.Open1 = message.Open;
                if (0.0 != current.Open1)
                {
                    // A nonzero open blanks the Session flag. That flag is 'p' on a newly created
                    // or rolled combined session.
                    current.SetFlag(SessionFlags.Session, ' ');
                }
				current.High = message.High;
				current.Low = message.Low;
				current.Volume = message.Volume;
				// When Last_t is sent, it becomes the last price and the message Last is kept as
				// Close1 with flag 'c'. For example, Last_t 50.25 and Last 50.0 give Last 50.25
				// and Close1 50.0. Otherwise Last is used directly.
				if (0.0 != message.Last_t)
				{
					current.Last = message.Last_t;
					current.Close1 = message.Last;
					current.SetFlag(SessionFlags.Last, 'c');
				}
				else
				{
					current.Last = message.Last;
				}
				current.Previous = message.Previous;
			}

			if (null != previous)
			{
				previous.Timestamp = this.AdjustTimestamp(message.Timestamp, message.Symbol, false);
				previous.OpenInterest = message.OpenInterest;
				// YVolume is stored as the previous session's volume, and Previous as its last
				// price.
				previous.Volume = message.YVolume;
				previous.Last = message.Previous;
			}

			return rc;
		}

		/// <summary>
		/// Like ProcessMessageRefresh, but the session fields come from per-session blocks in the
		/// message. A block that is missing or null leaves that cached session unchanged.
		/// </summary>
		private bool ProcessMessageRefresh2(Quote quote, velroria.Parser.MessageRefresh2 message)
		{
			bool rc = true;
			
			// Set the record and subrecord
			quote.Record = message.Record;
			quote.Subrecord = message.Subrecord;
			if (0 == quote.Unitcode)
				quote.Unitcode = message.Basecode;

			quote.Element = '\0';
			quote.Modifier = '\0';
			quote.Exchange = message.Exchange;
			quote.Source = (null != message.Stream) ? (byte[]) message.Stream.Buffer.Clone() : null;

			Session		current		= quote.Sessions["combined"];
			Session		previous	= quote.Sessions["previous"];

			switch (message.Subrecord)
			{
			case 'R':
				quote.Permission = Permission.RealTime;
				break;
			case 'S':
				quote.Permission = Permission.RealTimeSnapshot;
				break;
			case 'I':
				quote.Permission = Permission.Delayed;
				break;
			default:
				quote.Permission = Permission.Unknown;
				break;
			}

			quote.Ask = message.Ask;
			quote.AskSize = message.AskSize;
			quote.Bid = message.Bid;
			quote.BidSize = message.BidSize;
			// Refresh2 times go through DeadjustTimestamp. An equity time loses an hour when
			// correction is disabled, whereas ProcessMessageRefresh adds an hour when it is
			// enabled.
			quote.Timestamp = this.DeadjustTimestamp(message.Timestamp, message.Symbol);

			if (null != current && message.Sessions.ContainsKey("combined"))
			{
				velroria.Parser.MessageSession combined = message.Sessions["combined"];
				if (null != combined)
				{
					// Day and TradeSession are overwritten unconditionally, unlike the incremental
					// handlers, which fill Day only when it is 0.
					current.Day = combined.Day;
					current.TradeSession = combined.Session.ToString();
					current.Timestamp = this.DeadjustTimestamp(combined.Timestamp, message.Symbol);
					current.Open1 = combined.Open;
					if (0.0 != current.Open1)
					{
						current.SetFlag(SessionFlags.Session, ' ');
					}

					current.Open2 = combined.Open2;
					current.High = combined.High;
					current.Low = combined.Low;
					current.Last = combined.Last;
					current.LastSize = combined.TradeSize;
					current.Volume = combined.Volume;
					current.Close1 = combined.Close;
					current.Close2 = combined.Close2;
					current.Previous = combined.Previous;

					// A nonzero Last_t overrides the session block's Last.
					if (0.0 != message.Last_t)
					{
						current.Last = message.Last_t;
					}
					// The numeric Flags value is cast to a char and becomes the Last flag.
					current.SetFlag(SessionFlags.Last, (char) message.Flags);
				}
			}

			if (null != previous && message.Sessions.ContainsKey("previous"))
			{
				velroria.Parser.MessageSession prev = message.Sessions["previous"];
				if (null != prev)
				{
					previous.Day = prev.Day;
					previous.TradeSession = prev.Session.ToString();
					previous.Timestamp = this.DeadjustTimestamp(prev.Timestamp, message.Symbol);
					previous.OpenInterest = prev.OpenInterest;
					previous.Volume = prev.Volume;
					previous.Last = prev.Last;
					previous.Previous = prev.Previous;
					previous.LastSize = prev.TradeSize;

					previous.Open1 = prev.Open;
					previous.Open2 = prev.Open2;
					previous.High = prev.High;
					previous.Low = prev.Low;
					previous.Close1 = prev.Close;
					previous.Close2 = prev.Close2;
				}
			}

			return rc;
		}

		// 1.0.4.0 - Helpers
        private short SessionDayCompare(ushort currentDay, ushort newDay)
        {
            // Classifies the move from the stored day to the message day as 0 for the same day, 1
            // for forward and -1 for backward. Callers pass the stored session day first.
            short result = 0;

            // Same day
            if (currentDay == newDay)
            {
                result = 0;
            }
            // Rolling over, or skipped weekend/holiday
            else if ((newDay > currentDay && newDay - currentDay <= 8) ||
                     (newDay < currentDay && currentDay - newDay > 20))
            {
                // Forward means up to 8 ahead, such as 14 to 15 or 12 to 20, or more than 20
                // behind, such as 30 to 2 (difference 28). The latter is taken as the day number
                // wrapping.
                result = 1;
            }
            // Going backwards
            // Shouldn't happen but just in case it does!
            else
            {
                // Anything else is backward. For example, 15 to 14 gives -1, and so does 5 to 20,
                // which is 15 ahead and over the limit of 8.
                result = -1;
            }

            return result;
        }

        // De-adjust a timestamp value returned from a Market Data Snapshot request
        private DateTime DeadjustTimestamp(DateTime timestamp, string symbol)
        {
            // Only equity times are moved, and only when correction is disabled and the time is
            // set. For example, 10:30 becomes 09:30. Other inputs are returned unchanged.
            DateTime adjusted = timestamp;

            // If timestamps aren't being corrected
            if (!Connection.TimestampCorrectionEnabled && timestamp != DateTime.MinValue)
            {
                Symbol sym = new Symbol(symbol);

                // It was corrected on the exchange's feed, so we must undo it
                if (sym.IsEquity)
                {
                    adjusted = timestamp.AddHours(-1);
                }
            }

            return adjusted;
        }

        /// <summary>
        /// For non-exchange times, an equity gains an hour when correction is enabled, so 10:30
        /// becomes 11:30. For exchange times, an equity loses an hour when correction is disabled
        /// and the time is set, so 10:30 becomes 09:30. Non-equity symbols and every other
        /// combination pass through unchanged.
        /// </summary>
        private DateTime AdjustTimestamp(DateTime timestamp, string symbol, bool fromExchange)
        {
            // Feed has no corrections
            DateTime adjusted = timestamp;

			if (!fromExchange)
			{
				// If client or feed expect corrections
				if (Connection.TimestampCorrectionEnabled)
				{
					// The symbol string is parsed on every call to decide whether it is an equity.
					Symbol sym = new Symbol(symbol);

					// It was corrected on the exchange's feed, so we must undo it
					if (sym.IsEquity)
					{
						adjusted = timestamp.AddHours(1);
					}
				}
			}
			else if (!Connection.TimestampCorrectionEnabled && timestamp != DateTime.MinValue)
			{
				Symbol sym = new Symbol(symbol);

				// It was corrected on the exchange's feed, so we don't need to undo it
				if (sym.IsEquity)
				{
					adjusted = timestamp.AddHours(-1);
				}
			}

			return adjusted;
		}

        /// <summary>
        /// Builds a quote with new combined and previous sessions that share the same starting time
        /// and stores it, replacing any entry for the symbol. On any exception it returns null, so
        /// the caller drops the message.
        /// </summary>
        private Quote CreateNewQuote(string symbol, char delay)
        {
            Quote quote = null;

            try
            {
                // Create a new quote
                quote = new Quote();
 
                // Adjust the timestamp, us only if a time was provided
                DateTime timestamp = ((Connection.TimestampDelayEnabled && (_timestamp != DateTime.MinValue)) ? _timestamp.AddMinutes(-(byte)delay) : _timestamp);
                // Unlike the handlers, the delay shift here depends only on TimestampDelayEnabled;
                // the quote's IsDelayed is not consulted.
                DateTime adjusted = this.AdjustTimestamp(timestamp, symbol, false);

                // Setup the initial values
                quote.Symbol = symbol;
                quote.Timestamp = adjusted;
                Session combined = new Session();
                // The 'p' Session flag marks the new combined session until a refresh with a
                // nonzero open, or a settlement roll, blanks it.
                combined.SetFlag(SessionFlags.Session, 'p'); // set on recovery and refresh
                combined.Timestamp = adjusted;
                Session	previous = new Session();
                previous.Timestamp = adjusted;
                // Both sessions exist from creation, so handlers normally find them. Their Day
                // stays 0 until the first matching message fills it.
                quote.AddSession("combined", combined);
                quote.AddSession("previous", previous);

                // Store it into the quote collection
                if (_quotes.ContainsKey(quote.Symbol))
                {
                    _quotes[quote.Symbol] = quote;
                }				
                else
                {
                    _quotes.Add(quote.Symbol, quote);
                }
            }		    
            catch(Exception e)
            {
                // A failure, such as a null symbol that the dictionary rejects with
                // ArgumentNullException, yields null and is traced only when error tracing is on.
                quote = null;
                if (Connection.TraceErrors)
                {
                    Trace.TraceError("Error creating new quote object for symbol '{0}': {1}", symbol, e.Message);
                }
            }

            // Return it
            return quote;
        }

        /// <summary>
        /// Only the symbol is set here. The caller sets Delay, and the first book message fills the
        /// rest.
        /// </summary>
        private BookQuote CreateNewBookQuote(string symbol)
        {
            BookQuote bookQuote = null;

            try
            {
                // Create a new quote
                bookQuote = new BookQuote();

                // Setup the symbol, which is the key
                bookQuote.Symbol = symbol;

                // Store it into the quote collection
                if (_bookQuotes.ContainsKey(bookQuote.Symbol))
                {
                    _bookQuotes[bookQuote.Symbol] = bookQuote;
                }				
                else
                {
                    _bookQuotes.Add(bookQuote.Symbol, bookQuote);
                }
            }		    
            catch(Exception e)
            {
                bookQuote = null;
                if (Connection.TraceErrors)
                {
                    Trace.TraceError("Error creating new book quote object for symbol '{0}': {1}", symbol, e.Message);
                }
            }

            // Return it
            return bookQuote;
        }

        /// <summary>
        /// Creates an empty cumulative volume entry keyed by symbol. The volume message that
        /// triggered it fills the values right after.
        /// </summary>
        private CumulativeVolume CreateNewCumulativeVolume(string symbol)
        {
            CumulativeVolume volume = null;

            try
            {
                // Create a new volume
                volume = new CumulativeVolume();

                // Setup the symbol, which is the key
                volume.Symbol = symbol;

                // Store it into the quote collection
                if (_cumulativeVolumes.ContainsKey(volume.Symbol))
                {
                    _cumulativeVolumes[volume.Symbol] = volume;
                }				
                else
                {
                    _cumulativeVolumes.Add(volume.Symbol, volume);
                }
            }		    
            catch(Exception e)
            {
                volume = null;
                if (Connection.TraceErrors)
                {
                    Trace.TraceError("Error creating new cumulative volume object for symbol '{0}': {1}", symbol, e.Message);
                }
            }

            // Return it
            return volume;
        }

        /// <summary>
        /// ContainsKey followed by the indexer returns null for a missing symbol without throwing.
        /// The catch covers lookup exceptions such as a null symbol, which Dictionary rejects with
        /// ArgumentNullException.
        /// </summary>
        private Quote FindQuote(string symbol)
        {
            Quote quote = null;

            try
            {				
                quote = _quotes.ContainsKey(symbol) ? _quotes[symbol] : null;
            }		    
            catch
            {
                quote = null;
                // Hide level to info because found quotes that have been purged from the server's cache
                if (Connection.TraceInfo)
                {
                    // Lookup failures are logged at information level, not as errors.
                    Trace.TraceInformation("Quote for symbol '{0}' not found.", symbol);
                }
            }

            // Return it
            return quote;
        }

        /// <summary>
        /// Same lookup pattern as FindQuote, against the book cache.
        /// </summary>
        private BookQuote FindBookQuote(string symbol)
        {
            BookQuote bookQuote = null;

            try
            {				
                bookQuote = _bookQuotes.ContainsKey(symbol) ? _bookQuotes[symbol] : null;
            }		    
            catch
            {
                bookQuote = null;
                // Hide level to info because found quotes that have been purged from the server's cache
                if (Connection.TraceInfo)
                {
                    Trace.TraceInformation("Book quote for symbol '{0}' not found.", symbol);
                }
            }

            // Return it
            return bookQuote;
        }

        /// <summary>
        /// Same lookup pattern as FindQuote, against the cumulative volume cache. The quote path
        /// calls it to decide whether a trade can update a volume entry.
        /// </summary>
        private CumulativeVolume FindCumulativeVolume(string symbol)
        {
            CumulativeVolume volume = null;

            try
            {				
                volume = _cumulativeVolumes.ContainsKey(symbol) ? _cumulativeVolumes[symbol] : null;
            }		    
            catch
            {
                volume = null;
                // Hide level to info because found quotes that have been purged from the server's cache
                if (Connection.TraceInfo)
                {
                    Trace.TraceInformation("Cumulative volume for symbol '{0}' not found.", symbol);
                }
            }

            // Return it
            return volume;
        }
	}
}
