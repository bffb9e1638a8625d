/*
 * Decodes framed feed records into typed messages. Message.Deserialize checks the start and end
 * bytes, reads the common header in wire order (record, symbol, subrecord, a 0x02 marker,
 * basecode, exchange), and takes the day and session from the two bytes before the final 0x03.
 * Each derived class calls the base first and then reads its own fields from the same stream
 * cursor, so the order of extractions in each override must match the wire layout exactly. Spread
 * records replace the symbol through ParseSpreadFields, and prices are read with the header's
 * basecode, so the header must be parsed before any price field. MessageOHLC is the exception: it
 * parses a '%'-prefixed XML element and skips the base header.
 */
using System;
using System.Text;

namespace velroria.Parser
{
	public class Message
	{
		/// <summary>
		/// These are the byte values that Deserialize tests as literals: 0x01 must be the first
		/// byte, 0x02 follows the subrecord, and 0x03 must be the last byte of the frame.
		/// </summary>
		public enum Delimiters
		{
			Start = 0x01,
			End = 0x03,
			FixedEnd = 0x02
		}

		/// <summary>
		/// Holds the stream most recently deserialized; the parameterless Deserialize parses it
		/// again.
		/// </summary>
		protected Stream _stream;
		public Stream Stream
		{
			get { return _stream; }
			set { _stream = value; }
		}

		protected DateTime _timestamp;
		public DateTime Timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		protected string _symbol;
		public string Symbol
		{
			get { return _symbol; }
		}

		protected char _basecode;
		public char Basecode
		{
			get { return _basecode; }
		}

		protected ushort _day;
		public ushort Day
		{
			get { return _day; }
		}

        protected char _delay;
        public char Delay
        {
            get { return _delay; }
        }

        protected char _exchange;
		public char Exchange
		{
			get { return _exchange; }
		}

		protected char _record;
		public char Record
		{
			get { return _record; }
		}

		protected char _subrecord;
		public char Subrecord
		{
			get { return _subrecord; }
		}

		protected char _session;
		public char Session
		{
			get { return _session; }
		}

        public bool IsSpread
        {
            get { return (_record == 'S') || ((_record == '3') && (_subrecord == 'R')); }
        }

        /// <summary>
        /// Returns its argument unchanged; every basecode parsed here passes through it before it
        /// is stored.
        /// </summary>
        public char CheckBasecode(char basecode)
        {
			return basecode;
        }

		/// <summary>
		/// Re-parses the stored stream; while Stream is null this returns false and changes
		/// nothing.
		/// </summary>
		public bool Deserialize()
		{
			return Deserialize(_stream);
		}

		/// <summary>
		/// Returns false and leaves the fields unchanged unless the first byte is 0x01, the last
		/// byte is 0x03 and the whole header extracts; on success Current points just past the
		/// exchange byte, where derived classes continue.
		/// </summary>
		public virtual bool Deserialize(Stream stream)
		{
			bool ret = false;
            if (null != stream)
            {
                _stream = stream;
                // Rewinds the cursor so that parsing always starts at the frame's first byte, even
                // on a reused stream.
                stream.Current = 0;
                byte bufTmp = 0;
                if (stream.Extract(out bufTmp) && (0x01 == bufTmp) && (0x03 == stream.Buffer[stream.Size - 1]))
                {
                    string symbol = "";
                    byte record = 0;
                    byte subrecord = 0;
                    byte basecode = 0;
                    byte exchange = 0;
                    if (stream.Extract(out record) &&
					   stream.ExtractFromString(out symbol, (ushort)30, (byte)',') &&
					   stream.Extract(out subrecord) &&
					   stream.Extract(out bufTmp) &&
					   (0x02 == bufTmp) &&
					   stream.Extract(out basecode) &&
					   stream.Extract(out exchange))
                    {
                        // The symbol field is read up to the comma, at most 30 bytes, and trailing
                        // spaces and NULs are stripped.
                        _symbol = symbol.TrimEnd(' ', '\0');
						_record = (char)record;
						_subrecord = (char)subrecord;
                        _basecode = CheckBasecode( (char)basecode );
                        _exchange = (char)exchange;
                        // The frame ends with the day code, the session and 0x03, so these are
                        // read by offset from the end, not from the cursor.
                        _day = DayCodeToDay((char)stream.Buffer[stream.Size - 3]);
                        _session = (char)stream.Buffer[stream.Size - 2];
                        // Delay is cleared here; each derived class that reads a delay sets it
                        // only after its own parse succeeds.
                        _delay = (char)0;
						ret = true;
                    }
                }
            }
			return ret;
		}

