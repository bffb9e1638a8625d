using ValbeZa.Plugins.Formatters;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Orders;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public partial class Instrument : IInstrument, IEqualityComparer<IInstrument>, IComparable<IInstrument>, IComparer<IInstrument>, ICloneable<IInstrument>, ICloneable, IFormattable
    {
        public const int UsdUsxDifference = 100;
        /// <summary>
        /// The largest quantity an order of the instrument can take (the quick trader's quantity field is an int).
        /// </summary>
        public const int MAX_QUANTITY = int.MaxValue;

        private List<InstrumentMapItem> _items;
        private IPriceFormatter _priceFormatter;
        private IPriceFormatter _priceFormatterMain;

        [JsonIgnore]
        [XmlIgnore]
        public ICore Core { get; }

        #region Interface fields

        public int Id { get; set; }
        public Currencies Currency { get; set; }
        public string Symbol { get; set; }
        public string IBKRSymbol => string.IsNullOrEmpty(MasterSymbol) ? Symbol : MasterSymbol;
        public string VendorSymbol => Symbol + ":" + Exchange;
        public string Name { get; set; }

        public double PointValue { get; set; }
        public double PointValueDynamic { get => GetMappedPointValue((IAccount)null); }

        public double NativeTickSize { get; set; }

        public double TickSize
        {
            get
            {
#if UNRESOLVED_API // Core.ExchangeManager (its index exchange) stands nowhere
                var tickSize = GetMappedTickSize();
                // The mapped tick is raised to NativeTickSize when it is smaller, except on the
                // index exchange or when there is no core.
                return Core != null && AssignedExchange != Core.ExchangeManager.IndexExchange &&
#else
                var tickSize = GetMappedTickSize((IAccount)null);
                // The mapped tick is raised to NativeTickSize when it is smaller, except for
                // indexes or when there is no core.
                return Core != null && InstrumentType != InstrumentType.Index &&
#endif
                       Math.Abs(tickSize) < NativeTickSize
                    ? NativeTickSize
                    : tickSize;
            }
        }

        //just for aset manager serialization
        private void SetNativeTickSize()
        {
            // Reads the mapped, possibly raised value, so NativeTickSize can only grow or stay the
            // same through this call.
            NativeTickSize = TickSize;
        }

        public bool IsTickSizeFixed { get; set; }
        public bool IsTickSizeAutoCalculated { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public double PriceScaleTickSize => IsPriceScaleTickSizeCustom
            ? PriceScaleTickSizeOrig
            : TickSize;

        public double PriceScaleTickSizeOrig { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public bool IsPriceScaleTickSizeCustom => PriceScaleTickSizeOrig > double.Epsilon;

        public InstrumentType InstrumentType { get; set; }

        public InstrumentExpiryMode ExpiryMode { get; set; }
        public DateTime Expiry { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Account { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public int OpenQuantity { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public DateTime NextExpiry => ExpiryMode == InstrumentExpiryMode.Manually
            ? Expiry
#if UNRESOLVED_API // Core.MiscServices (its expiry calculator) stands nowhere
            : Core.MiscServices.ExpiryCalculator.GetExpiryDate(Symbol, InstrumentType, DateTime.Now,
                DefaultDatafeed.Id, ExpiryMode);
#else
            : GetNextExpiry(DateTime.Now)?.Expiry ?? Expiry;
#endif

        public bool ETF { get; set; }

        public Exchanges Exchange { get; set; }

        [XmlIgnore]
        [JsonIgnore]
#if UNRESOLVED_API // no GetDescription extension on Exchanges stands in the build
        public IExchangeDescription ExchangeDescription => Exchange.GetDescription();
#else
        public IExchangeDescription ExchangeDescription => Core?.MarketplaceManager?.GetExchangeDescription(Exchange);
#endif

        public string Comment { get; set; }
        public string ISIN { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public string MasterSymbol { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public IInstrument MasterInstrument
        {
            get
            {
                if (MasterInstrumentId == 0 || Core == null)
                    return null;
                return Core.InstrumentManager.GetInstrument(MasterInstrumentId);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int Digits
        {
            get
            {
                var d = TickSize.GetPriceTickDigits();
                // Clamped to 0..9 decimals, matching the 9-digit rounding used by the
                // Round2TickSize methods.
                return Math.Min(Math.Max(0, d), 9);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public CompanyInfo DefaultCompanyInfo => new CompanyInfo(Digits);

        public static int CalculateDigitsOnTickSize(double tickSize)
        {
            var d = tickSize.GetPriceTickDigits();
            return Math.Min(Math.Max(0, d), 9);
        }


        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsValid => Symbol != null
                               && InstrumentType != InstrumentType.Unknown
                               && AssignedExchange != Exchanges.Unknown
                               && IsStateImplemented();

        public bool IsTickFeedAvailable => DefaultDatafeed is IDatafeedTicks;

        public double Margin { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public InstrumentState InstrumentState
        {
            get
            {
                if (!IsStateImplemented())
                    return null;

#if UNRESOLVED_API // ValbeZa.Services.State stands nowhere
                return ValbeZa.Services.State.GetState(InstrumentType);
#else
                return new InstrumentState { Symbol = Symbol, InstrumentType = InstrumentType, OptionParameter = OptionInfo as OptionParameter };
#endif
            }
        }

        public string MainSector { get; set; }
        public string DetailSector { get; set; }

        public int HistoricalLayers { get; set; }

        public Exchanges AssignedExchange { get; set; }

        public int GetDefaultQuantity()
        {
#if UNRESOLVED_API // IPreferenceManager.Account stands nowhere
            var acc = Core.PreferenceManager.Account;

            return GetDefaultQuantity(acc);
#else
            var acc = Core.TradingManager.GetAccount(this);

            return GetDefaultQuantity(acc);
#endif
        }

        public int GetDefaultQuantity(IAccount account)
        {
            return Math.Max(DefaultOrderSize, GetMappedMinQuantity(account));
        }

        public int DefaultOrderSize { get; set; }

        #region Formatters

        [XmlIgnore]
        [JsonIgnore]
        [Obsolete("Use PriceFormatter instead, e.g. instrument.PriceFormatter.ToFormattedString(price)")]
        public string PriceFormat
        {
            get
            {
#if UNRESOLVED_API // IPreferenceManager.PriceDecimalsOverride stands nowhere
                var dec = Core.PreferenceManager.PriceDecimalsOverride;
                return dec < 0 ? "N0" : $"N{dec}";
#else
                var dec = PriceDecimals;
                return dec < 0 ? "N0" : $"N{dec}";
#endif
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public IPriceFormatter PriceFormaterBasic
        {
            get
            {
#if UNRESOLVED_API // IPreferenceManager.PriceDecimalsOverride and Core.Formatters stand nowhere
                var dec = Core.PreferenceManager.PriceDecimalsOverride;
                // A negative decimals override selects the shared zero-decimal formatter. The
                // tick-based formatter is cached on first use and does not follow later TickSize
                // or preference changes until ClearCaches.
                return dec < 0
                    ? Core.Formatters.Price0
                    : (_priceFormatter ?? (_priceFormatter = Core.Formatters.GetPriceFormatter(TickSize, dec)));
#else
                var dec = PriceDecimals;
                // A negative decimals override selects the shared zero-decimal formatter. The
                // tick-based formatter is cached on first use and does not follow later TickSize
                // or preference changes until ClearCaches.
                return dec < 0
                    ? FixedDecimalsPriceFormatter.Price0
                    : (_priceFormatter ?? (_priceFormatter = new FixedDecimalsPriceFormatter(dec)));
#endif
            }
        }


        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public IPriceFormatter PriceFormatter
        {
            get
            {
                // Cached on first access; ClearCaches resets it.
                return
                    _priceFormatterMain ??
                    (_priceFormatterMain = GetPriceFormatterMain()
                    );
            }
        }

        private IPriceFormatter GetPriceFormatterMain()
        {
#if UNRESOLVED_API // IPreferenceManager.PriceDecimalsOverride and Core.Formatters stand nowhere
            var dec = Core.PreferenceManager.PriceDecimalsOverride;
            return dec < 0
                ? Core.Formatters.Price0
                : Core.Formatters.GetPriceFormatter(this, dec);
#else
            var dec = PriceDecimals;
            return dec < 0
                ? FixedDecimalsPriceFormatter.Price0
                : (PriceViewFormatTypeParams ?? PriceViewFormatTypeParameters.Default).CreateFormatter(this);
#endif
        }


        #endregion

        #region Timeslider
        // offsets to calculate backtester timespan values
        public TimeSpan ExtTradingStartDiff { get; set; }
        public TimeSpan TradingStartDiff { get; set; }
        public TimeSpan TradingEndDiff { get; set; }
        public TimeSpan ExtTradingEndDiff { get; set; }

        #endregion

        #region Helpers

        [XmlIgnore]
        [JsonIgnore]
        public char ExpiryMonthCode => Expiry.ToFuturesExpiryCode();

        #endregion

        #region Mapping

        [JsonProperty]
        [XmlIgnore]
        public IEnumerable<InstrumentMapItem> Mappings => _items;

        public PriceViewFormatTypeParameters PriceViewFormatTypeParams { get; set; }

        #endregion

        #region Options

        public IOptionParameter OptionInfo { get; set; }

        public bool IsDerived => DataSeriesIsDependantToReference != DataSeriesDependency.None;

#if UNRESOLVED_API // IOptionParameter has no IsValid
        public bool HasOptionInfo => OptionInfo != null && OptionInfo.IsValid;
#else
        public bool HasOptionInfo => OptionInfo != null && OptionInfo.Strike > 0 && OptionInfo.Expiry != default(DateTime);
#endif

        [JsonIgnore]
        [XmlIgnore]
        public InstrumentOptionsProvider OptionsProvider => new InstrumentOptionsProvider(this);

        #endregion

        public string ExtendedSymbol
        {
            get
            {
                if (!ExpiryIsOnSymbol() || ExpiryMonthCode == ' ')
                    return Symbol;

                return Symbol + "_" + ExpiryMonthCode;
            }
        }
        #endregion

        #region Relations



        public int MasterInstrumentId { get; set; }
        #endregion

        [JsonIgnore]
        [XmlIgnore]
        public object Tag;

        #region Helper Methods

        /// <summary>
        /// Non-instruments use reference equality. Instruments use IsEquals, which also treats
        /// related master and child instruments as equal. GetHashCode keys on Exchange and
        /// Currency, while IsSame compares AssignedExchange and the master id, so equal instruments
        /// are not guaranteed to share a hash.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj is Instrument instrument)
                return IsEquals(instrument, this);
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The anonymous type hashes Symbol, InstrumentType, Exchange and Currency together.
            return new { Symbol, InstrumentType, Exchange, Currency }.GetHashCode();
        }

        public string ToString(string format)
        {
            // format is a template in which every "%Symbol%" is replaced; a null format gives the
            // bare symbol.
            return format == null ? Symbol : format.Replace("%Symbol%", Symbol);
        }

        public string ToString(string format, IFormatProvider provider)
        {
            return format == null ? Symbol : format.Replace("%Symbol%", Symbol);
        }

        public override string ToString()
        {
            return Symbol;
        }

        #endregion

        public Instrument(ICore core)
        {
            Core = core;
        }

        #region Currency Value
        public double GetCurrencyFactor(Currencies currency)
        {
#if UNRESOLVED_API // IPreferenceManager.Account stands nowhere
            var acc = Core.PreferenceManager.Account;

            if (acc == null) return 1;
#else
            var acc = Core.TradingManager.GetAccount(this);

            if (acc == null) return 1;
#endif

#if UNRESOLVED_API // Core.Bars stands nowhere
            return Core.Bars.GetCurrencyFactor(currency, acc.Currency);
#else
            return (double)Core.CurrenciesFactorsProvider.GetFactor(currency, acc.Currency);
#endif
        }
        #endregion


        #region Historical Data


        public IDatafeed GetDatafeed()
        {
#if UNRESOLVED_API // Core.DatafeedManager (LoadFeed) stands nowhere
            return Core.DatafeedManager.LoadFeed(HistoricalStorage);
#else
            return DefaultDatafeed;
#endif
        }
        #endregion

        #region Crossrate

        public string GetCrossRatePair(Currencies currency)
        {
#if UNRESOLVED_API // Core.MiscServices (its cross rates) stands nowhere
            return Core.MiscServices.CrossRates.GetCrossRatePair(currency);
#else
            return GetCrossRatePairEx(currency).ToString();
#endif
        }

        public CurrencyPair GetCrossRatePairEx(Currencies currency)
        {
#if UNRESOLVED_API // Core.MiscServices (its cross rates) stands nowhere
            return Core.MiscServices.CrossRates.GetCrossRatePairEx(currency);
#else
            return new CurrencyPair(Currency, currency);
#endif
        }
        #endregion

        #region Expiry

        public FutureExpiry GetNextExpiry(DateTime fromDate)
        {
            return SearchExpiry(t => fromDate < t.Expiry);
        }

        public FutureExpiry GetPreviousExpiry(DateTime fromDate)
        {
            // The reversed comparer makes this test fromDate > ExpiryDate, so the first listed
            // expiry before fromDate is returned.
            IComparer<DateTime> c = Comparer<DateTime>.Create((x,y) => y.CompareTo(x));
            return SearchExpiry(t => c.Compare(fromDate, t.Expiry) < 0);
        }

        public FutureExpiry SearchExpiry(Func<FutureExpiry, bool> predicate)
        {
            var expiries = GetExpiries();

            if (expiries == null) return null;

            var expiry = expiries.FirstOrDefault(predicate);

            if (expiry != null) return expiry;

            if (!AutoRolloverContracts) return null;

            // When the listed expiries have no match and roll-over is on, later months are probed,
            // at most about five attempts, before giving up with null.
            var maxLookup = 4;
            var month = Expiry.Month - 1;
            var year = Expiry.Year;
            var day = Expiry.Day;
            var prevExpiryDiff = Calendar.GetDateConfig(day).PrevExpiryDiff;
            FutureExpiry newExpiry = null;
            while (newExpiry == null)
            {
                // month is zero-based here: 11 is December, which wraps to January of the next
                // year.
                year += (month == 11) ? 1 : 0;
                month = (month == 11) ? 0 : month + 1;



                // Builds the candidate on the original expiry day, or the month's last day when the
                // month is shorter (a day such as 31 in a 30-day month would throw).
                var rollDate = new DateTime(year, month + 1, Math.Min(day, DateTime.DaysInMonth(year, month + 1)));

                // Steps by prevExpiryDiff until the date falls on Calendar.ExpiryDay; a zero step
                // leaves the date as it is.
                while (prevExpiryDiff != 0 && (rollDate.Year != year || (int)rollDate.DayOfWeek != Calendar.ExpiryDay))
                {
                    rollDate = rollDate.AddDays(prevExpiryDiff);
                }

                rollDate = rollDate.Date + Calendar.ExpiryTime;

                var newExpiries = FutureExpiries.GetExpiries(rollDate, Symbol, InstrumentType);

                newExpiry = newExpiries == null
                    ? null
                    : newExpiries.FirstOrDefault(predicate) ?? newExpiries.FirstOrDefault();

                if (--maxLookup < 0) break;
            }
            return newExpiry;
        }

        /// <summary>
        /// The expiry rule the roll-over follows.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public ExpiryCalendar Calendar => new ExpiryCalendar(Expiry);

        public IEnumerable<Bar> LoadBars(ITimeFrame timeFrame, out BarsList bars)
        {
            var barsData = Core?.BarsData;
            bars = barsData != null && Equals(barsData.Instrument, this) && Equals(barsData.TimeFrame, timeFrame)
                ? barsData[Core.DataSeriesToAttach]?.LoadData(null) ?? new BarsList()
                : new BarsList();
            return bars;
        }

        #endregion

        #region Rounding Methods

        public double Round2TickSize(double price)
        {
            // A fixed tick rounds to the tick's decimal places only. Otherwise the price snaps to
            // the nearest tick multiple: price 10.07 with tick 0.05 gives a remainder of 0.02, so
            // the result is 10.05.
            if(IsTickSizeFixed) 
                price = Math.Round(price, TickSize.GetPriceTickDigits());
            else
                price = price - Math.IEEERemainder(price, TickSize);

            // Final rounding to 9 digits strips floating-point noise from the subtraction.
            return Math.Round(price, 9);
        }

        public double Round2MappedTickSize(double price, IAccount account = null)
        {
            var tickSize = GetMappedTickSize(account, price);
            return Round2TickSize(price, tickSize);
        }

        public double Round2TickSize(double price, double tickSize)
        {
            if (IsTickSizeFixed)
                price = Math.Round(price, tickSize.GetPriceTickDigits());
            else
                price = price - Math.IEEERemainder(price, tickSize);

            return Math.Round(price, 9);
        }

        public double Round2TickSize(double price, double tickSize, OrderDirection direction, OrderType orderType)
        {
            // Buy orders and sell stop-limits round to the nearest tick with midpoints away from
            // zero. Sell orders and buy stop-limits truncate toward zero. Example: price 10.07
            // with tick 0.05 gives 201.4 ticks, so the rounded result is 10.05 and the truncated
            // result is also 10.05, while 10.08 gives 10.10 when rounded and 10.05 when truncated.
            var roundAwayFromZero = direction == OrderDirection.Buy ^ orderType == OrderType.StopLimit;
            var ticks = price / tickSize;
            var rounded = (roundAwayFromZero
                ? Math.Round(ticks, MidpointRounding.AwayFromZero)
                : Math.Truncate(ticks)) * tickSize;
            return Math.Round(rounded, 9);
        }

        public double GetMinStopDistance(IAccount account, int tickSizeMultiplier)
        {
            var tickSize = GetMappedTickSize(account);
            return tickSize * tickSizeMultiplier;
        }

        public int Compare(double price1, double price2)
        {
            var digits = TickSize.GetPriceTickDigits();
            // Compares at the tick's precision, so prices differing by less than half a tick's
            // last digit count as equal.
            return Math.Round(price1, digits).CompareTo(Math.Round(price2, digits));
        }
        #endregion

        #region Market Hours
        public ITimePeriod GetTradingHours()
        {
#if UNRESOLVED_API // IDatafeed has no trading-hours members
            return DefaultDatafeed == null ? null : DefaultDatafeed.GetTradingHours(this);
#else
            // The hours come from the exchange's description, which no datafeed interface gives.
            return ExchangeDescription?.TradingHours;
#endif
        }

        public ITimePeriod GetExtentedTradingHours()
        {
#if UNRESOLVED_API // IDatafeed has no trading-hours members
            return DefaultDatafeed == null ? null : DefaultDatafeed.GetExtendedTradingHours(this);
#else
            return ExchangeDescription?.ExtentedTradingHours;
#endif
        }

        public ITimePeriod GetTradingHoursOriginal()
        {
#if UNRESOLVED_API // IDatafeed has no trading-hours members
            return DefaultDatafeed == null ? null : DefaultDatafeed.GetTradingHoursOriginal(this);
#else
            return ExchangeDescription?.OriginalTradingHours;
#endif
        }

        public ITimePeriod GetExtentedTradingHoursOriginal()
        {
#if UNRESOLVED_API // IDatafeed has no trading-hours members
            return DefaultDatafeed == null ? null : DefaultDatafeed.GetExtendedTradingHoursOriginal(this);
#else
            return ExchangeDescription?.OriginalExtentedTradingHours;
#endif
        }

        public TimeSpan GetExtentedStart()
        {
            return GetExtentedTradingHoursOriginal().StartTime + ExtTradingStartDiff;
        }

        public TimeSpan GetTradingStart()
        {
            return GetTradingHoursOriginal().StartTime + TradingStartDiff;
        }

        public TimeSpan GetTradingEnd()
        {
            return GetTradingHoursOriginal().EndTime + TradingEndDiff;
        }

        public TimeSpan GetExtentedEnd()
        {
            return GetExtentedTradingHoursOriginal().EndTime + ExtTradingEndDiff;
        }

        public bool IsInMarketHours(DateTime now)
        {
            var hoursTp = GetExtentedTradingHours();
#if UNRESOLVED_API // TimePeriod, TimeRange and ITimePeriod.Range stand nowhere
            // The current time is treated as a one-minute window and tested against the extended
            // hours. GetExtentedTradingHours returns null without a default datafeed, and this
            // then throws.
            var time = new TimePeriod(now.TimeOfDay, now.TimeOfDay.Add(1.Minutes()));
            var range = new TimeRange(hoursTp.Range, time);

            return range.Contains(time);
#else
            // The current time is tested against the extended hours. GetExtentedTradingHours
            // returns null without trading hours, and this then throws.
            return hoursTp.IsDateTimeIn(now);
#endif
        }

        public bool IsToFlatten(DateTime now)
        {
            // Compares the flatten lead time with the span from midnight of now to the end of the
            // extended session; the time of day in now is not used.
#if UNRESOLVED_API
            return GetDefaultHoursFlatten(InstrumentType) <= GetExtentedTradingHours().Range.End - now.Date;
#else
            // The flatten lead time per instrument type stands nowhere.
            return false;
#endif
        }
        #endregion


        #region Helper Methods

        public bool IsExpiryEquals(DateTime dt)
        {
            // Equal when within one day either side, so a time-of-day difference does not matter.
            return Math.Abs((dt - Expiry).TotalDays) < 1;
        }

        public string GetDisplayPropertyValue(InstrumentProperty instrumentProperty)
        {
            switch (instrumentProperty)
            {
                case InstrumentProperty.Currency:
                    return Currency.ToString();

                case InstrumentProperty.Symbol:
                    return Symbol;

                case InstrumentProperty.Expiry:
                    // Years outside 1000..9999 mean no usable expiry is set, so nothing is
                    // displayed.
                    return Expiry.Year > 9999 || Expiry.Year < 1000
                        ? null
                        : Expiry.ToShortDateString();

                case InstrumentProperty.InstrumentType:
                    return InstrumentType.ToString();

                case InstrumentProperty.Exchange:
#if UNRESOLVED_API // no ToShortcutString extension on Exchanges stands in the build
                    return Exchange.ToShortcutString();
#else
                    return Exchange.ToString();
#endif

                case InstrumentProperty.ISIN:
                    return ISIN;

                case InstrumentProperty.MasterInstrument:
                    return MasterInstrument == null ? string.Empty : MasterInstrument.Symbol;

                case InstrumentProperty.MainSector:
                    return MainSector;

                case InstrumentProperty.DetailSector:
                    return DetailSector;

                default:
                    return null;
            }
        }
        #endregion

        #region Mappings

        public InstrumentMapItem GetMapItem(Guid providerId)
        {
            if (_items == null)
                return null;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);
            return item;
        }

        public bool IsMappingExplicitlySet(Guid providerId)
        {
            if (_items == null) return false;


            var item = _items.FirstOrDefault(m => (m.DatafeedId == providerId));


            return item != null;
        }

        public string GetMappedSymbolFullExplicitly(Guid providerId)
        {
            if (_items == null) return Symbol;


            var item = _items.FirstOrDefault(m => (m.DatafeedId == providerId));


            // Returns null when no mapping exists for the provider, but the bare Symbol when there
            // are no mappings at all.
            return item == null ? default : $"{item.Symbol},{item.Margin},{item.StopDistance},{item.MinQuantity},{item.MaxQuantity},{item.QuantityDivider},{item.PointValue},{item.Commission},{item.PriceMultiplier},{item.TickSize}";
        }


        public string GetMappedSymbolFull(Guid providerId)
        {
            if (_items == null) return $"{Symbol},{Margin}";


            var item = _items.FirstOrDefault(m => (m.DatafeedId == providerId));


            // Without a mapping only symbol and margin are emitted. With one, all ten raw fields
            // are written in a fixed comma-separated order that readers depend on.
            return item == null ? $"{Symbol},{Margin}" : $"{item.Symbol},{item.Margin},{item.StopDistance},{item.MinQuantity},{item.MaxQuantity},{item.QuantityDivider},{item.PointValue},{item.Commission},{item.PriceMultiplier},{item.TickSize}";
        }

        public string GetMappedSymbol(Guid providerId)
        {
            if (_items == null) return Symbol;


            var item = _items.FirstOrDefault(m => (m.DatafeedId == providerId));


            return item == null
                ? Symbol
                : $"{item.Symbol}";
        }

        public string GetMappedSymbolSuffix(Guid providerId)
        {
            // With no mappings at all this returns the Symbol, while a missing provider entry
            // gives an empty suffix.
            if (_items == null) return Symbol;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item != null ? $"{item.GetMapToDatafeedNameSuffix()}" : "";
        }

        public static bool IsMappedSymbolSuffixIsContinuousContract(string suffix) => suffix == "C";
        public static bool IsMappedSymbolSuffixIsBackAdjusted(string suffix) => suffix == "B";
        /// <summary>
        /// Throws on a null suffix.
        /// </summary>
        public static bool IsMappedSymbolSuffixIsFrontMonth(string suffix) => suffix.Contains("-");

        public double GetMappedRawMargin(Guid providerId)
        {
            if (_items == null) return Margin;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? Margin : item.Margin;
        }

        private double GetMappedMargin(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            // Uses the live datafeed's values when one is available, and otherwise the stored
            // mapping for the provider and account.
            var marginOrig =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawMargin)
                    : datafeed.GetRawMargin(Symbol);
#else
                GetMappedRawMargin(providerId);
#endif

            var margin = ApplyUsxIfNeeded(marginOrig);

            return margin;
        }

        public double GetMappedMargin(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetPriceDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);

            var value = GetMappedMargin(providerId, datafeed, account);

            // Negative margins are reported as 0.
            return value > 0 ? value : 0;
        }

        public int GetMappedRawStopDistance(Guid providerId)
        {
            // The Raw* getters fall back to 1 for stop distance and quantities, to the
            // instrument's own Margin, PointValue and NativeTickSize, and to null for commission.
            if (_items == null) return 1;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? 1 : item.StopDistance;
        }

        private int GetMappedStopDistance(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var value =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawStopDistance)
                    : datafeed.GetStopDistance(Symbol);
#else
                GetMappedRawStopDistance(providerId);
#endif

            return value;
        }

        public int GetMappedStopDistance(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetPriceDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);

            var value = GetMappedStopDistance(providerId, datafeed, account);
            return value;
        }

        public void SetMappedStopDistance(Guid providerId, int stopdistance)
        {
            // Throws when no mappings are set; only existing entries are updated and none is
            // created.
            _items.Where(m => m.DatafeedId == providerId).ForEach(m => m.StopDistance = stopdistance);
        }

        public int GetMappedRawMinQuantity(Guid providerId)
        {
            if (_items == null) return 1;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? 1 : item.MinQuantity;
        }

        public int GetMappedRawMaxQuantity(Guid providerId)
        {
            if (_items == null) return 1;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            // A max of zero or less is treated as unlimited. With no mappings at all, though, the
            // result is 1, not unlimited.
            return item == null || item.MaxQuantity < 1 ? int.MaxValue : item.MaxQuantity;
        }

        private int GetMappedMinQuantity(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var value =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawMinQuantity)
                    : datafeed.GetMinQuantity(Symbol);
#else
                GetMappedRawMinQuantity(providerId);
#endif

            return value;
        }

        public int GetMappedMinQuantity(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetQuantityDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);

            var value = GetMappedMinQuantity(providerId, datafeed, account);

            return value;
        }


        private int GetMappedMaxQuantity(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var value =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawMaxQuantity)
                    : datafeed.GetMaxQuantity(Symbol);
#else
                GetMappedRawMaxQuantity(providerId);
#endif

            // A zero from the provider means unlimited, not a limit of zero.
            return value == 0 ? int.MaxValue : value;
        }

        public int GetMappedMaxQuantity(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetQuantityDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);

            var value = GetMappedMaxQuantity(providerId, datafeed, account);
            return value;
        }

        public int GetMappedRawQuantityDivider(Guid providerId)
        {
            if (_items == null) return 1;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? 1 : item.QuantityDivider;
        }


        private int GetMappedQuantityDivider(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var value =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawQuantityDivider)
                    : datafeed.GetQuantityDivider(Symbol);
#else
                GetMappedRawQuantityDivider(providerId);
#endif

            return value;
        }

        public int GetMappedQuantityDivider(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetQuantityDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);

            var value = GetMappedQuantityDivider(providerId, datafeed, account);
            return value;
        }

        public double GetMappedRawPointValue(Guid providerId)
        {
            if (_items == null) return PointValue;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? PointValue : item.PointValue;
        }

        public double GetMappedPointValue(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var datafeedId = GetPriceDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);
            return GetMappedPointValue(datafeedId, datafeed, account);
        }

        public double GetMappedPointValue(IDatafeed datafeed, IAccount account)
        {
            return GetMappedPointValue(datafeed.DatafeedManager.MappingsId, datafeed, account);
        }

        private double GetMappedPointValue(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var pointvalueOrig =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawPointValue)
                    : datafeed.GetPointValue(Symbol);
#else
                GetMappedRawPointValue(providerId);
#endif

            var pointvalue = ApplyUsxIfNeeded(pointvalueOrig);

            return pointvalue;
        }


        public CommissionSettings GetMappedRawCommission(Guid providerId)
        {
            if (_items == null) return null;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? null : item.Commission;
        }

        public CommissionSettings GetMappedCommission(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetPriceDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);
            return GetMappedCommission(providerId, datafeed, account);
        }

        public CommissionSettings GetMappedCommission(IDatafeed datafeed, IAccount account)
        {
            return GetMappedCommission(datafeed.DatafeedManager.MappingsId, datafeed, account);
        }

        private CommissionSettings GetMappedCommission(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var commission =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawCommission)
                    : datafeed.GetCommission(Symbol);
