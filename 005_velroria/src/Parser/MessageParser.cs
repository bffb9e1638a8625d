using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace velroria.Parser
{
	/// <summary>
	/// Turns one framed feed message into its Message class, by its record and subrecord bytes:
	/// SOH record symbol ',' subrecord STX basecode exchange delay(2) fields… day session ETX, each field ending
	/// in ','. "%&lt;" opens an XML message (ohlc, QUOTE refresh with sessions, REFRESH flat refresh);
	/// SOH '#' yyyyMMddHHmmss ETX is the feed's clock.
	/// </summary>
	public static class MessageParser
	{
		public static Message ParseMessage(Stream stream)
		{
			if (stream == null || stream.Size < 2)
				return null;
			Message message = Create(stream);
			if (message == null)
				return null;
			message.Timestamp = stream.Timestamp;
			return message.Deserialize(stream) ? message : null;
		}

		private static Message Create(Stream stream)
		{
			byte[] b = stream.Buffer;
			if (b[0] == '%' && b[1] == '<')
			{
				string head = Encoding.ASCII.GetString(b, 2, Math.Min(b.Length - 2, 7)).ToUpperInvariant();
				if (head.StartsWith("OHLC")) return new MessageOHLC();
				if (head.StartsWith("QUOTE")) return new MessageRefresh2();
				if (head.StartsWith("REFRESH")) return new MessageRefresh();
				return null;
			}
			if (b[0] != (byte)Message.Delimiters.Start)
				return null;
			if (b[1] == '#')
				return new MessageTimestamp();
			int comma = Array.IndexOf(b, (byte)',');
			if (comma < 0 || comma + 1 >= b.Length)
				return null;
			char record = (char)b[1];
			char subrecord = (char)b[comma + 1];
			switch (record)
			{
				case '2':
					switch (subrecord)
					{
						case '0': return new Message20();
						case '1': case '6': case '4': return new Message21();
						case '5': return new Message25();
						case '7': return new Message27();
						case '8': return new Message28();
						case '9': return new Message29();
						case 'A': return new Message2A();
						case 'E': return new Message2E();
						case 'F': return new Message2F();
						case 'Z': return new Message2Z();
					}
					break;
				case '3':
					if (subrecord == 'B') return new Message3B();
					if (subrecord == 'C') return new MessageVolume();
					break;
				case '4':
					return new MessageBook();
				case '6':
					return new MessageEODOHLCV();
			}
			return null;
		}
	}

	/// <summary>An element/modifier update of one value (record 2, subrecord 0).</summary>
	public class Message20 : Message25
	{
	}

	/// <summary>
	/// A session update (record 2, subrecords 1, 4, 6): delay, then open, high, low, last, bid, ask, settle,
	/// previous, close, close 2, open 2, volume, previous volume, previous open interest; an empty field
	/// keeps the value, "-" deletes it.
	/// </summary>
	public class Message21 : Message
	{
		private static readonly string[] Names = { "Open1", "High", "Low", "Last", "Bid", "Ask", "Settle", "Previous", "Close1", "Close2", "Open2", "CurrentVolume", "PreviousVolume", "PreviousOpenInterest" };
		protected Dictionary<string, float> _values = new Dictionary<string, float>();
		protected HashSet<string> _deleted = new HashSet<string>();

		private float Get(string name) { float v; return _values.TryGetValue(name, out v) ? v : 0; }

		public float Open1 { get { return Get("Open1"); } }
		public float Open2 { get { return Get("Open2"); } }
		public float High { get { return Get("High"); } }
		public float Low { get { return Get("Low"); } }
		public float Last { get { return Get("Last"); } }
		public float Bid { get { return Get("Bid"); } }
		public float Ask { get { return Get("Ask"); } }
		public float Settle { get { return Get("Settle"); } }
		public float Previous { get { return Get("Previous"); } }
		public float Close1 { get { return Get("Close1"); } }
		public float Close2 { get { return Get("Close2"); } }
		public uint CurrentVolume { get { return (uint)Get("CurrentVolume"); } }
		public uint PreviousVolume { get { return (uint)Get("PreviousVolume"); } }
		public uint PreviousOpenInterest { get { return (uint)Get("PreviousOpenInterest"); } }

		public bool DeleteOpen1 { get { return _deleted.Contains("Open1"); } }
		public bool DeleteOpen2 { get { return _deleted.Contains("Open2"); } }
		public bool DeleteHigh { get { return _deleted.Contains("High"); } }
		public bool DeleteLow { get { return _deleted.Contains("Low"); } }
		public bool DeleteLast { get { return _deleted.Contains("Last"); } }
		public bool DeleteBid { get { return _deleted.Contains("Bid"); } }
		public bool DeleteAsk { get { return _deleted.Contains("Ask"); } }
		public bool DeleteSettle { get { return _deleted.Contains("Settle"); } }
		public bool DeletePrevious { get { return _deleted.Contains("Previous"); } }
		public bool DeleteClose1 { get { return _deleted.Contains("Close1"); } }
		public bool DeleteClose2 { get { return _deleted.Contains("Close2"); } }
		public bool DeleteCurrentVolume { get { return _deleted.Contains("CurrentVolume"); } }
		public bool DeletePreviousVolume { get { return _deleted.Contains("PreviousVolume"); } }
		public bool DeletePreviousOpenInterest { get { return _deleted.Contains("PreviousOpenInterest"); } }

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			if (!(base.Deserialize(stream) && stream.ExtractFromString(out delay, 2)))
				return false;
			_delay = (char)delay;
			foreach (string name in Names)
			{
				string field;
				if (stream.RemSize <= 3 || !stream.ExtractFromString(out field, stream.RemSize, (byte)','))
					break;
				field = field.Trim();
				if (field == "-")
					_deleted.Add(name);
				else if (field.Length > 0)
				{
					long units;
					if (!long.TryParse(field, NumberStyles.Integer, CultureInfo.InvariantCulture, out units))
						return false;
					_values[name] = name.EndsWith("Volume") || name.EndsWith("Interest") ? units : Stream.ConvertToFloat(units, _basecode);
				}
			}
			return true;
		}
	}

	/// <summary>A trade (record 2, subrecord 7): delay, price, size.</summary>
	public class Message27 : Message2Z
	{
	}

	/// <summary>A best bid and ask (record 2, subrecord 8): delay, bid, bid size, ask, ask size.</summary>
	public class Message28 : Message
	{
		protected float _bid, _ask;
		protected uint _bidSize, _askSize;
		public float Bid { get { return _bid; } }
		public uint BidSize { get { return _bidSize; } }
		public float Ask { get { return _ask; } }
		public uint AskSize { get { return _askSize; } }

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			bool ret = base.Deserialize(stream) && stream.ExtractFromString(out delay, 2) &&
				stream.ExtractFromString(out _bid, _basecode) && stream.ExtractFromString(out _bidSize) &&
				stream.ExtractFromString(out _ask, _basecode) && stream.ExtractFromString(out _askSize);
			_delay = (char)delay;
			return ret;
		}
	}

	/// <summary>
	/// A trade with the session's volume and the best bid and ask (record 2, subrecord A): delay, price, size,
	/// volume, bid, bid size, ask, ask size.
	/// </summary>
	public class Message2A : Message2Z
	{
		protected uint _volume, _bidSize, _askSize;
		protected float _bid, _ask;
		public uint Volume { get { return _volume; } }
		public float Bid { get { return _bid; } }
		public uint BidSize { get { return _bidSize; } }
		public float Ask { get { return _ask; } }
		public uint AskSize { get { return _askSize; } }

		public override bool Deserialize(Stream stream)
		{
			return base.Deserialize(stream) && stream.ExtractFromString(out _volume) &&
				stream.ExtractFromString(out _bid, _basecode) && stream.ExtractFromString(out _bidSize) &&
				stream.ExtractFromString(out _ask, _basecode) && stream.ExtractFromString(out _askSize);
		}
	}

	/// <summary>
	/// Depth levels: delay, ask count and bid count (one digit each), then price, size pairs for the asks,
	/// then for the bids.
	/// </summary>
	public abstract class MessageLevels : Message
	{
		protected float[] _askPrices, _bidPrices;
		protected uint[] _askSizes, _bidSizes;
		public float[] AskPrices { get { return _askPrices; } }
		public uint[] AskSizes { get { return _askSizes; } }
		public float[] BidPrices { get { return _bidPrices; } }
		public uint[] BidSizes { get { return _bidSizes; } }

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0, asks = 0, bids = 0;
			if (!(base.Deserialize(stream) && stream.ExtractFromString(out delay, 2) &&
				  stream.ExtractFromString(out asks, 1) && stream.ExtractFromString(out bids, 1)))
				return false;
			_delay = (char)delay;
			return ReadLevels(stream, asks, out _askPrices, out _askSizes) && ReadLevels(stream, bids, out _bidPrices, out _bidSizes);
		}

		private bool ReadLevels(Stream stream, int count, out float[] prices, out uint[] sizes)
		{
			prices = new float[count];
			sizes = new uint[count];
			for (int i = 0; i < count; i++)
				if (!(stream.ExtractFromString(out prices[i], _basecode) && stream.ExtractFromString(out sizes[i])))
					return false;
			return true;
		}
	}

	/// <summary>The top of the book (record 3, subrecord B).</summary>
	public class Message3B : MessageLevels
	{
	}

	/// <summary>The market depth (record 4).</summary>
	public class MessageBook : MessageLevels
	{
	}

	/// <summary>
	/// The cumulative volume (record 3, subrecord C): delay, last, last size, last volume, increment, date
	/// (yyyyMMdd), count, then price, volume pairs.
	/// </summary>
	public class MessageVolume : Message
	{
		protected float _last;
		protected uint _lastSize, _lastVolume, _count;
		protected ushort _increment;
		protected DateTime _date;
		protected float[] _prices = new float[0];
		protected uint[] _volumes = new uint[0];
		public float Last { get { return _last; } }
		public uint LastSize { get { return _lastSize; } }
		public uint LastVolume { get { return _lastVolume; } }
		public ushort Increment { get { return _increment; } }
		public DateTime Date { get { return _date; } }
		public uint Count { get { return _count; } }
		public float[] Prices { get { return _prices; } }
		public uint[] Volumes { get { return _volumes; } }

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			uint increment;
			string date;
			if (!(base.Deserialize(stream) && stream.ExtractFromString(out delay, 2) &&
				  stream.ExtractFromString(out _last, _basecode) && stream.ExtractFromString(out _lastSize) &&
				  stream.ExtractFromString(out _lastVolume) && stream.ExtractFromString(out increment) &&
				  stream.ExtractFromString(out date, 8, (byte)',') && stream.ExtractFromString(out _count)))
				return false;
			_delay = (char)delay;
			_increment = (ushort)increment;
			if (!DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _date))
				return false;
			_prices = new float[_count];
			_volumes = new uint[_count];
			for (int i = 0; i < _count; i++)
				if (!(stream.ExtractFromString(out _prices[i], _basecode) && stream.ExtractFromString(out _volumes[i])))
					return false;
			return true;
		}
	}

	/// <summary>The feed's clock: SOH '#' yyyyMMddHHmmss ETX.</summary>
	public class MessageTimestamp : Message
	{
		public override bool Deserialize(Stream stream)
		{
			_stream = stream;
			_record = '#';
			if (stream.Size < 17)
				return false;
			string text = Encoding.ASCII.GetString(stream.Buffer, 2, 14);
			return DateTime.TryParseExact(text, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out _timestamp);
		}
	}

	/// <summary>
	/// A flat refresh of a quote: "%&lt;REFRESH symbol= basecode= exchange= day= permission= timestamp= bid= bidsize=
	/// ask= asksize= open= high= low= last= tradeprice= previous= volume= yvolume= openinterest= /&gt;", prices in units
	/// of the base code.
	/// </summary>
	public class MessageRefresh : Message
	{
		protected XmlElement _element;
		public bool Recovery { get; set; }
		public float Bid { get; protected set; }
		public uint BidSize { get; protected set; }
		public float Ask { get; protected set; }
		public uint AskSize { get; protected set; }
		public float Open { get; protected set; }
		public float High { get; protected set; }
		public float Low { get; protected set; }
		public float Last { get; protected set; }
		public float Last_t { get; protected set; }
		public float Previous { get; protected set; }
		public uint Volume { get; protected set; }
		public uint YVolume { get; protected set; }
		public uint OpenInterest { get; protected set; }

		protected string Text(XmlElement e, string name) { return e.GetAttribute(name); }
		protected uint Whole(XmlElement e, string name) { string s = e.GetAttribute(name); return s.Length > 0 ? uint.Parse(s, CultureInfo.InvariantCulture) : 0; }
		protected float Price(XmlElement e, string name) { string s = e.GetAttribute(name); return s.Length > 0 ? Stream.ConvertToFloat(long.Parse(s, CultureInfo.InvariantCulture), _basecode) : 0; }
		protected DateTime Time(XmlElement e, string name)
		{
			DateTime t;
			return DateTime.TryParseExact(e.GetAttribute(name), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : DateTime.MinValue;
		}

		public override bool Deserialize(Stream stream)
		{
			_stream = stream;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(Encoding.ASCII.GetString(stream.Buffer, 1, stream.Size - 1));
				XmlElement e = _element = doc.DocumentElement;
				_record = '%';
				_symbol = Text(e, "symbol");
				string basecode = Text(e, "basecode"), exchange = Text(e, "exchange"), day = Text(e, "day"), permission = Text(e, "permission");
				_basecode = basecode.Length > 0 ? basecode[0] : '2';
				_exchange = Quote.ExchangeToDDFCode(exchange);
				_day = DayCodeToDay(day.Length > 0 ? day[0] : (char)0);
				_subrecord = permission.Length > 0 ? permission[0] : 'R';
				_timestamp = Time(e, "timestamp");
				Bid = Price(e, "bid"); BidSize = Whole(e, "bidsize"); Ask = Price(e, "ask"); AskSize = Whole(e, "asksize");
				Open = Price(e, "open"); High = Price(e, "high"); Low = Price(e, "low"); Last = Price(e, "last");
				Last_t = Price(e, "tradeprice"); Previous = Price(e, "previous");
				Volume = Whole(e, "volume"); YVolume = Whole(e, "yvolume"); OpenInterest = Whole(e, "openinterest");
				return _symbol.Length > 0;
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Error parsing XML contents of MessageRefresh: {0}", e.Message);
				return false;
			}
		}
	}

	/// <summary>One session of a refresh with sessions.</summary>
	public class MessageSession
	{
		public ushort Day;
		public char Session;
		public DateTime Timestamp;
		public float Open, Open2, High, Low, Last, Close, Close2, Previous;
		public uint TradeSize, Volume, OpenInterest;
	}

	/// <summary>
	/// A refresh with sessions: "%&lt;QUOTE …(as REFRESH) flags=&gt;&lt;SESSION id=combined|previous day= session=
	/// timestamp= open= open2= high= low= last= tradesize= volume= close= close2= previous= openinterest=/&gt;…&lt;/QUOTE&gt;".
	/// </summary>
	public class MessageRefresh2 : MessageRefresh
	{
		protected Dictionary<string, MessageSession> _sessions = new Dictionary<string, MessageSession>();
		public Dictionary<string, MessageSession> Sessions { get { return _sessions; } }
		public byte Flags { get; protected set; }

		public override bool Deserialize(Stream stream)
		{
			if (!base.Deserialize(stream))
				return false;
			string flags = Text(_element, "flags");
			Flags = (byte)(flags.Length > 0 ? flags[0] : ' ');
			foreach (XmlNode node in _element.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null || e.Name.ToUpperInvariant() != "SESSION")
					continue;
				string day = Text(e, "day"), session = Text(e, "session");
				_sessions[Text(e, "id")] = new MessageSession
				{
					Day = DayCodeToDay(day.Length > 0 ? day[0] : (char)0),
					Session = session.Length > 0 ? session[0] : ' ',
					Timestamp = Time(e, "timestamp"),
					Open = Price(e, "open"), Open2 = Price(e, "open2"), High = Price(e, "high"), Low = Price(e, "low"),
					Last = Price(e, "last"), Close = Price(e, "close"), Close2 = Price(e, "close2"), Previous = Price(e, "previous"),
					TradeSize = Whole(e, "tradesize"), Volume = Whole(e, "volume"), OpenInterest = Whole(e, "openinterest")
				};
			}
			return true;
		}
	}
}