		/// <summary>
		/// Reads a 2-byte spread type and a one-digit leg count from 2 to 4, then legCount - 1
		/// further leg symbols, each up to 12 bytes and ending in a comma. The header symbol counts
		/// as the first leg. For example, type "SP", header symbol "ABC", count 2 and leg "DEF"
		/// give "_S_SP_ABC_DEF". On any failure _symbol keeps its header value.
		/// </summary>
		protected virtual bool ParseSpreadFields(Stream stream)
		{
			bool ret = false;
			do
			{
				byte[] spreadType;
				byte legCount;
				if (stream.Extract(out spreadType, 2) &&
					stream.ExtractFromString(out legCount, 1) &&
					legCount > 1 && legCount <= 4)
				{
					string spreadSymbol = string.Format("_S_{0}_{1}", Encoding.ASCII.GetString(spreadType), _symbol);
					byte i;
					// The break leaves only the for loop; i then stays below legCount, which is
					// how the check below detects a leg that failed to read.
					for (i = 1; i < legCount; i++)
					{
						string legValue = null;
						if (!stream.ExtractFromString(out legValue, 12, (byte)','))
						{
							// Error
							break;
						}
						spreadSymbol += string.Format("_{0}", legValue);
					}
					ret = i == legCount;
					if (ret)
					{
						_symbol = spreadSymbol;
					}
				}
			} while (false);
			return ret;
		}

		/// <summary>
		/// Maps a one-character day code to a day of the month: '1'–'9' give 1–9, '0' gives 10, and
		/// 'A'–'U' give 11–31 ('A' → 11, 'U' → 31). Any other character, including NUL, gives 0.
		/// </summary>
		protected static ushort DayCodeToDay(char daycode)
		{
			ushort day = 0;
			if (daycode == '0')
			{
				day = 10;
			}
			else if (daycode >= '1' && daycode <= '9')
			{
				day = (ushort)(daycode - '0');
			}
			else if (daycode >= 'A' && daycode <= 'U')
			{
				day = (ushort)((daycode + 11) - 'A');
			}

			return day;
		}
	}
	#region Message derivatives
	/// <summary>
	/// Reads a record with a delay, optional spread fields and a comma, followed by an element
	/// character and a modifier character; these two decide whether the value is parsed as a price
	/// or as a whole number.
	/// </summary>
	public class Message25 : Message
	{
		protected char _element;
		public char Element
		{
			get { return _element; }
		}

		protected char _modifier;
		public char Modifier
		{
			get { return _modifier; }
		}

		protected uint _value;
		public uint Value
		{
			get { return _value; }
		}

