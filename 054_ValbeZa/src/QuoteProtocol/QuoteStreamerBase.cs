using System;
using System.Collections.Generic;
using DatafeedEvents;
using DukascopyFeed;
using ValbeZa.Dukascopy;
using ValbeZa.Plugins;

namespace QuoteProtocol
{
	/// <summary>
	/// The base of the quote protocol handler: the datafeed it serves, the server connection, the aggregator of
	/// the messages it doesn't handle itself and the feeder that turns ticks into the datafeed's quotes.
	/// </summary>
	internal abstract class QuoteStreamerBase
	{
		protected readonly DukascopyDatafeed _datafeed;
		protected TcpMessageClient _webSocketService;
		protected readonly MessageAggregator _aggregator;
		protected readonly TickFeeder _feeder;

		protected QuoteStreamerBase(DukascopyDatafeed datafeed)
		{
			_datafeed = datafeed;
			_aggregator = new MessageAggregator(this);
			_feeder = new TickFeeder(datafeed);
		}

		internal void Log(string message, eLoggingLevel level)
		{
			_datafeed.Log(message, level);
		}
	}

	/// <summary>
	/// Keeps the last message of each code the handler passes on (heartbeats, account and order messages; the first
	/// of each code goes to the trace) and the buying and selling limits of each instrument.
	/// </summary>
	internal sealed class MessageAggregator
	{
		private readonly QuoteStreamerBase _owner;
		private readonly Dictionary<string, string> _lastByCode = new Dictionary<string, string>();
		private readonly Dictionary<string, LimitConditions> _limits = new Dictionary<string, LimitConditions>();

		public MessageAggregator(QuoteStreamerBase owner)
		{
			_owner = owner;
		}

		public void ProcessMessage(string message)
		{
			int space = message.IndexOf(' ');
			string code = space > 0 ? message.Substring(0, space) : message;
			bool first;
			lock (_lastByCode)
			{
				first = !_lastByCode.ContainsKey(code);
				_lastByCode[code] = message;
			}
			if (first)
				_owner.Log("Dukascopy message " + message, eLoggingLevel.Debug);
		}

		public string LastMessage(string code)
		{
			lock (_lastByCode)
				return _lastByCode.TryGetValue(code, out var message) ? message : null;
		}

		public void SetLimitConditions(LimitConditions conditions)
		{
			lock (_limits)
				_limits[conditions.InstrumentName] = conditions;
		}
	}

	/// <summary>Turns the server's ticks and heartbeats into the datafeed's Level 1 quotes.</summary>
	internal sealed class TickFeeder
	{
		private readonly DukascopyDatafeed _datafeed;

		public TickFeeder(DukascopyDatafeed datafeed)
		{
			_datafeed = datafeed;
		}

		public DateTime LastHeartbeat { get; private set; }

		public void ProcessHeartbeat(string message)
		{
			LastHeartbeat = DateTime.UtcNow;
		}

		/// <summary>The tick's time is in milliseconds since 1970 (UTC).</summary>
		public void ProcessTick(string instrumentName, long time, bool isAskFresh, double ask, double bid, double bidVolume, double askVolume)
		{
			var instrument = _datafeed.FindSubscribed(instrumentName);
			if (instrument == null)
				return;
			var timestamp = DataHelper.Epoch.AddMilliseconds(time).ToLocalTime();
			var last = isAskFresh ? ask : bid;
			var quote = new PersistentLevel1Quote(instrument, ask, bid, last, (int)askVolume, (int)bidVolume, (long)(isAskFresh ? askVolume : bidVolume), timestamp);
			_datafeed.RaiseQuote(quote);
		}
	}
}

namespace ValbeZa.Dukascopy
{
	internal enum eLoggingLevel
	{
		Debug,
		Info,
		Warning,
		Error
	}

	/// <summary>An instrument's buying and selling limits as the server gives them.</summary>
	internal sealed class LimitConditions
	{
		public LimitConditions(string priceFeedName, string instrumentName, long limitBuying, long limitSelling)
		{
			PriceFeedName = priceFeedName;
			InstrumentName = instrumentName;
			LimitBuying = limitBuying;
			LimitSelling = limitSelling;
		}

		public string PriceFeedName { get; }
		public string InstrumentName { get; }
		public long LimitBuying { get; }
		public long LimitSelling { get; }
	}

	internal static class DataHelper
	{
		public static readonly char[] Space = { ' ' };
		public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	}

	/// <summary>The server's instrument codes and numbers.</summary>
	internal static class InstrumentParser
	{
		/// <summary>"EURUSD" is the instrument EUR/USD; other codes name the instrument as they are.</summary>
		public static string GetInstrumentName(string code)
		{
			if (code.Length == 6 && !code.Contains("/"))
			{
				foreach (var c in code)
					if (!char.IsLetter(c))
						return code;
				return code.Substring(0, 3) + "/" + code.Substring(3);
			}
			return code;
		}

		/// <summary>The server's code of an instrument: its symbol without the "/".</summary>
		public static string GetInstrumentCode(string symbol)
		{
			return symbol.Replace("/", string.Empty).ToUpperInvariant();
		}

		/// <summary>A number of the server's; a field that starts with a letter carries none and is 0.</summary>
		public static double ParseDouble(string text)
		{
			if (string.IsNullOrEmpty(text) || char.IsLetter(text[0]))
				return 0;
			return double.Parse(text, System.Globalization.NumberFormatInfo.InvariantInfo);
		}
	}

	/// <summary>The offset between the quote server's clock and this machine's.</summary>
	internal sealed class MarketTimingProvider
	{
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ICore, MarketTimingProvider> Providers =
			new System.Runtime.CompilerServices.ConditionalWeakTable<ICore, MarketTimingProvider>();

		public long MarketTimeOffsetTicks { get; private set; }

		public DateTime MarketTimeUtc => DateTime.UtcNow.AddTicks(-MarketTimeOffsetTicks);

		public void SetMarketTimeOffset(long ticks)
		{
			MarketTimeOffsetTicks = ticks;
		}

		public static MarketTimingProvider Of(ICore core) => Providers.GetValue(core, c => new MarketTimingProvider());
	}

	internal static class CoreTiming
	{
		extension(ICore core)
		{
			/// <summary>The core's market timing, kept per core.</summary>
			public MarketTimingProvider TimingProvider => MarketTimingProvider.Of(core);
		}
	}
}