#else
                GetMappedRawCommission(providerId);
#endif

            return commission;
        }

        public double GetMappedPriceMultiplier(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var datafeedId = GetPriceDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);
            return GetMappedPriceMultiplier(datafeedId, datafeed, account);
        }

        public double GetMappedPriceMultiplier(IDatafeed datafeed)
        {
            return GetMappedPriceMultiplier(datafeed.DatafeedManager.MappingsId, datafeed, null);
        }

        public double GetMappedPriceMultiplier(Guid providerId)
        {
#if UNRESOLVED_API // Core.DatafeedManager (AvailableFeeds) stands nowhere
            return GetMappedPriceMultiplier(providerId, Core.DatafeedManager.AvailableFeeds[providerId], null);
#else
            return GetMappedPriceMultiplier(providerId, null, null);
#endif
        }

        private double GetMappedPriceMultiplier(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var value =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawPriceMultiplier)
                    : datafeed.GetPriceMultiplier(Symbol);
#else
                GetMappedRawPriceMultiplier(providerId);
#endif

            return value;
        }

#if UNRESOLVED_API // IPreferenceManager.UsxDividePrices, IDatafeed.UsxDividePrices and IsUsxSymbol stand nowhere
        public bool NeedDivideDueUsx() => HasUSXSupportProperty() && Core.PreferenceManager.UsxDividePrices && Symbol.IsUsxSymbol();