		protected float _fvalue;
		public float FValue
		{
			get { return _fvalue; }
		}

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			// The delay is two characters read as a number, and every message type here except the
			// EOD family reads it right after the header.
			bool ret = base.Deserialize(stream) && stream.ExtractFromString(out delay, 2);
            if (ret && IsSpread)
            {
                ret = ParseSpreadFields(stream);
            }
            if (ret)
            {
                // A return of Size or more means no comma was found, and the message is rejected.
                ushort pos = stream.Find((byte)',');
                if (pos < stream.Size)
                {
	                _delay = (char)delay;
					_element = (char)stream.Buffer[pos + 1];
					_modifier = (char)stream.Buffer[pos + 2];
					// Element '0' with modifier '0', '1' or '2', or element 1–6, A, B, D or E,
					// marks a price, read as a float using the basecode; any other combination is
					// read as an unsigned integer.
					if (('0' == _element && ('0' == _modifier || '1' == _modifier || '2' == _modifier)) ||
						('1' == _element || '2' == _element || '3' == _element || '4' == _element || '5' == _element || '6' == _element || 'A' == _element || 'B' == _element || 'D' == _element || 'E' == _element))
					{
						ret = stream.ExtractFromString(out _fvalue, _basecode);
					}
					else
					{
						ret = stream.ExtractFromString(out _value);
					}
				}
				else
				{
					ret = false;
				}
			}
			return ret;
		}
	}

	/// <summary>
	/// After the delay, the layout is the market condition byte, then a comma and two spaces, all
	/// checked byte by byte.
	/// </summary>
	public class Message29 : Message
	{
		protected char _marketCondition;

		public char MarketCondition
		{
			get { return _marketCondition; }
		}

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			bool ret = base.Deserialize(stream) && stream.ExtractFromString(out delay, 2);
			if (ret)
			{
				byte marketCondition = 0;
				byte comma = 0;
				ret = stream.Extract(out marketCondition) &&
						stream.Extract(out comma) &&
						(comma == 0x2c) &&
						stream.Extract(out comma) &&
						(comma == 0x20) &&
						stream.Extract(out comma) &&
						(comma == 0x20);
				if (ret)
				{
					_delay = (char)delay;
					_marketCondition = (char)marketCondition;
				}
				else
				{
					ret = false;
				}
			}
			return ret;
		}
	}

	/// <summary>
	/// Quote record: after the delay come bid, bid size, ask and ask size as numeric text, then
	/// four single bytes for best-bid-offer, market id, bid id and ask id.
	/// </summary>
	public class Message2E : Message
	{
		protected float _ask;
		public float Ask
		{
			get { return _ask; }
		}

		protected uint _askSize;
		public uint AskSize
		{
			get { return _askSize; }
		}

		protected float _bid;
		public float Bid
		{
			get { return _bid; }
		}

		protected uint _bidSize;
		public uint BidSize
		{
			get { return _bidSize; }
		}

		protected char _bbo;
		public char BestBidOffer
		{
			get { return _bbo; }
		}

		protected char _marketId;
		public char MarketId
		{
			get { return _marketId; }
		}

		protected char _askId;
		public char AskId
		{
			get { return _askId; }
		}

		protected char _bidId;
		public char BidId
		{
			get { return _bidId; }
		}

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			bool ret = base.Deserialize(stream) && stream.ExtractFromString(out delay, 2);
			if (ret)
			{
				_delay = (char)delay;
				byte bbo = 0;
				byte marketId = 0;
				byte bidId = 0;
				byte askId = 0;
				// The wire order is bid before ask. The price and size fields are written through
				// out directly, so a failed parse can leave some of them updated, while the four
				// id bytes are stored only on success.
				ret = stream.ExtractFromString(out _bid, _basecode) &&
					stream.ExtractFromString(out _bidSize) &&
					stream.ExtractFromString(out _ask, _basecode) &&
					stream.ExtractFromString(out _askSize) &&
					stream.Extract(out bbo) &&
					stream.Extract(out marketId) &&
					stream.Extract(out bidId) &&
					stream.Extract(out askId);
				if (ret)
				{
					_bbo = (char)bbo;
					_marketId = (char)marketId;
					_bidId = (char)bidId;
					_askId = (char)askId;
				}
			}
			return ret;
		}
	}

	/// <summary>
	/// Layout after the delay: a comma, a quoted security name read up to the closing quote, a
	/// comma, the exc and fsi bytes, and two spaces.
	/// </summary>
	public class Message2F : Message
	{
		protected string _securityName;
		public string SecurityName
		{
			get { return _securityName; }
		}

		protected char _exc;
		public char Exc
		{
			get { return _exc; }
		}

		protected char _fsi;
		public char Fsi
		{
			get { return _fsi; }
		}

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			bool ret = base.Deserialize(stream) && stream.ExtractFromString(out delay, 2);
			if (ret)
			{
				_delay = (char)delay;
				string securityName = null;
				byte exc = 0;
				byte fsi = 0;
				byte delimiter = 0;
				ret = stream.Extract(out delimiter) &&
						(delimiter == ',') &&
						stream.Extract(out delimiter) &&
						(delimiter == '"') &&
						stream.ExtractFromString(out securityName, stream.RemSize, (byte)'"') &&
						stream.Extract(out delimiter) &&
						(delimiter == ',') &&
						stream.Extract(out exc) &&
						stream.Extract(out fsi) &&
						stream.Extract(out delimiter) &&
						(delimiter == ' ') &&
						stream.Extract(out delimiter) &&
						(delimiter == ' ');
				if (ret)
				{
					_securityName = securityName;
					_exc = (char)exc;
					_fsi = (char)fsi;
				}
			}
			return ret;
		}
	}

	/// <summary>
	/// Trade record: after the delay and any spread fields come the trade price, scaled by the
	/// basecode, and the trade size.
	/// </summary>
	public class Message2Z : Message
	{
		protected float _trade;
		public float Trade
		{
            get { return _trade; }
		}

		protected uint _tradeSize;
		public uint TradeSize
		{
			get { return _tradeSize; }
		}

		public override bool Deserialize(Stream stream)
		{
			byte delay = 0;
			bool ret = base.Deserialize(stream) && stream.ExtractFromString(out delay, 2);
            if (ret && IsSpread)
            {
                ret = ParseSpreadFields(stream);
            }
            if (ret)
            {
                _delay = (char)delay;
                ret = stream.ExtractFromString(out _trade, _basecode) && stream.ExtractFromString(out _tradeSize);
            }
			return ret;
		}
	}

	/// <summary>
	/// End-of-day record with no delay field; its day comes from the parsed date rather than from
	/// the frame tail, and its session is forced to a space.
	/// </summary>
	public class MessageEOD : Message
	{
		protected DateTime _date;
		public DateTime Date
		{
			get { return _date; }
		}

		public override bool Deserialize(Stream stream)
		{
			bool ret = base.Deserialize(stream);
			if (ret) // Generic header parsed
			{
				byte bufTmp;
				string dateString = "";
                // A spread record has two numeric fields before its spread fields, while a plain
                // record has three; those values are discarded, and both forms end in a date of up
                // to 10 characters ending in a comma.
                if (IsSpread)
                {
                    ret = stream.ExtractFromString(out bufTmp) &&
                            stream.ExtractFromString(out bufTmp) &&
                            ParseSpreadFields(stream) &&
                            stream.ExtractFromString(out dateString, 10, (byte)',');
                }
                else
                {
                    ret = stream.ExtractFromString(out bufTmp) &&
                            stream.ExtractFromString(out bufTmp) &&
                            stream.ExtractFromString(out bufTmp) &&
                            stream.ExtractFromString(out dateString, 10, (byte)',');
                }
                if (ret) // EOD format parsed
                {
                    _date = ParseDate(dateString);
                    _session = ' ';
                    _day = (ushort)_date.Day;
					// An unparseable date makes ParseDate return MinValue, so the message is
					// rejected even though every field was extracted.
					ret = _date != DateTime.MinValue;
				}
			}
			return ret;
		}

		/// <summary>
		/// Expects month at positions 0–1, day at 3–4 and year at 6–9 of the string; whatever sits
		/// at positions 2 and 5 is ignored. A string too short or not numeric throws inside the try
		/// and yields DateTime.MinValue.
		/// </summary>
		protected DateTime ParseDate(string date)
		{
			DateTime temp = DateTime.MinValue;
			try
			{
				temp = new DateTime(int.Parse(date.Substring(6, 4)), int.Parse(date.Substring(0, 2)), int.Parse(date.Substring(3, 2)));
			}
			catch
			{
				temp = DateTime.MinValue;
			}

			return temp;
		}
	}

	/// <summary>
	/// Adds open, high, low and close, in that order, after the EOD date, each scaled by the
	/// basecode.
	/// </summary>
	public class MessageEODOHLC : MessageEOD
	{
		protected float _open;
		public float Open
		{
			get { return _open; }
		}

		protected float _high;
		public float High
		{
			get { return _high; }
		}

		protected float _low;
		public float Low
		{
			get { return _low; }
		}

		protected float _close;
		public float Close
		{
			get { return _close; }
		}

		public override bool Deserialize(Stream stream)
		{
			bool ret = base.Deserialize(stream);
			if (ret) // MessageEOD parsed
			{
				ret = stream.ExtractFromString(out _open, _basecode) &&
					stream.ExtractFromString(out _high, _basecode) &&
					stream.ExtractFromString(out _low, _basecode) &&
					stream.ExtractFromString(out _close, _basecode);
			}
			return ret;
		}
	}

	/// <summary>
	/// Like MessageEODOHLC with a volume field appended after the close.
	/// </summary>
	public class MessageEODOHLCV : MessageEOD
	{
		protected float _open;
		public float Open
		{
			get { return _open; }
		}

		protected float _high;
		public float High
		{
			get { return _high; }
		}

		protected float _low;
		public float Low
		{
			get { return _low; }
		}

		protected float _close;
		public float Close
		{
			get { return _close; }
		}

		protected uint _volume;
		public uint Volume
		{
			get { return _volume; }
		}

		public override bool Deserialize(Stream stream)
		{
			bool ret = base.Deserialize(stream);
			if (ret) // MessageEOD parsed
			{
				ret = stream.ExtractFromString( out _open, _basecode ) && 
					stream.ExtractFromString( out _high, _basecode ) && 
					stream.ExtractFromString( out _low, _basecode ) && 
					stream.ExtractFromString( out _close, _basecode ) && 
					stream.ExtractFromString( out _volume );
			}
			return ret;
		}
	}

	/// <summary>
	/// Adds volume and open interest, as unsigned integers, after the EOD date.
	/// </summary>
	public class MessageEODVI : MessageEOD
	{
		protected uint _volume;
		public uint Volume
		{
			get { return _volume; }
		}

		protected uint _openInterest;
		public uint OpenInterest
		{
			get { return _openInterest; }
		}

		public override bool Deserialize(Stream stream)
		{
			bool ret = base.Deserialize(stream);
			if (ret) // MessageEOD parsed
			{
				ret = stream.ExtractFromString(out _volume) && stream.ExtractFromString(out _openInterest );
			}
			return ret;
		}
	}

	/// <summary>
	/// Parses an XML element instead of a delimited frame; the base header is never run, so record,
	/// symbol, day, basecode and exchange all come from the element's attributes.
	/// </summary>
	class MessageOHLC : Message
	{
		protected uint _interval;
		public uint Interval
		{
			get { return _interval; }
		}

		protected float _open;
		public float Open
		{
			get { return _open; }
		}

		protected float _high;
		public float High
		{
			get { return _high; }
		}

		protected float _low;
		public float Low
		{
			get { return _low; }
		}

		protected float _close;
		public float Close
		{
			get { return _close; }
		}

		protected uint _volume;
		public uint Volume
		{
			get { return _volume; }
		}

		protected uint _openInterest;
		public uint OpenInterest
		{
			get { return _openInterest; }
		}

		public override bool Deserialize(Stream stream)
		{
			_stream = stream;
			// The buffer must begin with '%', '<' and "ohlc" in any letter case.
			bool ret = (null != stream &&
				(0x25 == stream.Buffer[0]) &&
				(0x3c == stream.Buffer[1]) &&
				('o' == System.Char.ToLower((char)stream.Buffer[2])) &&
				('h' == System.Char.ToLower((char)stream.Buffer[3])) &&
				('l' == System.Char.ToLower((char)stream.Buffer[4])) &&
				('c' == System.Char.ToLower((char)stream.Buffer[5])));
			if (ret) // MessageOHLC parsed
			{
				byte bufTmp = 0;
				// Skips the leading '%' so that the XML text starts at '<'.
				stream.Current = 0;
				stream.Extract(out bufTmp); // remove '%'
				try
				{
                    string xml = System.Text.Encoding.ASCII.GetString(stream.Buffer, stream.Current, stream.RemSize);
                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    // A null resolver keeps LoadXml from fetching any external DTD or entity the
                    // text refers to.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(xml);
                    System.Xml.XmlElement _doc = xmlDoc.DocumentElement;
                    string str = "";
                    _record = '%';
                    _subrecord = 'o';
                    // GetAttribute returns an empty string when an attribute is absent, which is
                    // what each long-name-then-short-name fallback below tests for.
                    _symbol = _doc.GetAttribute("symbol");
                    // Parse timestamp
                    string stamp = _doc.GetAttribute("timestamp");
                    if (stamp.Length == 0)
                    {
                        stamp = _doc.GetAttribute("time");
                    }
                    if (stamp.Length == 0)
                    {
                        stamp = _doc.GetAttribute("t");
                    }
                    // A missing timestamp gives MinValue, while a malformed one throws and fails
                    // the whole message through the catch.
                    _timestamp = 0 != stamp.Length ? DateTime.Parse(stamp) : DateTime.MinValue;
                    // Parse interval
                    str = _doc.GetAttribute("interval");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("i");
                    }
                    _interval = (uint)(0 != str.Length ? uint.Parse(str) : 0);
                    // Parse day
                    str = _doc.GetAttribute("day");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("d");
                    }
                    // A missing day attribute passes NUL, which DayCodeToDay maps to 0.
                    _day = Message.DayCodeToDay(str.Length > 0 ? str[0] : (char)0);
                    //Parse basecode
                    str = _doc.GetAttribute("basecode");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("b");
                    }
                    _basecode = CheckBasecode(str.Length > 0 ? str[0] : (char)0);
                    // Parse exchange
                    str = _doc.GetAttribute("exchange");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("x");
                    }
                    _exchange = Quote.ExchangeToDDFCode(str);
                    // Parse OHLC
                    str = _doc.GetAttribute("open");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("o");
                    }
					// Prices arrive as unsigned integers and are scaled by the basecode parsed
					// just above, so the basecode has to be read first; a missing price gives 0.
					_open = str.Length > 0 ? velroria.Parser.Stream.ConvertToFloat(uint.Parse(str), _basecode) : 0;
                    str = _doc.GetAttribute("high");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("h");
                    }
					_high = str.Length > 0 ? velroria.Parser.Stream.ConvertToFloat(uint.Parse(str), _basecode) : 0;
                    str = _doc.GetAttribute("low");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("l");
                    }
					_low = str.Length > 0 ? velroria.Parser.Stream.ConvertToFloat(uint.Parse(str), _basecode) : 0;
                    str = _doc.GetAttribute("close");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("c");
                    }
					_close = str.Length > 0 ? velroria.Parser.Stream.ConvertToFloat(uint.Parse(str), _basecode) : 0;
                    // Volume/OI
                    str = _doc.GetAttribute("volume");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("v");
                    }
                    _volume = (uint)(0 != str.Length ? uint.Parse(str) : 0);
                    str = _doc.GetAttribute("openinterest");
                    if (str.Length == 0)
                    {
                        str = _doc.GetAttribute("oi");
                    }
                    _openInterest = (uint)(0 != str.Length ? uint.Parse(str) : 0);
                }
                catch (Exception e)
                {
                    if (velroria.Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Error parsing XML contents of MessageOHLC: {0}", e.Message);
                    // Fields assigned before the exception keep their new values, so a failed
                    // message can hold partial data.
                    ret = false;
                }
            }
			return ret;
		}
	}
	#endregion
}
