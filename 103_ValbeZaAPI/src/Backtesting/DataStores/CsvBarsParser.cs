/*
 * Reads comma-separated bar files into a bar store. Parse reads the header row, and ReadBars finds
 * each price column once by matching lowercased header names. It then builds one reader function
 * per bar field and turns every later row into a Bar, added to the store in file order. A missing
 * high or low is derived from open and close, a missing close reuses the open reader, and a
 * missing volume becomes -1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;

namespace ValbeZa.API.Backtesting.DataStores
{
	internal sealed class CsvBarsParser
	{
		public IList<Bar> Parse(Stream stream)
		{
			// The store is created with no instrument or time frame and is returned once it holds
			// every row.
			var result = new ValbeZa.Helper.BarStore(null, null);
			Parse(stream, result);
			return result;
		}

		public void Parse(Stream stream, IBarStore outStore)
		{
			using (var reader = CreateReader(new StreamReader(stream)))
			{
				reader.Configuration.TrimOptions = TrimOptions.Trim;
				// Read followed by ReadHeader loads the first row as the header, which every index
				// lookup in ReadBars depends on.
				reader.Read();
				reader.ReadHeader();
				ReadBars(reader, outStore);
			}
		}

		private void ReadBars(CsvReader reader, IBarStore outStore)
		{
			int indexOfOpen = IndexOfOpen(reader);
			int indexOfHigh = IndexOfHigh(reader);
			int indexOfLow = IndexOfLow(reader);
			int indexOfClose = IndexOfClose(reader);
			int indexOfVolume = IndexOfVolume(reader);

			var colDateTime = GetDateTimeColumn(reader);

			// When open, close and volume resolve to one column, that column is read directly.
			// Otherwise the first non-empty field among open, close and volume is parsed, so a row
			// with an empty open takes its close.
			var colOpen = indexOfOpen == indexOfClose && indexOfOpen == indexOfVolume ?
				new Func<CsvReader, Double>(r => { var d = ParseDouble(r.GetField(indexOfOpen)); return d; }) :
				(r => new String[] { r.GetField(indexOfOpen), r.GetField(indexOfClose), r.GetField(indexOfVolume) }.Where(c => !String.IsNullOrEmpty(c)).Select(ParseDouble).First());
			// Without a high column, high is the larger of close and open. For close 10.5 and open
			// 10.2 that gives 10.5, and the low below gives 10.2.
			var colHigh = indexOfHigh >= 0 ?
				new Func<CsvReader, Double>(r => ParseDouble(r.GetField(indexOfHigh))) :
				(r => new Double[] { ParseDouble(r.GetField(indexOfClose)), ParseDouble(r.GetField(indexOfOpen)) }.Max());
			var colLow = indexOfLow >= 0 ?
				new Func<CsvReader, Double>(r => ParseDouble(r.GetField(indexOfLow))) :
				(r => new Double[] { ParseDouble(r.GetField(indexOfClose)), ParseDouble(r.GetField(indexOfOpen)) }.Min());

			var colClose = indexOfClose >= 0 ?
				new Func<CsvReader, Double>(r => ParseDouble(r.GetField(indexOfClose))) :
				colOpen;
			// Volume is truncated to a whole number, so "12.9" gives 12.
			var colVolume = indexOfVolume != -1 ? new Func<CsvReader, Int64>(r => (Int64)ParseDouble(r.GetField(indexOfVolume))) : (r => -1);

			while (reader.Read())
			{
				var d = new Bar(
					colDateTime(reader),
					colOpen(reader),
					colHigh(reader),
					colLow(reader),
					colClose(reader),
					colVolume(reader));
				outStore.Add(d);
			}
		}

		private Func<CsvReader, DateTime> GetDateTimeColumn(CsvReader reader)
		{
			// Date is the first header containing "date", and time is the first header starting
			// with "time". Headers "date,time" give indices 0 and 1, and the two fields are joined
			// with a space before parsing. Parsed times that carry no zone are treated as local
			// when converted to UTC.
			int indexOfDate = IndexOfHeader(reader, col => col.Contains("date"));
			int indexOfTime = IndexOfHeader(reader, col => col.IndexOf("time") == 0);

			return indexOfDate == indexOfTime ?
				new Func<CsvReader, DateTime>(r => DateTime.Parse(r.GetField(indexOfDate)).ToUniversalTime()) :
				(r => DateTime.Parse(r.GetField(indexOfDate) + ' ' + r.GetField(indexOfTime)).ToUniversalTime());
		}

		private int IndexOfOpen(CsvReader reader)
		{
			// A "trade" column matches both open and close, so a file with only trade prices uses
			// it for both.
			return IndexOfHeader(reader, col => col.Contains("open") || col.Contains("trade"));
		}

		private int IndexOfHigh(CsvReader reader)
		{
			return IndexOfHeader(reader, col => col.EndsWith("high") || col.EndsWith("bid"));
		}

		private int IndexOfLow(CsvReader reader)
		{
			return IndexOfHeader(reader, col => col.EndsWith("low") || col.EndsWith("ask"));
		}

		private int IndexOfClose(CsvReader reader)
		{
			return IndexOfHeader(reader, col => col.Contains("close") || col.Contains("trade"));
		}

		private int IndexOfVolume(CsvReader reader)
		{
			return IndexOfHeader(reader, col => col.Contains("last") || col.Contains("volume"));
		}

		internal static int IndexOfHeader(CsvReader reader, Func<string, bool> predicate)
		{
			for (int i = 0, count = reader.Context.HeaderRecord.Length; i < count; i++)
			{
				// Names are lowercased, so matching ignores case. The first matching column wins,
				// and -1 means none matched.
				var column = reader.Context.HeaderRecord[i].ToLower();

				if (predicate(column))
				{
					return i;
				}
			}
			return -1;
		}

		internal static double ParseDouble(string dStr)
		{
			// The invariant culture is tried first, so "1,234.5" reads as 1234.5. The current
			// culture is the fallback, and text that neither accepts gives NaN.
			if (double.TryParse(dStr, NumberStyles.AllowThousands | NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
				return d;
			else if (double.TryParse(dStr, out d))
				return d;

			return double.NaN;
		}

		internal static CsvReader CreateReader(StreamReader streamReader)
		{
			// A header record and the comma as delimiter.
			CsvConfiguration csvconfig = new CsvConfiguration (CultureInfo.InvariantCulture);
			csvconfig.Delimiter = ",";
			csvconfig.HasHeaderRecord = true;
			// A column a file lacks (index -1) reads as no field.
			csvconfig.MissingFieldFound = null;

			var csvReader = new CsvReader (streamReader, csvconfig);
			return csvReader;
		}
	}
}
