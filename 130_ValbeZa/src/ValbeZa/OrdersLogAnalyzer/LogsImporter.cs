/*
 * Reads an orders log from an .xlsx or .csv file into a list of OrdersLogRecord objects. The Excel
 * path finds each header in per-culture header lists built by LoadLocalizedColumns, so that method
 * must run before any Excel import. A header's position in the chosen list decides which field
 * SetValueByIndex fills. The CSV path instead matches headers to OrdersLogRecord property names by
 * reflection. Both paths send errors to a callback and return whatever rows were finished before a
 * failure. Instruments, time frames and accounts become small nested subclasses that keep only the
 * imported text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins;
using ValbeZa.TradingGui;
using CsvHelper;
using CsvHelper.Configuration;
using JetBrains.Annotations;
using OfficeOpenXml;

namespace ValbeZa.OrdersLogAnalyzer
{
    internal class LogsImporter
    {
        private const int EXCEL_INDEX_SHIFT = 1;
        private const string EXCEL_FILE_EXTENSION = ".xlsx";
        private const string CSV_FILE_EXTENSION = ".csv";

        /// <summary>
        /// en-US is the thread culture during Excel parsing and the culture for CSV parsing. It is
        /// also the first entry in the header lists, so English headers sit in list 0.
        /// </summary>
        private static readonly CultureInfo DefaultCulture = new CultureInfo("en-US");
        /// <summary>
        /// Holds one list per culture, in the order en-US, de-DE, ru-RU. Each list has the header
        /// text of every grid column in the same column order, so a position means the same column
        /// in every list. It stays null until LoadLocalizedColumns runs.
        /// </summary>
        private List<List<string>> _localizedColumns;

        public static string FileFilter
        {
            get { return "OrdersLog (*.xlsx,*.csv)|*.xlsx;*.csv"; }
        }

        public List<OrdersLogRecord> Import(string fileName)
        {
            // The extension comparison is ordinal and case-sensitive, so "LOG.XLSX" or any other
            // extension goes down the CSV path.
            return Path.GetExtension(fileName) == EXCEL_FILE_EXTENSION
                ? ImportFromExcel(File.OpenRead(fileName), ex => { MessageBox.Show(ex.ToString()); })
                : ImportFromCsv(File.OpenRead(fileName), ex => { MessageBox.Show(ex.ToString()); });
        }

        /// <summary>
        /// Builds the header lists. The position of each grid column in the array becomes the index
        /// that SetValueByIndex switches on, so the column order must match cases 0 to 30.
        /// </summary>
        public void LoadLocalizedColumns(DataGridViewColumn[] columns)
        {
            // Position i in this array fills _localizedColumns[i].
            var cultures = new[] {DefaultCulture, new CultureInfo("de-DE"), new CultureInfo("ru-RU")};
            var res = new ResourceManager(typeof (CtlOrdersLog));

            // Each call replaces the lists from any earlier call.
            _localizedColumns = new List<List<string>>();
            foreach (var culture in cultures)
                _localizedColumns.Add(new List<string>());
            foreach (var column in columns)
            {
                for (var i = 0; i < cultures.Length; i++)
                {
                    var culture = cultures[i];
                    // The resource key is the column name plus ".HeaderText", so column "colX"
                    // looks up "colX.HeaderText". ResourceManager falls back to parent and then
                    // neutral resources when a culture has no entry of its own.
                    var header = res.GetString(column.Name + ".HeaderText", culture);
                    _localizedColumns[i].Add(header);
                }
            }
        }

        /// <summary>
        /// Returns the first culture list that contains every file header under exact,
        /// case-sensitive matching, so an all-German header row picks list 1. If no list matches,
        /// FirstOrDefault yields null and ToArray throws. The caller's catch reports that, and no
        /// rows are read.
        /// </summary>
        private string[] GetLocalizedColumns(string[] headers)
        {
            return _localizedColumns
                .FirstOrDefault(c => Array.TrueForAll(headers, h => c.IndexOf(h) >= 0))
                .ToArray();
        }

        private List<OrdersLogRecord> ImportFromExcel(Stream stream, [NotNull] Action<Exception> logger)
        {
            var prevCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = DefaultCulture;
            var result = new List<OrdersLogRecord>();
            try
            {
                using (var excel = new ExcelPackage())
                {
                    excel.Load(stream);
                    var firstWorksheet = excel.Workbook.Worksheets[1];
                    var values = firstWorksheet.Cells.Value as object[,];
                    var rowsCount = values.GetLength(0);
                    var columnsCount = values.GetLength(1);
                    // Reads row 1 across the sheet and turns empty cells into null. Take trims the
                    // result to the used width, so headers line up with data columns.
                    var headers =
                        (firstWorksheet.Cells[1, 1, 1, firstWorksheet.Cells.Columns].Value as object[,])
                            .Cast<object>()
                            .Select(x => x != null ? x.ToString() : null)
                            .Take(columnsCount)
                            .ToArray();
                    // The list is chosen once per file, and every row is then matched against it.
                    var localizedHeaders = GetLocalizedColumns(headers);
                    // Worksheet rows count from 1. Row 1 holds the headers, so data rows run from
                    // 2 through rowsCount.
                    for (var rowIndex = 2; rowIndex <= rowsCount; rowIndex++)
                    {
                        var log = new OrdersLogRecord();
                        for (var headerIndex = 0; headerIndex < headers.Length; headerIndex++)
                        {
                            var header = headers[headerIndex];
                            // Matching ignores case here. A header found at position 9 of the
                            // chosen list is handled by case 9 of SetValueByIndex.
                            var indexOf = localizedHeaders.IndexOf(h => string.Equals(h, header, StringComparison.InvariantCultureIgnoreCase));
                            if (indexOf < 0)
                                logger(new Exception("Unknown column: " + header + "."));
                            else
                            {
                                // headerIndex counts from 0, but worksheet columns count from 1,
                                // hence the +1.
                                var currentValue = firstWorksheet.Cells[rowIndex, headerIndex + 1].Value;
                                SetValueByIndex(indexOf, log, currentValue);
                            }
                        }
                        // A row is added even if some columns were absent, and those fields keep
                        // their default values.
                        result.Add(log);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole import. Rows added before it stay in the result.
                logger(ex);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = prevCulture;
            }
            return result;
        }

        /// <summary>
        /// CSV headers must equal OrdersLogRecord property names, and the localized lists are not
        /// used here. Every field is read as a string and then converted according to the
        /// property's type.
        /// </summary>
        private static List<OrdersLogRecord> ImportFromCsv(Stream stream, [NotNull] Action<Exception> logger)
        {
            var result = new List<OrdersLogRecord>();
            try
            {
                // Properties are looked up once and reused for every row.
                var propertyInfos = typeof (OrdersLogRecord).GetProperties();
                using (var sr = new StreamReader(stream))
                {
                    var configuration = new CsvConfiguration(DefaultCulture);
                    // Replacing CsvHelper's BadDataFound handler means malformed fields are
                    // reported through the logger, and reading goes on instead of throwing.
                    configuration.BadDataFound = ctx =>
                        logger(
                            new Exception(string.Format(
                                "BadData in row: {0}. Field: ({1}-{2}). {3}",
                                ctx.RawRow,
                                ctx.FieldStartPosition,
                                ctx.FieldEndPosition,
                                ctx.RawRecord)));
                    using (var csv = new CsvReader(sr, configuration))
                    {
                        // CsvHelper needs Read followed by ReadHeader before it can access fields
                        // by name. An empty file returns an empty list.
                        if (csv.Read())
                        {
                            if (csv.ReadHeader())
                            {
                                while (csv.Read())
                                {
                                    var record = new OrdersLogRecord();
                                    foreach (var propertyInfo in propertyInfos)
                                    {
                                        object currentValue;
                                        // TryGetField returns false when the file has no column
                                        // for this property, and the property keeps its default.
                                        if (csv.TryGetField(typeof (string), propertyInfo.Name, out currentValue))
                                        {
                                            // This handles a decimal comma. "1,5" becomes "1.5",
                                            // and "1,234.5" is left alone because it already has a
                                            // dot. "1,234" becomes "1.234".
                                            if (propertyInfo.PropertyType == typeof (double))
                                            {
                                                var stringValue = currentValue != null ? currentValue.ToString() : null;
                                                if (!string.IsNullOrWhiteSpace(stringValue) &&
                                                    stringValue.IndexOf(',') >= 0 && stringValue.IndexOf('.') < 0)
                                                    currentValue = stringValue.Replace(',', '.');
                                            }
                                            // These checks ask whether the property type can hold
                                            // the interface, so a property declared as IAccount
                                            // takes the first branch before the generic
                                            // conversions.
                                            if (propertyInfo.PropertyType.IsAssignableFrom(typeof (IAccount)))
                                                currentValue = ConvertToAccount(currentValue);
                                            else if (propertyInfo.PropertyType.IsAssignableFrom(typeof (ITimeFrame)))
                                                currentValue = ConvertToTimeFrame(currentValue);
                                            else if (propertyInfo.PropertyType.IsAssignableFrom(typeof (IInstrument)))
                                                currentValue = ConvertToInstrument(currentValue);
                                            else if (propertyInfo.PropertyType.IsEnum)
                                                currentValue = Enum.Parse(propertyInfo.PropertyType,
                                                    currentValue != null ? currentValue.ToString() : null);
                                            else
                                                currentValue = Convert.ChangeType(currentValue,
                                                    propertyInfo.PropertyType, DefaultCulture);
                                            propertyInfo.SetValue(record, currentValue);
                                        }
                                    }
                                    result.Add(record);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger(ex);
            }
            return result;
        }

        /// <summary>
        /// indexOf is a position in the localized column lists, so it follows the column order
        /// given to LoadLocalizedColumns. An index with no case leaves the record unchanged.
        /// </summary>
        private static void SetValueByIndex(int indexOf, OrdersLogRecord log, object currentValue)
        {
            switch (indexOf)
            {
                case 0:
                    log.Timestamp = ConvertToDateTime(currentValue);
                    break;
                case 1:
                    log.OrdersLogAction = ConvertToEnum<OrdersLogAction>(currentValue);
                    break;
                case 2:
                    log.OrdersLogInitiator = ConvertToEnum<OrdersLogInitiator>(currentValue);
                    break;
                case 3:
                    log.OrderId = ConvertToInt(currentValue);
                    break;
                case 4:
                    log.OrderNumber = currentValue != null ? currentValue.ToString() : null;
                    break;
                case 5:
                    log.Instrument = ConvertToInstrument(currentValue);
                    break;
                case 6:
                    log.TimeFrame = ConvertToTimeFrame(currentValue);
                    break;
                case 7:
                    log.CreationTime = ConvertToDateTime(currentValue);
                    break;
                case 8:
                    log.LastChange = ConvertToDateTime(currentValue);
                    break;
                case 9:
                    log.Price = ConvertToDouble(currentValue);
                    break;
                case 10:
                    log.StopPrice = ConvertToDouble(currentValue);
                    break;
                case 11:
                    log.Quantity = ConvertToInt(currentValue);
                    break;
                case 12:
                    log.FilledQuantity = ConvertToInt(currentValue);
                    break;
                case 13:
                    log.AvgFillPrice = ConvertToDouble(currentValue);
                    break;
                case 14:
                    log.Type = ConvertToEnum<OrderType>(currentValue);
                    break;
                case 15:
                    log.OrderDirection = ConvertToEnum<OrderDirection>(currentValue);
                    break;
                case 16:
                    log.State = ConvertToEnum<OrderState>(currentValue);
                    break;
                case 17:
                    log.Mode = ConvertToEnum<OrderMode>(currentValue);
                    break;
                case 18:
                    log.IsProposal = ConvertToBool(currentValue);
                    break;
                case 19:
                    log.Tif = ConvertToEnum<TimeInForce>(currentValue);
                    break;
                case 20:
                    log.Gtd = ConvertToDateTime(currentValue);
                    break;
                case 21:
                    log.Name = currentValue != null ? currentValue.ToString() : null;
                    break;
                case 22:
                    log.Commission = ConvertToDouble(currentValue);
                    break;
                case 23:
                    log.Account = ConvertToAccount(currentValue);
                    break;
                case 24:
                    log.EntryOrderId = ConvertToInt(currentValue);
                    break;
                case 25:
                    log.FromEntrySignal = currentValue != null ? currentValue.ToString() : null;
                    break;
                case 26:
                    log.DatafeedMessage = currentValue != null ? currentValue.ToString() : null;
                    break;
                case 27:
                    log.DatafeedData = currentValue != null ? currentValue.ToString() : null;
                    break;
                case 28:
                    log.Automated = ConvertToBool(currentValue);
                    break;
                case 29:
                    log.ManuallyConfirmable = ConvertToBool(currentValue);
                    break;
                case 30:
                    log.AdditionalInfo = currentValue != null ? currentValue.ToString() : null;
                    break;
            }
        }

        /// <summary>
        /// Excel date cells may already hold a DateTime. Blank text gives DateTime.MinValue. Other
        /// text is parsed with the current culture, which ImportFromExcel has set to en-US
        /// month-first order.
        /// </summary>
        private static DateTime ConvertToDateTime([CanBeNull] object value)
        {
            if (value is DateTime)
                return (DateTime) value;
            if (string.IsNullOrWhiteSpace(value != null ? value.ToString() : null))
                return DateTime.MinValue;
            return DateTime.Parse(value != null ? value.ToString() : null);
        }

        private static double ConvertToDouble([CanBeNull] object value)
        {
            if (value is double)
                return (double) value;
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Excel numbers usually arrive as double. Convert.ToInt32 rounds them to the nearest even
        /// integer on ties, so 2.5 gives 2 and 3.5 gives 4. Null gives 0.
        /// </summary>
        private static int ConvertToInt([CanBeNull] object value)
        {
            if (value is int)
                return (int) value;
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True" or "False" in any case, treats a nonzero number as true
        /// and returns false for null.
        /// </summary>
        private static bool ConvertToBool([CanBeNull] object value)
        {
            if (value is bool)
                return (bool) value;
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// An empty cell gives null, and value.ToString() then throws, which ends the Excel import.
        /// </summary>
        private static TEnum ConvertToEnum<TEnum>([CanBeNull] object value)
        {
            if (value is TEnum)
                return (TEnum) value;
            return (TEnum) Enum.Parse(typeof (TEnum), value.ToString());
        }

        /// <summary>
        /// Every imported instrument gets the same fixed tick of 0.00001, whatever its symbol.
        /// </summary>
        private static IInstrument ConvertToInstrument(object value)
        {
            return new FakeInstrument(value.ToString()) {IsTickSizeFixed = true, NativeTickSize = 0.00001};
        }

        private static ITimeFrame ConvertToTimeFrame(object value)
        {
            return new FakeTimeFrame(value.ToString());
        }

        private static IAccount ConvertToAccount(object value)
        {
            return new FakeAccount(value.ToString());
        }

        /// <summary>
        /// An Instrument built on a null core that carries only a symbol. Its explicit interface
        /// members report a 0.00001 tick and 5 digits, and every Round2TickSize overload returns
        /// the price unchanged, so logged prices are kept exactly as read. Two instances are equal
        /// when their symbols match, ignoring case under the current culture.
        /// </summary>
        private class FakeInstrument : Instrument, IInstrument
        {
            public FakeInstrument(ICore core)
                : base(core)
            {
            }

            public FakeInstrument([CanBeNull] string symbol)
                : base(null)
            {
                Symbol = symbol;
            }

            double IInstrument.TickSize
            {
                get { return 0.00001; }
            }

            int IInstrument.Digits
            {
                get { return 5; }
            }

            double IInstrument.Round2TickSize(double price)
            {
                return price;
            }

            double IInstrument.Round2TickSize(double price, double tickSize)
            {
                return price;
            }

            double IInstrument.Round2TickSize(double price, double tickSize, OrderDirection direction,
                OrderType orderType)
            {
                return price;
            }

            public override bool Equals([CanBeNull] object obj)
            {
                var instrument = obj as FakeInstrument;
                if (instrument == null)
                    return false;
                return string.Equals(Symbol, instrument.Symbol, StringComparison.CurrentCultureIgnoreCase);
            }

            public override int GetHashCode()
            {
                return Symbol.GetHashCode();
            }
        }

        /// <summary>
        /// An account that holds only the imported name, which ToString returns for display.
        /// </summary>
        private class FakeAccount : Account, IAccount
        {
            public FakeAccount(string name)
            {
                Name = name;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// The base is fixed at one day whatever the text says. ToString returns the imported text,
        /// so the original time-frame label is what gets shown.
        /// </summary>
        private class FakeTimeFrame : TimeFrame, ITimeFrame
        {
            private readonly string _value;

            public FakeTimeFrame([CanBeNull] string value)
                : base(DatafeedHistoryPeriodicity.Day, 1)
            {
                _value = value;
            }

            public override string ToString()
            {
                return _value;
            }
        }
    }
}
