/*
 * Builds CsvHelper readers, writers and configurations from a CsvConfig, then uses them to write
 * typed records or bars and to read single columns. Every reader and writer goes through
 * CreateConfiguration, which registers the instrument and time frame converters and lowercases
 * headers before matching. WriteCsv writes each public instance property declared on the record
 * type as one column, with an optional header row of property names; bars are first mapped to
 * CsvBar rows. ExtractColumn reads the header row, then yields one converted field per data row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.IO;
 
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;

using ValbeZa.Plugins;
using ValbeZa.Helper.Csv.TypeConverters;

namespace ValbeZa.Helper.Csv;

public static class CsvHelper
{
    public static CsvWriter CreateWriter(StreamWriter writer, CsvConfig? csvConfig = null)
    {
        // A null config gets the defaults: a semicolon delimiter, the invariant culture and a
        // header row.
        csvConfig = csvConfig ?? new CsvConfig();
        var csv = new CsvWriter(writer, CreateConfiguration(csvConfig));
         
        return csv;
    }

    /// <summary>
    /// Readers always use the default CsvConfig, so input must be semicolon-delimited text in the
    /// invariant culture.
    /// </summary>
    public static CsvReader CreateReader(TextReader reader) => new CsvReader(reader, CreateConfiguration());

    public static CsvConfiguration CreateConfiguration(CsvConfig? csvConfig = null)
    {
        csvConfig = csvConfig ?? new CsvConfig();
         
        // A config whose Culture is null falls back to the invariant culture. Header records are
        // always expected, comment lines are skipped when reading, headers are lowercased before
        // matching, and no handler is called for a missing field.
        var configuration = new CsvConfiguration(csvConfig.Culture ?? CultureInfo.InvariantCulture)
        {
            Delimiter = csvConfig.Delimiter,
            HasHeaderRecord = true,
            AllowComments = true,
            PrepareHeaderForMatch = (header, index) => header.ToLowerInvariant(),
            MissingFieldFound = null
        };
        // Both converters are registered on every configuration, so readers and writers built here
        // turn instruments into symbols and time frames into their text form.
        configuration.TypeConverterCache.AddConverter<IInstrument>(new InstrumentCsvConverter());
        configuration.TypeConverterCache.AddConverter<ITimeFrame>(new TimeFrameCsvConverter());
        return configuration;
    }

    /// <summary>
    /// Each bar is projected to a CsvBar, so the columns are CsvBar's properties and Timestamp
    /// arrives as preformatted text.
    /// </summary>
    public static void WriteCsv(Stream stream, IEnumerable<IBar> bars, CancellationToken? cancellationToken = null, CsvConfig? config = null) =>
        WriteCsv(stream, bars.Select(CsvBar.BarSelector), cancellationToken, config);

    public static void WriteCsv<T>(Stream stream, IEnumerable<T> entries, CancellationToken? cancellationToken = null, CsvConfig? config = null)
    {
        config = config ?? new CsvConfig();

        // DeclaredOnly leaves out inherited properties, so only members declared on T itself
        // become columns.
        var desiredProperties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public);
        // T needs a public parameterless constructor, because this sample instance supplies a
        // runtime type for each property's converter lookup.
        var tempRecord = Activator.CreateInstance(typeof(T));
        var converterCache = CreateConfiguration(config).TypeConverterCache;
        // Each property's converter is chosen by the runtime type of its value on the sample
        // instance, or the object converter when that value is null. For CsvBar, Open gets the
        // double converter and Volume the long converter, while Timestamp is null on a new
        // instance and gets the object converter.
        var converters = desiredProperties.Select(pi =>
        {
            var value = pi.GetValue(tempRecord);

            return
                converterCache.GetConverter(value != null
                                                      ? value.GetType()
                                                      : typeof(object));
        });

        // Disposing the StreamWriter also disposes the stream passed in, so the caller cannot use
        // that stream after this method returns.
        using (StreamWriter writer = new(stream))
        using (var csv = CreateWriter(writer, config))
        {
            // Headers are written field by field as the exact property names, not lowercased, and
            // the row is ended with NextRecord.
            if (config.AddHeaders)
            {
                var headers = desiredProperties.Select(p => p.Name);
                foreach(var header in headers)
                {
                    csv.WriteField(header);
                }
                csv.NextRecord();
            }

            foreach (var record in entries)
            {
                int index = 0;

                // Values come in the same property order as the headers, and index pairs each
                // value with the converter picked for that property.
                foreach (var value in desiredProperties.Select(pi => pi.GetValue(record)))
                {
                    csv.WriteField(value, converters.ElementAt(index));
                    ++index;
                }

                csv.NextRecord();

                // Cancellation is checked after each full row, so rows already written stay in the
                // output, and the using blocks still flush and dispose the writer as the exception
                // leaves.
                cancellationToken?.ThrowIfCancellationRequested();
            }
        }
    }

    public static IEnumerable<T> ExtractColumn<T>(string csv, string columnName)
    {
        using (var reader = new StringReader(csv))
        {
            // ToList runs the lazy overload to the end while the StringReader is still open;
            // returning the iterator alone would read from a reader that is already disposed.
            return ExtractColumn<T>(reader, columnName).ToList();
        }
    }

    /// <summary>
    /// Rows are read lazily, one per enumeration step, and the CsvReader is disposed only when
    /// enumeration finishes or the enumerator is disposed.
    /// </summary>
    public static IEnumerable<T> ExtractColumn<T>(TextReader reader, string columnName)
    {
        using (var csv = CreateReader(reader))
        {
            // The header row is read first, so the column is found by name, ignoring case.
            if (csv.Read())
                csv.ReadHeader();
            // An empty input, or one with only a header row, yields nothing. Each field is
            // converted with the registered converters, so T can be IInstrument or ITimeFrame.
            while (csv.Read())
            {
                var element = csv.GetField<T>(columnName);
                yield return element;
            }
        }
    }

    /// <summary>
    /// Flat row shape for bars; its properties define the column headers and values of bar CSV
    /// output.
    /// </summary>
    public class CsvBar
    {
        public string Timestamp { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public long Volume { get; set; }

        /// <summary>
        /// Time is formatted to the minute in the invariant culture, so seconds are dropped: a time
        /// of 14:07:45 is written as 14:07 after the day, month and four-digit year.
        /// </summary>
        internal static CsvBar BarSelector(IBar bar) => new CsvBar
        {
            Timestamp = bar.Time.ToString(CsvConfig.DateTimeTestsFormat, CultureInfo.InvariantCulture),
            High = bar.High,
            Low = bar.Low,
            Close = bar.Close,
            Open = bar.Open,
            Volume = bar.Volume
        };
    }
}
