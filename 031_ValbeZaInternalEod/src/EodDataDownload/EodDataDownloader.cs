/*
 * Turns CSV text into rows of parsed values. The first record is read as the header. Then, for
 * each data record, every given column parses its own field, and when instruments are given the
 * matching instrument is appended. A record that throws is skipped and counted instead of ending
 * the whole parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Plugins;
using CsvHelper;


namespace EodDataDownload
{
	internal sealed class EodDataDownloader
	{
		private readonly ICore _core;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EodDataDownloader(ICore core)
		{
			_core = core;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<IList<object>> ParseCsv(string csv, IList<Column> columns, IList<IInstrument> instruments, out int errorCount)
		{
			errorCount = 0;
			var rows = new List<IList<object>>();
			if (string.IsNullOrEmpty(csv))
				return rows;

			using (CsvReader reader = CreateCsvReader(new StringReader(csv)))
			{
				// The first record becomes the header so that fields can be found by name. A
				// record that lacks a column's field hands that column null text.
				reader.Read();
				reader.ReadHeader();
				while (reader.Read())
				{
					try
					{
						// Each column reads its own field by its id and turns it into its value.
						var row = new List<object>();
						foreach (Column column in columns)
						{
							reader.TryGetField(column.Id, out string text);
							row.Add(column.ParseData(_core, columns, column, reader, text));
						}
						// With instruments, each row ends with the instrument of its symbol.
						if (instruments != null)
						{
							reader.TryGetField(nameof(IInstrument.Symbol), out string symbol);
							// Symbols match ignoring case, and with no match the row ends in null.
							// Every kept row therefore has one cell per column, plus one when
							// instruments are given.
							row.Add(instruments.FirstOrDefault(i => string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase)));
						}
						rows.Add(row);
					}
					catch (Exception ex)
					{
						errorCount++;
						System.Diagnostics.Trace.TraceWarning(ex.Message);
					}
				}
			}
			return rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CsvReader CreateCsvReader(TextReader reader)
		{
			return new CsvReader(reader, CultureInfo.InvariantCulture);
		}
	}
}
