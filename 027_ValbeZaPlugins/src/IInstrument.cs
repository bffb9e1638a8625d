/*
 * Describes a tradable instrument and the calculations around it. This covers its identity and
 * symbols, currency, tick size, point value and margin, exchange and trading hours, and expiry and
 * master-contract links. It also covers price formatting and per-provider mappings. Most
 * per-provider values come in pairs: a GetMappedRaw getter keyed by a provider Guid and a
 * GetMapped getter keyed by an account, sometimes with a datafeed too. Comparison, ordering and
 * cloning come from the inherited equality, comparer, comparable and cloneable interfaces.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins.Formatters;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Because the instrument implements IEqualityComparer and IComparer for its own type, any
    /// instance can be passed as the comparer for collections of instruments.
    /// </summary>
    public interface IInstrument : IEqualityComparer<IInstrument>, IComparable<IInstrument>, IComparer<IInstrument>, ICloneable<IInstrument>
    {
        ICore Core
        {
            get;
        }
        int Id
        {
            get;
        }
        Currencies Currency
        {
            get;
        }
        string Symbol
        {
            get;
        }
        /// <summary>
        /// The symbol at the broker (the master symbol of a contract that has one).
        /// </summary>
        string IBKRSymbol
        {
            get;
        }
        /// <summary>
        /// The symbol with its exchange, one an instrument of the vendor's list.
        /// </summary>
        string VendorSymbol
        {
            get;
        }
        string Name
        {
            get;
        }
        double PointValue
        {
            get;
        }
        double PointValueDynamic
        {
            get;
        }
        double TickSize
        {
            get;
        }
        double NativeTickSize
        {
            get;
        }
        /// <summary>
        /// This and IsTickSizeAutoCalculated and AssignedExchange are the only settable members.
        /// Every other instrument value is read-only through this interface.
        /// </summary>
        bool IsTickSizeFixed
        {
            get;
            set;
        }
        bool IsTickSizeAutoCalculated
        {
            get;
            set;
        }
        double PriceScaleTickSize
        {
            get;
        }
        InstrumentType InstrumentType
        {
            get;
        }
        /// <summary>
        /// Read-only; AssignedExchange further down is a separate, settable value.
        /// </summary>
        Exchanges Exchange
        {
            get;
        }
        /// <summary>
        /// Gives the exchange and current time zones, trading and trade-free hours in both, and
        /// conversion between them.
        /// </summary>
        IExchangeDescription ExchangeDescription
        {
            get;
        }
        int Digits
        {
            get;
        }
        /// <summary>
        /// The instrument's own figures a price formatter reads (its digits); null where there are none.
        /// </summary>
        CompanyInfo DefaultCompanyInfo
        {
            get;
        }
        bool IsValid
        {
            get;
        }

        /// <summary>
        /// The instrument's datafeed gives its ticks.
        /// </summary>
        bool IsTickFeedAvailable
        {
            get;
        }
        /// <summary>
        /// A plain margin value, beside the provider- and account-mapped margins further down.
        /// </summary>
        double Margin
        {
            get;
        }
        string MainSector
        {
            get;
        }
        string DetailSector
        {
            get;
        }
        bool ETF
        {
            get;
        }
        /// <summary>
        /// Expiry is described by a mode, a date and the one-character ExpiryMonthCode.
        /// </summary>
        InstrumentExpiryMode ExpiryMode
        {
            get;
        }
        DateTime Expiry
        {
            get;
        }
        /// <summary>
        /// The broker account on which a position-resolving candidate holds this instrument; null otherwise.
        /// </summary>
        string Account
        {
            get;
        }
        /// <summary>
        /// The open quantity the account holds in this candidate.
        /// </summary>
        int OpenQuantity
        {
            get;
        }
        int HistoricalLayers
        {
            get;
        }
        /// <summary>
        /// Available with or without an account; DefaultOrderSize is declared separately as a
        /// property.
        /// </summary>
        int GetDefaultQuantity();
        int GetDefaultQuantity(IAccount account);
        int DefaultOrderSize
        {
            get;
        }
        string Comment
        {
            get;
        }
        TimeSpan ExtTradingStartDiff
        {
            get;
        }
        TimeSpan TradingStartDiff
        {
            get;
        }
        TimeSpan TradingEndDiff
        {
            get;
        }
        TimeSpan ExtTradingEndDiff
        {
            get;
        }
        char ExpiryMonthCode
        {
            get;
        }
        InstrumentState InstrumentState
        {
            get;
        }
        string ISIN
        {
            get;
        }
        string MasterSymbol
        {
            get;
        }
        /// <summary>
        /// Unlike Exchange, this exchange can be set.
        /// </summary>
        Exchanges AssignedExchange
        {
            get;
            set;
        }
        int MasterInstrumentId
        {
            get;
        }
        string ExtendedSymbol
        {
            get;
        }
        /// <summary>
        /// The master link appears three ways: MasterSymbol, MasterInstrumentId and this
        /// instrument.
        /// </summary>
        IInstrument MasterInstrument
        {
            get;
        }
        /// <summary>
        /// One of three equality-style checks on instruments, beside IsSame and the inherited
        /// Equals(x, y).
        /// </summary>
        bool IsRelatedOrEqual(IInstrument instrument);
        /// <summary>
        /// The attribute carries only a message and no error flag, so existing callers still
        /// compile, with a warning.
        /// </summary>
        [Obsolete("Use PriceFormatter instead, e.g. instrument.PriceFormatter.ToFormattedString(price)")]
        string PriceFormat
        {
            get;
        }

        /// <summary>
        /// A second read-only formatter beside PriceFormatter.
        /// </summary>
        IPriceFormatter PriceFormaterBasic
        {
            get;
        }

        IPriceFormatter PriceFormatter
        {
            get;
        }

        bool NeedDivideDueUsx();
        /// <summary>
        /// The datafeed is optional and defaults to null.
        /// </summary>
        bool AffectedByUsx(IDatafeed datafeed = null);
        double ApplyUsxIfNeeded(double amountPerTick);
        double ConvertToUsdIfNeeded(double contractTickValue);

        double GetCurrencyFactor(Currencies currency);
        string GetCrossRatePair(Currencies currency);


        /// <summary>
        /// The previous and next lookups start from a given date. SearchExpiry instead tests
        /// FutureExpiry values with a caller predicate and returns one.
        /// </summary>
        FutureExpiry GetPreviousExpiry(DateTime fromDate);
        FutureExpiry GetNextExpiry(DateTime fromDate);
        FutureExpiry SearchExpiry(Func<FutureExpiry, bool> predicate);

        /// <summary>
        /// The bars loaded for the instrument in the time frame: those of the chart in front when it
        /// shows them, else none.
        /// </summary>
        IEnumerable<Bar> LoadBars(ITimeFrame timeFrame, out BarsList bars);

        /// <summary>
        /// Rounding comes in four overloads. One takes price only. One takes price with an account,
        /// defaulting to null, for the mapped tick size. One takes price with an explicit tick
        /// size. The last adds order direction and order type to that.
        /// </summary>
        double Round2TickSize(double price);
        double Round2MappedTickSize(double price, IAccount account = null);
        double Round2TickSize(double price, double tickSize);
        double Round2TickSize(double price, double tickSize, OrderDirection direction, OrderType orderType);
        /// <summary>
        /// An int-returning comparison of two prices, separate from the inherited
        /// Compare(IInstrument, IInstrument).
        /// </summary>
        int Compare(double price1, double price2);

        IDatafeed GetDatafeed();

        /// <summary>
        /// Each hours getter has an Original twin. IExchangeDescription documents its plain hours
        /// as current time zone and its Original ones as exchange time zone, and these methods use
        /// the same naming.
        /// </summary>
        ITimePeriod GetTradingHours();
        ITimePeriod GetTradingHoursOriginal();
        ITimePeriod GetExtentedTradingHours();
        ITimePeriod GetExtentedTradingHoursOriginal();
        TimeSpan GetExtentedStart();
        TimeSpan GetTradingStart();
        TimeSpan GetTradingEnd();
        TimeSpan GetExtentedEnd();
        /// <summary>
        /// Takes the moment to test as a parameter, as IsInMarketHours does.
        /// </summary>
        bool IsToFlatten(DateTime now);

        /// <summary>
        /// Symbol mapping per provider Guid: a check for an explicit mapping, the map item, the
        /// full symbol (also in an Explicitly variant), the symbol and its suffix.
        /// </summary>
        bool IsMappingExplicitlySet(Guid providerId);
        InstrumentMapItem GetMapItem(Guid providerId);
        string GetMappedSymbolFullExplicitly(Guid providerId);
        string GetMappedSymbolFull(Guid providerId);
        string GetMappedSymbol(Guid providerId);
        string GetMappedSymbolSuffix(Guid providerId);

        /// <summary>
        /// From here, most settings come as a Raw getter keyed by provider Guid and a getter keyed
        /// by account. They cover margin, stop distance, minimum, maximum and step quantity,
        /// quantity divider, point value, tick size and commission.
        /// </summary>
        double GetMappedRawMargin(Guid providerId);
        double GetMappedMargin(IAccount account);

        int GetMappedRawStopDistance(Guid providerId);
        int GetMappedStopDistance(IAccount account);
        
        int GetMappedRawMinQuantity(Guid providerId);
        int GetMappedMinQuantity(IAccount account);
        
        int GetMappedRawMaxQuantity(Guid providerId);
        int GetMappedMaxQuantity(IAccount account); 
        
        int GetMappedRawMinStepQuantity(Guid providerId);
        int GetMappedMinStepQuantity(IAccount account);
        
        int GetMappedRawQuantityDivider(Guid providerId);
        int GetMappedQuantityDivider(IAccount account);

        double GetMappedRawPointValue(Guid providerId);
        double GetMappedPointValue(IAccount account);

        /// <summary>
        /// Point value also has an overload taking a datafeed and an account together.
        /// </summary>
        double GetMappedPointValue(IDatafeed datafeed, IAccount account);

        double GetMappedRawTickSize(Guid providerId);
        /// <summary>
        /// Tick size adds an optional nullable price, defaulting to null, to both its account and
        /// datafeed overloads.
        /// </summary>
        double GetMappedTickSize(
            IAccount account, 
            double? price = null);

        double GetMappedTickSize(
            IDatafeed datafeed, 
            double? price = null);

        CommissionSettings GetMappedRawCommission(Guid providerId);
        CommissionSettings GetMappedCommission(IAccount account);
        CommissionSettings GetMappedCommission(IDatafeed datafeed, IAccount account);
        /// <summary>
        /// The price multiplier comes by account, by datafeed or by provider Guid, with no
        /// Raw-named variant.
        /// </summary>
        double GetMappedPriceMultiplier(IAccount account);
        double GetMappedPriceMultiplier(IDatafeed datafeed);
        double GetMappedPriceMultiplier(Guid providerId);
        double GetMinStopDistance(IAccount account, int tickSizeMultiplier);
        int AdjustQuantityToAccountRestrictions(int quantity, IAccount account);
        bool IsInMarketHours(DateTime now);
        bool IsDerived { get; }
        bool IsExpiryEquals(DateTime dt);
        bool HasOptionInfo { get; }
        IOptionParameter OptionInfo { get; }
        /// <summary>
        /// The option chains of this instrument as their master.
        /// </summary>
        InstrumentOptionsProvider OptionsProvider { get; }
        string GetDisplayPropertyValue(InstrumentProperty instrumentProperty);
        /// <summary>
        /// A format-string overload beside object.ToString().
        /// </summary>
        string ToString(string format);
        bool IsSame(IInstrument other);
        /// <summary>
        /// The data provider of the instrument's quotes: the id of its datafeed's manager (empty with none connected).
        /// </summary>
        Guid Provider { get; }
        /// <summary>
        /// The instrument is fully described (IsValid): symbol, type and exchange are known.
        /// </summary>
        bool Initialized { get; }
    }
}
