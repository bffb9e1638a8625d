using System;

namespace velroria
{
	/// <summary>How the connection reaches the feed; Default connects as a TCP client.</summary>
	public enum ConnectionMode
	{
		Default = 0,
		TCPClient,
		TCPListener,
		UDPClient,
		UDPListener,
		HTTPRefresh,
		HTTPStream
	}

	/// <summary>
	/// What a client receives: Raw the feed's messages, Unfiltered every quote, Referential the quotes of
	/// its own symbols; FILTERED takes it off the connection.
	/// </summary>
	public enum Filter
	{
		FILTERED = 0,
		Raw,
		Unfiltered,
		Referential
	}

	/// <summary>Errors a client's Error event reports.</summary>
	public enum Error
	{
		Unknown = 0
	}

	/// <summary>FormatValue's formats: a plain value or a price in the unit code's decimals.</summary>
	public enum NumericFormat
	{
		Value = 0,
		Price
	}

	/// <summary>The quote's entitlement, from the refresh message's subrecord.</summary>
	public enum Permission
	{
		Unknown = 0,
		RealTime,
		RealTimeSnapshot,
		Delayed
	}

	/// <summary>The flags a session keeps beside its values.</summary>
	public enum SessionFlags
	{
		Session = 0,
		Open,
		High,
		Low,
		Last
	}

	public class InvalidConnectionParametersException : Exception
	{
		public InvalidConnectionParametersException(string message) : base(message) { }
	}

	/// <summary>A reader of the feed that the connection registers and hands its events to.</summary>
	internal interface IFeedClient
	{
		Filter Filter { get; }
		bool Registered { get; set; }
		ISymbolList SymbolList { get; }
		event EventHandler SymbolsChanged;
		bool ContainsSymbol(string symbol);
		void EventNewTimestamp(DateTime timestamp);
		void EventNewQuote(Quote quote);
		void EventNewBookQuote(BookQuote bookQuote);
		void EventNewOHLCQuote(OHLCQuote ohlcQuote);
		void EventNewMessage(Parser.Stream message);
		void EventNewEODMessage(Parser.Stream message);
		void EventError(Error error, string description);
	}

	/// <summary>A client of a connection extension, which it names by id.</summary>
	internal interface IFeedClientEx : IFeedClient
	{
		string ConnectionId { get; }
	}

	/// <summary>A list of symbols with their subscription options, kept as the string the server is sent.</summary>
	internal interface ISymbolList
	{
		string Symbols { get; set; }
		bool IsEmpty { get; }
		bool HasChanged { get; set; }
		bool ContainsSymbol(string symbol);
		string ApplyNewList(ISymbolList newList, bool discardChanges);
	}
}
