using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ValbeZa.Plugins.Formatters;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Which instrument properties a derived data series takes from its reference datafeed.
    /// </summary>
    public enum DataSeriesDependency
    {
        None,
        Price,
        Quantity
    }

    public partial class Instrument
    {
        [JsonIgnore]
        [XmlIgnore]
        public DataSeriesDependency DataSeriesIsDependantToReference { get; set; }

        /// <summary>
        /// Whether a futures expiry that is passed rolls on to the next listed contract.
        /// </summary>
        public bool AutoRolloverContracts { get; set; }

        /// <summary>
        /// Decimals shown for prices; -1 leaves them to the tick size.
        /// </summary>
        public int DigitsOverwriteVal { get; set; } = -1;

        /// <summary>
        /// The datafeed that gives this instrument's quotes.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public IDatafeed DefaultDatafeed
        {
            get { return Core?.RealtimeManager?.GetDatafeed(this); }
        }

        [JsonIgnore]
        [XmlIgnore]
        public Guid Provider
        {
            get { return DefaultDatafeed?.DatafeedManager?.Id ?? Guid.Empty; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public bool Initialized => IsValid;

        private int PriceDecimals
        {
            get { return DigitsOverwriteVal >= 0 ? DigitsOverwriteVal : Digits; }
        }

        private IDatafeed DeterminateDefaultDatafeed()
        {
            return DefaultDatafeed;
        }

        /// <summary>
        /// The datafeed whose mapping gives price properties: the account's, else the default one.
        /// </summary>
        private IDatafeed GetPriceDatafeedForUsingInstrumentProperty(out DataSeriesDependency dependencyType, IAccount account)
        {
            dependencyType = DataSeriesIsDependantToReference;
            return account?.Datafeed ?? DefaultDatafeed;
        }

        /// <summary>
        /// The datafeed whose mapping gives quantity properties: the account's, else the default one.
        /// </summary>
        private IDatafeed GetQuantityDatafeedForUsingInstrumentProperty(out DataSeriesDependency dependencyType, IAccount account)
        {
            dependencyType = DataSeriesIsDependantToReference;
            return account?.Datafeed ?? DefaultDatafeed;
        }

        /// <summary>
        /// A derived series reads the properties of the reference datafeed; others read the mapping.
        /// </summary>
        private IDatafeed GetDependableDataFeedForUsingInstrumentProperty(DataSeriesDependency dependencyType)
        {
            return dependencyType == DataSeriesDependency.None ? null : DefaultDatafeed;
        }

        public double GetMappedRawPriceMultiplier(Guid providerId)
        {
            if (_items == null) return 1;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? 1 : item.PriceMultiplier;
        }

        /// <summary>
        /// Instrument types InstrumentState can rebuild.
        /// </summary>
        private bool IsStateImplemented()
        {
            return InstrumentType != InstrumentType.Unknown;
        }

        /// <summary>
        /// Futures carry their expiry month code on the symbol.
        /// </summary>
        private bool ExpiryIsOnSymbol()
        {
            return InstrumentType == InstrumentType.Future;
        }

        /// <summary>
        /// This year's expiries the instrument manager lists for this instrument's symbol.
        /// </summary>
        private IEnumerable<FutureExpiry> GetExpiries()
        {
            return Core?.InstrumentManager?.FuturesExpiries?
                .FirstOrDefault(e => e.Instrument != null && e.Instrument.Symbol == Symbol)?
                .ThisYearExpiryDates;
        }
    }

    /// <summary>
    /// Formats prices with a fixed number of decimals.
    /// </summary>
    internal sealed class FixedDecimalsPriceFormatter : IPriceFormatter
    {
        public static readonly FixedDecimalsPriceFormatter Price0 = new FixedDecimalsPriceFormatter(0);

        private readonly string _format;

        public FixedDecimalsPriceFormatter(int decimals)
        {
            _format = "F" + decimals;
        }

        public string ToFormattedString(double price)
        {
            return price.ToString(_format);
        }
    }

    internal static class InstrumentExtensions
    {
        private const string FuturesMonthCodes = "FGHJKMNQUVXZ";

        /// <summary>
        /// Decimals of a tick size: 0.25 gives 2, 0.0001 gives 4, 1 gives 0.
        /// </summary>
        public static int GetPriceTickDigits(this double tickSize)
        {
            if (tickSize <= 0 || double.IsNaN(tickSize) || double.IsInfinity(tickSize))
                return 0;
            decimal value = Math.Abs((decimal)tickSize);
            int digits = 0;
            while (value != Math.Truncate(value) && digits < 15)
            {
                value *= 10;
                digits++;
            }
            return digits;
        }

        /// <summary>
        /// The futures month letter of a date: January is F, December is Z.
        /// </summary>
        public static char ToFuturesExpiryCode(this DateTime date)
        {
            return date == default(DateTime) ? ' ' : FuturesMonthCodes[date.Month - 1];
        }

        public static string GetMapToDatafeedNameSuffix(this InstrumentMapItem item)
        {
            var baseSymbol = item.GetSymbolWithoutSuffix();
            return baseSymbol == null || item.Symbol == null || !item.Symbol.StartsWith(baseSymbol)
                ? string.Empty
                : item.Symbol.Substring(baseSymbol.Length);
        }
    }
}
