/*
 * Defines protobuf-net data contracts for an information exchange. An InformationRequest carries a
 * required id and any mix of optional sub-request messages, and an InformationReport carries an
 * id, a numeric status, optional text and matching optional sub-reports. Each property wraps a
 * private field, and the ProtoMember tag number, not the property name, identifies it on the wire,
 * so tags must stay fixed for peers to keep reading each other. The accounts report nests as a
 * tree of brokerages, sales series and accounts, each level a get-only list the serializer fills
 * in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WebAPI_1
{
    /// <summary>
    /// Both [Serializable] and ProtoContract are applied, so the type can go through .NET
    /// serialization as well as protobuf-net; the ProtoContract Name is the message name, not the
    /// class name.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"InformationRequest")]
    public class InformationRequest : IExtensible
    {
        /// <summary>
        /// Backing field with no initializer, so a new request starts at id 0 until set.
        /// </summary>
        private uint _id;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, so the id is always on
        /// the wire. Reports also carry a required uint id at tag 1, but these classes do not link
        /// the two values.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The initializer and DefaultValue must agree. A value equal to DefaultValue is not
        /// written, and an absent field leaves the initializer in place, so false round-trips only
        /// because both say false.
        /// </summary>
        private bool _subscribe = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(2, IsRequired = false, Name = @"subscribe", DataFormat = DataFormat.Default)]
        public bool subscribe
        {
            get { return _subscribe; }
            set { _subscribe = value; }
        }

        /// <summary>
        /// Each sub-request property defaults to null, and null means the field is left off the
        /// wire and reads back as null. Nothing here stops several sub-requests being set at once;
        /// each non-null one is written under its own tag.
        /// </summary>
        private AccountsRequest _accounts_request = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"accounts_request", DataFormat = DataFormat.Default)]
        public AccountsRequest accounts_request
        {
            get { return _accounts_request; }
            set { _accounts_request = value; }
        }

        private SymbolResolutionRequest _symbol_resolution_request = null;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"symbol_resolution_request", DataFormat = DataFormat.Default)]
        public SymbolResolutionRequest symbol_resolution_request
        {
            get { return _symbol_resolution_request; }
            set { _symbol_resolution_request = value; }
        }

        private LastStatementBalancesRequest _last_statement_balances_request = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"last_statement_balances_request", DataFormat = DataFormat.Default)]
        public LastStatementBalancesRequest last_statement_balances_request
        {
            get { return _last_statement_balances_request; }
            set { _last_statement_balances_request = value; }
        }

        private CurrencyRatesRequest _currency_rates_request = null;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"currency_rates_request", DataFormat = DataFormat.Default)]
        public CurrencyRatesRequest currency_rates_request
        {
            get { return _currency_rates_request; }
            set { _currency_rates_request = value; }
        }

        private SessionInformationRequest _session_information_request = null;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"session_information_request", DataFormat = DataFormat.Default)]
        public SessionInformationRequest session_information_request
        {
            get { return _session_information_request; }
            set { _session_information_request = value; }
        }

        /// <summary>
        /// Tags here jump from 7 to 13. The numbers are wire identifiers, so reusing or renumbering
        /// one would make peers read this field as something else.
        /// </summary>
        private HistoricalOrdersRequest _historical_orders_request = null;
        [DefaultValue(null)]
        [ProtoMember(13, IsRequired = false, Name = @"historical_orders_request", DataFormat = DataFormat.Default)]
        public HistoricalOrdersRequest historical_orders_request
        {
            get { return _historical_orders_request; }
            set { _historical_orders_request = value; }
        }

        private SymbolsByUnderlyingRequest _symbols_by_underlying_request = null;
        [DefaultValue(null)]
        [ProtoMember(14, IsRequired = false, Name = @"symbols_by_underlying_request", DataFormat = DataFormat.Default)]
        public SymbolsByUnderlyingRequest symbols_by_underlying_request
        {
            get { return _symbols_by_underlying_request; }
            set { _symbols_by_underlying_request = value; }
        }

        private ChildSymbolsRequest _child_symbols_request = null;
        [DefaultValue(null)]
        [ProtoMember(15, IsRequired = false, Name = @"child_symbols_request", DataFormat = DataFormat.Default)]
        public ChildSymbolsRequest child_symbols_request
        {
            get { return _child_symbols_request; }
            set { _child_symbols_request = value; }
        }

        private AtTheMoneyStrikeRequest _at_the_money_strike_request = null;
        [DefaultValue(null)]
        [ProtoMember(16, IsRequired = false, Name = @"at_the_money_strike_request", DataFormat = DataFormat.Default)]
        public AtTheMoneyStrikeRequest at_the_money_strike_request
        {
            get { return _at_the_money_strike_request; }
            set { _at_the_money_strike_request = value; }
        }

        private StrategyDefinitionRequest _strategy_definition_request = null;
        [DefaultValue(null)]
        [ProtoMember(17, IsRequired = false, Name = @"strategy_definition_request", DataFormat = DataFormat.Default)]
        public StrategyDefinitionRequest strategy_definition_request
        {
            get { return _strategy_definition_request; }
            set { _strategy_definition_request = value; }
        }

        /// <summary>
        /// Property name drops the underscore between time and range, but the wire name and tag 18
        /// are what serialization uses, so the C# spelling can differ freely.
        /// </summary>
        private SessionTimeRangeRequest _session_timerange_request = null;
        [DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name = @"session_timerange_request", DataFormat = DataFormat.Default)]
        public SessionTimeRangeRequest session_timerange_request
        {
            get { return _session_timerange_request; }
            set { _session_timerange_request = value; }
        }

        private TradingDayTimeRangeRequest _trading_day_timerange_request = null;
        [DefaultValue(null)]
        [ProtoMember(19, IsRequired = false, Name = @"trading_day_timerange_request", DataFormat = DataFormat.Default)]
        public TradingDayTimeRangeRequest trading_day_timerange_request
        {
            get { return _trading_day_timerange_request; }
            set { _trading_day_timerange_request = value; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare. protobuf-net
        /// keeps them here and writes them back out when the object is serialized again.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Delegates to Extensible, which creates the extension object lazily. With createIfMissing
        /// false it can return null while no unknown field has been seen.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The report mirrors the request: the same id slot at tag 1, then status fields, then one
    /// optional sub-report per request kind. Its sub-report tags run 5 to 9 and 15 to 21, so they
    /// do not line up numerically with the request tags.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"InformationReport")]
    public class InformationReport : IExtensible
    {
        /// <summary>
        /// ProtoEnum Value pins each wire number. The values fall in two bands, 0 to 4 and 101 to
        /// 107, so a test such as status_code &gt;= 101 separates them.
        /// </summary>
        [ProtoContract(Name = @"StatusCode")]
        public enum StatusCode
        {

            [ProtoEnum(Name = @"SUCCESS", Value = 0)]
            SUCCESS = 0,

            [ProtoEnum(Name = @"SUBSCRIBED", Value = 1)]
            SUBSCRIBED = 1,

            [ProtoEnum(Name = @"DROPPED", Value = 2)]
            DROPPED = 2,

            [ProtoEnum(Name = @"UPDATE", Value = 3)]
            UPDATE = 3,

            [ProtoEnum(Name = @"DISCONNECTED", Value = 4)]
            DISCONNECTED = 4,

            /// <summary>
            /// FAILURE starts the upper band at 101; 102 and 103 have no named member, and casting
            /// either to StatusCode still succeeds in C# but yields an unnamed value.
            /// </summary>
            [ProtoEnum(Name = @"FAILURE", Value = 101)]
            FAILURE = 101,

            [ProtoEnum(Name = @"NOT_FOUND", Value = 104)]
            NOT_FOUND = 104,

            [ProtoEnum(Name = @"REQUEST_RATE_LIMIT_VIOLATION", Value = 105)]
            REQUEST_RATE_LIMIT_VIOLATION = 105,

            [ProtoEnum(Name = @"SUBSCRIPTION_LIMIT_VIOLATION", Value = 106)]
            SUBSCRIPTION_LIMIT_VIOLATION = 106,

            [ProtoEnum(Name = @"ACTIVE_REQUESTS_LIMIT_VIOLATION", Value = 107)]
            ACTIVE_REQUESTS_LIMIT_VIOLATION = 107
        }

        private uint _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts true and DefaultValue is true, so true is never written and only false travels. A
        /// report without tag 2 therefore reads as complete. Changing the initializer alone, say to
        /// false, would make every omitted field read back as false, inverting what the sender
        /// meant.
        /// </summary>
        private bool _is_report_complete = true;
        [DefaultValue(true)]
        [ProtoMember(2, IsRequired = false, Name = @"is_report_complete", DataFormat = DataFormat.Default)]
        public bool is_report_complete
        {
            get { return _is_report_complete; }
            set { _is_report_complete = value; }
        }

        /// <summary>
        /// Typed as uint rather than StatusCode, so codes not in the enum still deserialize.
        /// Compare with a cast, for example (uint)StatusCode.NOT_FOUND gives 104. Being required,
        /// SUCCESS (0) is still written even though it equals the uint default.
        /// </summary>
        private uint _status_code;
        [ProtoMember(3, IsRequired = true, Name = @"status_code", DataFormat = DataFormat.TwosComplement)]
        public uint status_code
        {
            get { return _status_code; }
            set { _status_code = value; }
        }

        /// <summary>
        /// Defaults to the empty string, which is not written because it matches DefaultValue; an
        /// absent field reads back as "" rather than null.
        /// </summary>
        private string _text_message = "";
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"text_message", DataFormat = DataFormat.Default)]
        public string text_message
        {
            get { return _text_message; }
            set { _text_message = value; }
        }

        /// <summary>
        /// Same null-means-absent rule as the sub-requests. The sender can fill any of these
        /// regardless of which sub-requests the request carried.
        /// </summary>
        private AccountsReport _accounts_report = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name = @"accounts_report", DataFormat = DataFormat.Default)]
        public AccountsReport accounts_report
        {
            get { return _accounts_report; }
            set { _accounts_report = value; }
        }

        private SymbolResolutionReport _symbol_resolution_report = null;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"symbol_resolution_report", DataFormat = DataFormat.Default)]
        public SymbolResolutionReport symbol_resolution_report
        {
            get { return _symbol_resolution_report; }
            set { _symbol_resolution_report = value; }
        }

        private LastStatementBalancesReport _last_statement_balances_report = null;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"last_statement_balances_report", DataFormat = DataFormat.Default)]
        public LastStatementBalancesReport last_statement_balances_report
        {
            get { return _last_statement_balances_report; }
            set { _last_statement_balances_report = value; }
        }

        private CurrencyRatesReport _currency_rates_report = null;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"currency_rates_report", DataFormat = DataFormat.Default)]
        public CurrencyRatesReport currency_rates_report
        {
            get { return _currency_rates_report; }
            set { _currency_rates_report = value; }
        }

        private SessionInformationReport _session_information_report = null;
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"session_information_report", DataFormat = DataFormat.Default)]
        public SessionInformationReport session_information_report
        {
            get { return _session_information_report; }
            set { _session_information_report = value; }
        }

        /// <summary>
        /// Tag 15 here; the matching request field uses tag 13, so pairing request and report
        /// fields must go by name, not number.
        /// </summary>
        private HistoricalOrdersReport _historical_orders_report = null;
        [DefaultValue(null)]
        [ProtoMember(15, IsRequired = false, Name = @"historical_orders_report", DataFormat = DataFormat.Default)]
        public HistoricalOrdersReport historical_orders_report
        {
            get { return _historical_orders_report; }
            set { _historical_orders_report = value; }
        }

        private SymbolsByUnderlyingReport _symbols_by_underlying_report = null;
        [DefaultValue(null)]
        [ProtoMember(16, IsRequired = false, Name = @"symbols_by_underlying_report", DataFormat = DataFormat.Default)]
        public SymbolsByUnderlyingReport symbols_by_underlying_report
        {
            get { return _symbols_by_underlying_report; }
            set { _symbols_by_underlying_report = value; }
        }

        private ChildSymbolsReport _child_symbols_report = null;
        [DefaultValue(null)]
        [ProtoMember(17, IsRequired = false, Name = @"child_symbols_report", DataFormat = DataFormat.Default)]
        public ChildSymbolsReport child_symbols_report
        {
            get { return _child_symbols_report; }
            set { _child_symbols_report = value; }
        }

        private AtTheMoneyStrikeReport _at_the_money_strike_report = null;
        [DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name = @"at_the_money_strike_report", DataFormat = DataFormat.Default)]
        public AtTheMoneyStrikeReport at_the_money_strike_report
        {
            get { return _at_the_money_strike_report; }
            set { _at_the_money_strike_report = value; }
        }

        private StrategyDefinitionReport _strategy_definition_report = null;
        [DefaultValue(null)]
        [ProtoMember(19, IsRequired = false, Name = @"strategy_definition_report", DataFormat = DataFormat.Default)]
        public StrategyDefinitionReport strategy_definition_report
        {
            get { return _strategy_definition_report; }
            set { _strategy_definition_report = value; }
        }

        private SessionTimeRangeReport _session_timerange_report = null;
        [DefaultValue(null)]
        [ProtoMember(20, IsRequired = false, Name = @"session_timerange_report", DataFormat = DataFormat.Default)]
        public SessionTimeRangeReport session_timerange_report
        {
            get { return _session_timerange_report; }
            set { _session_timerange_report = value; }
        }

        private TradingDayTimeRangeReport _trading_day_timerange_report = null;
        [DefaultValue(null)]
        [ProtoMember(21, IsRequired = false, Name = @"trading_day_timerange_report", DataFormat = DataFormat.Default)]
        public TradingDayTimeRangeReport trading_day_timerange_report
        {
            get { return _trading_day_timerange_report; }
            set { _trading_day_timerange_report = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no fields of its own, so it serializes as an empty embedded message. Setting
    /// accounts_request to a new instance puts the field on the wire, while leaving it null omits
    /// it, so its presence is the whole content.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"AccountsRequest")]
    public class AccountsRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Top of the account tree: a report holds brokerages, each holds sales series, and each of
    /// those holds accounts.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"AccountsReport")]
    public class AccountsReport : IExtensible
    {
        /// <summary>
        /// Readonly and get-only, so callers add items rather than assign a new list, and the
        /// property is never null. protobuf-net appends decoded items to this existing list; an
        /// empty list writes nothing and reads back empty.
        /// </summary>
        private readonly List<Brokerage> _brokerage = new List<Brokerage>();
        [ProtoMember(1, Name = @"brokerage", DataFormat = DataFormat.Default)]
        public List<Brokerage> brokerage
        {
            get { return _brokerage; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Each brokerage carries a required id and name plus its own list of sales series.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"Brokerage")]
    public class Brokerage : IExtensible
    {
        /// <summary>
        /// Required, so 0 is still written; DataFormat.TwosComplement encodes the uint as a plain
        /// varint.
        /// </summary>
        private uint _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Required with no initializer, so a new Brokerage starts with a null name until set.
        /// </summary>
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Same get-only pattern as the brokerage list: fill by Add, and items decoded from
        /// repeated tag 3 are appended in wire order.
        /// </summary>
        private readonly List<SalesSeries> _sales_series = new List<SalesSeries>();
        [ProtoMember(3, Name = @"sales_series", DataFormat = DataFormat.Default)]
        public List<SalesSeries> sales_series
        {
            get { return _sales_series; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A sales series sits between a brokerage and its accounts, pairing a number and a name with a
    /// list of Account messages.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"SalesSeries")]
    public class SalesSeries : IExtensible
    {
        /// <summary>
        /// The number is held as a string, not an integer, so any leading zeros or non-digit
        /// characters pass through unchanged.
        /// </summary>
        private string _number;
        [ProtoMember(1, IsRequired = true, Name = @"number", DataFormat = DataFormat.Default)]
        public string number
        {
            get { return _number; }
            set { _number = value; }
        }

        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Leaf list of the account tree, filled in place like the lists above it; Account itself
        /// is declared elsewhere in this namespace.
        /// </summary>
        private readonly List<Account> _account = new List<Account>();
        [ProtoMember(3, Name = @"account", DataFormat = DataFormat.Default)]
        public List<Account> account
        {
            get { return _account; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