#else
        public bool NeedDivideDueUsx() => AffectedByUsx();
#endif

        public bool AffectedByUsx(IDatafeed datafeed = null)
        {
#if UNRESOLVED_API // IPreferenceManager.UsxDividePrices, IDatafeed.UsxDividePrices and IsUsxSymbol stand nowhere
            // A given datafeed's own USX flag overrides the global preference.
            return HasUSXSupportProperty() && (datafeed == null ? Core.PreferenceManager.UsxDividePrices : datafeed.UsxDividePrices) && Symbol.IsUsxSymbol();
#else
            // The mapping of the given datafeed, or of the default one, tells whether its prices
            // come in USX.
            return GetMapItem((datafeed ?? DefaultDatafeed)?.DatafeedManager.MappingsId ?? Guid.Empty)?.IsUsx() == true;
#endif
        }

        public double ApplyUsxIfNeeded(double value)
        {
            // USX values are divided by 100. Example: a margin of 5000 becomes 50.
            return !AffectedByUsx() ? value : value / (double)UsdUsxDifference;
        }

        public double ConvertToUsdIfNeeded(double value)
        {
            return ApplyUsxIfNeeded(value);
        }

        public double GetMappedRawTickSize(Guid providerId)
        {
            if (_items == null) return NativeTickSize;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? NativeTickSize : item.TickSize;
        }

        public double GetMappedTickSize(IAccount account, double? price = null)
        {
            DataSeriesDependency dependencyType;
            var datafeedId = GetPriceDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);
            return GetMappedTickSize(datafeedId, datafeed, price);
        }

        public double GetMappedTickSize(IDatafeed datafeed, double? price = null)
        {
            return GetMappedTickSize(datafeed.DatafeedManager.MappingsId, datafeed, price);
        }

        private double GetMappedTickSize(Guid providerId, IDatafeed datafeed, double? price = null)
        {
            var ticksizeOrig =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, Core.PreferenceManager.Account).ValueOrigDefault(i => i.RawMinimumTick)
                    : datafeed.GetMinimumTick(Symbol);
