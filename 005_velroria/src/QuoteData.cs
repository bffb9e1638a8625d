using System;
using System.Globalization;

namespace velroria
{
	/// <summary>
	/// The last quote of a symbol: best bid and ask, its sessions and the last message that changed it.
	/// </summary>
	public class Quote
	{
		protected SessionCollection _sessions = new SessionCollection();

		public string Symbol { get; internal set; }
		public DateTime Timestamp { get; internal set; }
		public char Unitcode { get; internal set; }
		public char Record { get; internal set; }
		public char Subrecord { get; internal set; }
		public char Element { get; internal set; }
		public char Modifier { get; internal set; }
		public char Exchange { get; internal set; }
		public byte[] Source { get; internal set; }
		public Permission Permission { get; internal set; }
		public float Bid { get; internal set; }
		public uint BidSize { get; internal set; }
		public float Ask { get; internal set; }
		public uint AskSize { get; internal set; }

		public SessionCollection Sessions { get { return _sessions; } }

		public bool IsDelayed { get { return Permission == Permission.Delayed; } }

		internal void AddSession(string name, Session session)
		{
			_sessions[name] = session;
		}

		public string FormatValue(float value, NumericFormat format)
		{
			return FormatValue(value, format, Unitcode);
		}

		/// <summary>
		/// A price with the unit code's decimals; a plain value as a whole number.
		/// </summary>
		public static string FormatValue(float value, NumericFormat format, char unitcode)
		{
			if (format == NumericFormat.Value)
				return ((long)Math.Round(value)).ToString(CultureInfo.InvariantCulture);
			return value.ToString("F" + Parser.Stream.Decimals(unitcode), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The one-letter exchange code of an exchange named in a message (its first letter, upper case; 0 when none).
		/// </summary>
		public static char ExchangeToDDFCode(string exchange)
		{
			return string.IsNullOrEmpty(exchange) ? (char)0 : char.ToUpperInvariant(exchange[0]);
		}
	}
}
