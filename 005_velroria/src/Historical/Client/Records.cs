using System;
using System.Globalization;
using System.Xml;

namespace velroria.Historical.Client
{
	/// <summary>A record of the historical service's answer.</summary>
	public interface IRecord
	{
		string Symbol { get; }
	}

	/// <summary>Reading helpers for the records' CSV fields and XML attributes.</summary>
	internal static class RecordFields
	{
		private static readonly string[] TimeFormats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd" };

		public static string[] Split(string line, int count)
		{
			string[] fields = line.Trim().Split(',');
			if (fields.Length < count)
				throw new FormatException("Expected " + count + " fields");
			return fields;
		}

		public static DateTime Time(string text)
		{
			return DateTime.ParseExact(text.Trim(), TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
		}

		public static double Number(string text)
		{
			text = text.Trim();
			return text.Length == 0 ? 0 : double.Parse(text, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A bar: "symbol,time,open,high,low,close,volume" or &lt;minute symbol= timestamp= open= …/&gt;.</summary>
	public class IntradayRecord : IRecord
	{
		public string Symbol { get; set; }
		public DateTime Timestamp { get; set; }
		public double Open { get; set; }
		public double High { get; set; }
		public double Low { get; set; }
		public double Close { get; set; }
		public long Volume { get; set; }

		public IntradayRecord(string line)
		{
			string[] f = RecordFields.Split(line, 7);
			Set(f[0], f[1], f[2], f[3], f[4], f[5], f[6]);
		}

		public IntradayRecord(XmlElement e)
		{
			Set(e.GetAttribute("symbol"), e.GetAttribute("timestamp"), e.GetAttribute("open"), e.GetAttribute("high"),
				e.GetAttribute("low"), e.GetAttribute("close"), e.GetAttribute("volume"));
		}

		private void Set(string symbol, string time, string open, string high, string low, string close, string volume)
		{
			Symbol = symbol.Trim();
			Timestamp = RecordFields.Time(time);
			Open = RecordFields.Number(open);
			High = RecordFields.Number(high);
			Low = RecordFields.Number(low);
			Close = RecordFields.Number(close);
			Volume = (long)RecordFields.Number(volume);
		}
	}

	/// <summary>The span of a symbol's history: "symbol,start,end" or &lt;daterange symbol= start= end=/&gt;.</summary>
	public class DateRange : IRecord
	{
		public string Symbol { get; set; }
		public DateTime Start { get; set; }
		public DateTime End { get; set; }

		public DateRange(string line)
		{
			string[] f = RecordFields.Split(line, 3);
			Symbol = f[0].Trim();
			Start = RecordFields.Time(f[1]);
			End = RecordFields.Time(f[2]);
		}

		public DateRange(XmlElement e)
		{
			Symbol = e.GetAttribute("symbol");
			Start = RecordFields.Time(e.GetAttribute("start"));
			End = RecordFields.Time(e.GetAttribute("end"));
		}
	}

	/// <summary>A corporate event: "symbol,date,type,value" (type split, dividend or earnings) or &lt;event …/&gt;.</summary>
	public class Event : IRecord
	{
		public string Symbol { get; set; }
		public DateTime Date { get; set; }
		public string Type { get; set; }
		public double Value { get; set; }

		public Event(string line)
		{
			string[] f = RecordFields.Split(line, 4);
			Symbol = f[0].Trim();
			Date = RecordFields.Time(f[1]);
			Type = f[2].Trim();
			Value = RecordFields.Number(f[3]);
		}

		public Event(XmlElement e)
		{
			Symbol = e.GetAttribute("symbol");
			Date = RecordFields.Time(e.GetAttribute("date"));
			Type = e.GetAttribute("type");
			Value = RecordFields.Number(e.GetAttribute("value"));
		}
	}
}