#else
                GetMappedRawTickSize(providerId);
#endif

            // The tick goes through the same USX division as margin and point value, so all three
            // stay in one price unit.
            var ticksize = ConvertToUsdIfNeeded(ticksizeOrig);

            if (IsTickSizeAutoCalculated)
            {
                if (price == null || price <= double.Epsilon)
                {
#if UNRESOLVED_API // Core.DatafeedManager, Core.TimingManager and Core.Bars stand nowhere
                    var datafeedLocal = Core.DatafeedManager.LoadFeed(HistoricalStorage);
                    var bartype = Core.TimingManager.GetByDefaultBarType(HistoricalPeriodicity);
                    // When no positive price is passed, the last close from the historical storage
                    // is used as the reference price for auto-calculating the tick.
                    price = Core.Bars.GetClosingData(this, Calendar.Default, bartype, HistoricalInterval, bartype.IsBid());
#else
                    // When no positive price is passed, the last daily close from the history
                    // manager is used as the reference price for auto-calculating the tick.
                    var history = Core?.HistoryManager?.GetHistoryAsync(new DatafeedHistoryRequest(this, TimeFrame.Day1, 1))
                        .ContinueWith(t => t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? t.Result : null).Result;
                    if (history != null && history.Count > 0)
                        price = history[history.Count - 1].Close;
#endif
                }

                // Picks the finest power-of-ten tick that still keeps price / tick within int
                // range. Example: price 2500 starts at digit 3 and tries 0.001, 0.0001 and so on
                // down to 1e-8; the last candidate that passes wins, so a price of 2500 ends at
                // 1e-8.
                var startDigit = 7;
                if (price >= 10000) startDigit = 2;
                else if (price >= 1000) startDigit = 3;
                else if (price >= 100) startDigit = 4;
                else if (price >= 10) startDigit = 5;
                else if (price >= 1) startDigit = 6;

                for (var i = startDigit; i < 9; i++)
                {
                    var tickcandidate = Math.Pow(10, -i);

                    // Stops before a candidate whose tick count would overflow int; the previously
                    // accepted candidate stays.
                    if (price / tickcandidate > int.MaxValue)
                        break;

                    ticksize = tickcandidate;
                }
            }

            // Fallback for a mapped tick that is zero, negative, NaN or +infinity, using the same
            // power-of-ten search as the auto-calculated path. A null price matches none of the
            // thresholds and keeps startDigit 7.
            if (ticksize <= 0 || double.IsNaN(ticksize) || double.IsPositiveInfinity(ticksize))
            {
                var startDigit = 7;
                if (price >= 10000) startDigit = 2;
                else if (price >= 1000) startDigit = 3;
                else if (price >= 100) startDigit = 4;
                else if (price >= 10) startDigit = 5;
                else if (price >= 1) startDigit = 6;

                for (var i = startDigit; i < 9; i++)
                {
                    var tickcandidate = Math.Pow(10, -i);

                    if (price / tickcandidate > int.MaxValue)
                        break;

                    ticksize = tickcandidate;
                }
            }

            return ticksize;
        }

        public int GetMappedRawMinStepQuantity(Guid providerId)
        {
            if (_items == null) return 1;

            var item = _items.FirstOrDefault(m => m.DatafeedId == providerId);

            return item == null ? 1 : item.MinStepQuantity;
        }

        private int GetMappedMinStepQuantity(Guid providerId, IDatafeed datafeed, IAccount account)
        {
            var value =
#if UNRESOLVED_API // Core.MiscServices and the datafeed's per-symbol values stand nowhere
                datafeed == null
                    ? Core.MiscServices.Instrument.GetMapItem(providerId, account).ValueOrigDefault(i => i.RawMinStepQuantity)
                    : datafeed.GetMinStepQuantity(Symbol);
#else
                GetMappedRawMinStepQuantity(providerId);
#endif

            return value;
        }

        public int GetMappedMinStepQuantity(IAccount account)
        {
            DataSeriesDependency dependencyType;
            var providerId = GetQuantityDatafeedForUsingInstrumentProperty(out dependencyType, account)?.DatafeedManager.MappingsId ?? Guid.Empty;
            var datafeed = GetDependableDataFeedForUsingInstrumentProperty(dependencyType);

            var value = GetMappedMinStepQuantity(providerId, datafeed, account);

            return value;
        }

        public void SetMappedMinQuantity(Guid providerId, int minQuantity)
        {
            _items.Where(m => m.DatafeedId == providerId).ForEach(m => m.MinQuantity = minQuantity);
        }

        public void SetMappedMinStepQuantity(Guid providerId, int minStpQuantity)
        {
            _items.Where(m => m.DatafeedId == providerId).ForEach(m => m.MinStepQuantity = minStpQuantity);
        }

        #endregion

        public int AdjustQuantityToAccountRestrictions(int quantity, IAccount account)
        {
            var symbolMinQnty = GetMappedMinQuantity(account);
            var symbolQntyDivider = GetMappedQuantityDivider(account);

            // Only positive quantities below the minimum are raised to it; 0 and negatives pass
            // through unchanged.
            quantity = symbolMinQnty > quantity && quantity > 0 ? symbolMinQnty : quantity;
            // Truncates down to a multiple of the divider. Example: quantity 27 with divider 5
            // becomes 25. A divider of 0 throws.
            quantity -= quantity % symbolQntyDivider;

            return quantity;
        }


        #region Mapping items operations

        public void InsertMapItems(IEnumerable<InstrumentMapItem> mapItems)
        {
            if (mapItems == null)
                throw new ArgumentException("mapItems");

            // Incoming items replace existing ones with the same datafeed id. Duplicates within
            // mapItems itself are all kept.
            var ids = mapItems.Select(t => t.DatafeedId).ToList();
            var q = (_items ?? new List<InstrumentMapItem>()).Where(t => !ids.Contains(t.DatafeedId));

            _items = q.Concat(mapItems).ToList();
        }

        public void InsertMapItem(InstrumentMapItem mapItem)
        {
            _items = (GetMap() ?? new List<InstrumentMapItem>()).Where(t => t.DatafeedId != mapItem.DatafeedId).Concat(new[] { mapItem }).ToList();
        }

        public IEnumerable<InstrumentMapItem> GetMap()
        {
            return _items;
        }

        public void RemoveMapItem(Guid providerId)
        {
            _items = _items.Where(t => t.DatafeedId != providerId).ToList();
        }
        #endregion

        #region Datafeeds

        public IDatafeed GetActiveDataFeed()
        {
            return DeterminateDefaultDatafeed();
        }

        private static Guid GetProviderId(IAccount account)
        {
#if UNRESOLVED_API // IAccount.TradingConnectionId and a static Core.Instance stand nowhere
            // Accounts without a trading connection use the shared connection-less mapping id.
            return account.TradingConnectionId == null || account.TradingConnectionId == Guid.Empty
                ? ValbeZa.Core.Instance.InstrumentManager.ConnectionLessInstrumentMappingId
                : (Guid)account.TradingConnectionId;
#else
            // Accounts without a datafeed use the empty mapping id.
            return account.Datafeed?.DatafeedManager.MappingsId ?? Guid.Empty;
#endif
        }

        private static IDatafeed GetDatafeed(IAccount account)
        {
#if UNRESOLVED_API // a static Core.Instance (its DatafeedManager.AvailableFeeds) stands nowhere
            var providerId = GetProviderId(account);

            return ValbeZa.Core.Instance.DatafeedManager.AvailableFeeds[providerId];
#else
            return account.Datafeed;
#endif
        }
        #endregion

        public static bool operator ==(Instrument inst1, Instrument inst2)
        {
            return IsEquals(inst1, inst2);
        }

        public static bool operator !=(Instrument inst1, Instrument inst2)
        {
            return !IsEquals(inst1, inst2);
        }

        public bool Equals(IInstrument x, IInstrument y)
        {
            // Equality here is by hash code only, so two instruments with the same Symbol,
            // InstrumentType, Exchange and Currency compare equal.
            return x != null && y != null && x.GetHashCode() == y.GetHashCode();
        }

        public int GetHashCode(IInstrument obj)
        {
            return obj.GetHashCode();
        }

        public static bool IsEquals(IInstrument x, IInstrument y)
        {
            var case1 = ReferenceEquals(x, y);

            // Reference-equal instances, including two nulls, are equal. Otherwise both must be
            // non-null and either identical in key fields or related through the master
            // instrument.
            if (!case1 && x != null && y != null)
                return x.IsSame(y) || x.IsRelatedOrEqual(y);

            return case1;
        }

        public bool IsSame(IInstrument other)
        {
            if (other == null)
                return false;
            return Symbol == other.Symbol
                && InstrumentType == other.InstrumentType
                && AssignedExchange == other.AssignedExchange && MasterInstrumentId == other.MasterInstrumentId;
        }

        public bool IsRelatedOrEqual(IInstrument y)
        {
            // Only an instrument that has a master link can be related to another.
            if (MasterSymbol == null && MasterInstrumentId == 0)
                return false;

            return (Symbol == y.Symbol && InstrumentType == y.InstrumentType
                   && Exchange == y.Exchange &&
                    (MasterSymbol == y.Symbol || MasterInstrumentId == y.Id));
        }

        public IInstrument Clone()
        {
            var clone = (Instrument)MemberwiseClone();
            // The mappings are deep-copied; the other properties are copied as they are.
            clone._items = null;
            if (_items != null)
                clone.InsertMapItems(_items.Select(o => o.Clone()));

            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public int CompareTo(IInstrument other)
        {
            return Compare(this, other);
        }

        public int Compare(IInstrument x, IInstrument y)
        {
            // Nulls sort first. The order then goes by symbol, type, assigned exchange, master
            // symbol and master id.
            if (x == null && y == null)
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            var symbolComparison = string.CompareOrdinal(x.Symbol, y.Symbol);
            if (symbolComparison != 0)
                return symbolComparison;

            var typeComparison = x.InstrumentType.CompareTo(y.InstrumentType);
            if (typeComparison != 0)
                return typeComparison;

            var exchangeComparison = x.AssignedExchange.CompareTo(y.AssignedExchange);
            if (exchangeComparison != 0)
                return exchangeComparison;

            var masterSymbolComparison = string.Compare(x.MasterSymbol, y.MasterSymbol);
            if (masterSymbolComparison != 0)
                return masterSymbolComparison;

            return x.MasterInstrumentId.CompareTo(y.MasterInstrumentId);
            
        }

        public void ClearCaches()
        {
            // Dropping _items also removes all mappings, not only the cached formatters.
            _items = null;
            _priceFormatter = null;
            _priceFormatterMain = null;
        }

        public void ValidateState()
        {
            if (PriceViewFormatTypeParams == null
                || !PriceViewFormatTypeParams.ValidateState())
                PriceViewFormatTypeParams = new PriceViewFormatTypeParameters();

            // -1 is the lowest allowed value for the digits override; anything lower is raised to
            // it.
            DigitsOverwriteVal = Math.Max(DigitsOverwriteVal, -1);
        }

        public class PriceViewFormatTypeParameters
        {
            internal static readonly PriceViewFormatTypeParameters Default = new PriceViewFormatTypeParameters();

            [JsonIgnore]
            public virtual PriceViewFormatType Type => PriceViewFormatType.Default;

            public virtual IPriceFormatter CreateFormatter(Instrument instrument)
            {
                return instrument.PriceFormaterBasic;
            }

            public virtual bool ValidateState()
            {
                return true;
            }

            public override bool Equals(object obj)
            {
                // All base parameter instances are interchangeable, so every object of this type
                // or a derived one compares equal and the hash is constant.
                return obj is PriceViewFormatTypeParameters;
            }

            public override int GetHashCode()
            {
                return 0;
            }
        }

        public sealed class FractionalPriceViewFormatTypeParameters : PriceViewFormatTypeParameters
        {
            private byte _displayFormat, _decimals;

            [JsonIgnore]
            public override PriceViewFormatType Type => PriceViewFormatType.Fractional;
            public byte DisplayFormat
            {
                get { return _displayFormat; }
                set
                {
                    if (value > 3)
                        throw new ArgumentOutOfRangeException("value");

                    _displayFormat = value;
                }
            }

            public byte Decimals
            {
                get { return _decimals; }
                set
                {
                    if (value > 6)
                        throw new ArgumentOutOfRangeException("value");

                    _decimals = value;
                }
            }

            public override IPriceFormatter CreateFormatter(Instrument instrument)
            {
#if UNRESOLVED_API // a static Core.Instance (its Formatters) stands nowhere
                var value = ValbeZa.Core.Instance.Formatters.GetFractionalPriceFormatter(
                    instrument.Symbol, instrument.InstrumentType, DisplayFormat, Decimals);
#else
                var value = FractionalPriceFormatter.IsValidDisplayFormat(DisplayFormat) && FractionalPriceFormatter.IsValidDecimals(Decimals)
                    ? new FractionalPriceFormatter(DisplayFormat, Decimals)
                    : null;
#endif

                // Falls back to the basic formatter when no fractional formatter exists for this
                // symbol and type.
                return value ?? base.CreateFormatter(instrument);
            }

            public override bool ValidateState()
            {
                // Must match the setter limits so that deserialized state outside them is replaced
                // with the defaults.
                return 3 >= DisplayFormat && 6 >= Decimals;
            }

            public override bool Equals(object obj)
            {
                var f = obj as FractionalPriceViewFormatTypeParameters;

                if (f == null)
                    return false;

                return Decimals == f.Decimals && DisplayFormat == f.DisplayFormat;
            }

            public override int GetHashCode()
            {
                return unchecked(((int)Decimals * 31) ^ (((int)DisplayFormat * 31) << 10));
            }
        }

        public enum PriceViewFormatType : byte
        {
            Default,
            Fractional,
        }
    }
}
