/*
 * Holds one trading account's identity, settings, tag map and table of numeric account values, and
 * returns those values as plain doubles or as currency-aware money. An instance is built empty, as
 * a copy of another account, or from a connection plus a datafeed account record. The record-based
 * constructor first runs the name-based one, which fills in defaults and asks the core for a
 * datafeed, and then overwrites currency, master, demo and value fields from the record. Every
 * value getter goes through GetValue. Equality compares name and connection while the hash uses
 * only the name, so equal accounts always hash alike.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.TradingManager.Accounts
{
    public class Account : IAccount
    {
        private readonly ICore core;
        /// <summary>
        /// Nullable, so BrokerAccountType returns the enum's default value until a value is
        /// assigned.
        /// </summary>
        private ValbeZa.Plugins.BrokerAccountType? _brokerAccountType;
        private IDatafeed _dataFeed;
        private InstrumentsFilter _Instrumentsfilter;
        private InstrumentsFilter _Instrumentsfilter4Trade;
        /// <summary>
        /// Every constructor chains down to the parameterless one, so this map is never null; the
        /// string Tags property is a separate auto-property and is not synchronised with it.
        /// </summary>
        private readonly Dictionary<string, string> _Tags;
        /// <summary>
        /// Starts as an empty table, but the AccountValues setter accepts null, which is why
        /// readers check for null.
        /// </summary>
        private AccountValues _accountValues;
        private bool _isMaster;
        private int _id;
        private string _broker;
        private AccountType _accountType;
        private ValbeZa.Plugins.AccountConnection _accountConnection;
        private Currencies _currency;
        private bool _isDefault;
        private bool _AddPositions2BuyingPower;
        /// <summary>
        /// Set to true only when the datafeed constructor receives values, or when it is copied
        /// from another account.
        /// </summary>
        private bool _isAccountValueLoaded;
        private DateTime _lastConnected;
        private string _FAProfile;
        public bool IsLoadDataCompleted
        {
            get { return _isAccountValueLoaded; }
            set { _isAccountValueLoaded = value; }
        }
        public Account()
        {
            _Tags = new Dictionary<string, string>();
            _accountValues = new AccountValues();
        }
        public Account(ICore core) : this()
        {
            this.core = core;
        }
        /// <summary>
        /// Filters, datafeed and connection are shared by reference, while tags are merged into
        /// this copy's own map and values are cloned, so tag or value edits on the copy leave the
        /// source unchanged. Auto-properties such as InstrumentTypes, IsMarketsOnly,
        /// Exchanges4Trade and the Tags string are not copied.
        /// </summary>
        public Account(Account account) : this(account.core)
        {
            _brokerAccountType = account._brokerAccountType;
            _dataFeed = account._dataFeed;
            _isMaster = account._isMaster;
            _id = account._id;
            Name = account.Name;
            _broker = account._broker;
            _accountType = account._accountType;
            _accountConnection = account._accountConnection;
            _currency = account._currency;
            _isDefault = account._isDefault;
            _AddPositions2BuyingPower = account._AddPositions2BuyingPower;
            _isAccountValueLoaded = account._isAccountValueLoaded;
            _lastConnected = account._lastConnected;
            _FAProfile = account._FAProfile;
            InstrumentsFilter = account.InstrumentsFilter;
            InstrumentsFilter4Trade = account.InstrumentsFilter4Trade;
            SetTags(account._Tags);
            // The source may hold a null table; in that case the copy keeps the empty table
            // created by the parameterless constructor.
            if (account._accountValues != null)
                _accountValues = account._accountValues.Clone();
        }
        /// <summary>
        /// The datafeed account number becomes Name. A null connection passes a null filter rather
        /// than throwing.
        /// </summary>
        public Account(AccountConnection connection, DatafeedAccount account, ICore core)
            : this(account.AccountNumber, connection, connection?.DatafeedInstrumentsFilter, core)
        {
            _currency = account.Currency;
            _isMaster = account.IsMaster;
            _AddPositions2BuyingPower = account.AddPositions2BuyingPower;
            // A demo record maps to Simulate, which makes IsSimulation true.
            _accountType = account.IsDemo ? AccountType.Simulate : AccountType.Normal;
            // Without values from the record, the table stays empty and IsLoadDataCompleted stays
            // false.
            if (account.AccountValues != null)
            {
                _accountValues = account.AccountValues.Clone();
                _isAccountValueLoaded = true;
            }
            // Merged over the empty map, so record tags win on any duplicate key.
            if (account.Tags != null)
                SetTags(account.Tags);
        }
        public Account(string aName, AccountConnection accountConnection, IInstrumentsFilter instrumentFilter, ICore core) : this(core)
        {
            Name = aName;
            _accountConnection = accountConnection;
            // Null if either the connection or its datafeed manager is missing.
            _broker = accountConnection?.DatafeedManager?.Name;
            _accountType = AccountType.Normal;
            // These defaults stand only when this constructor is called directly; the datafeed
            // constructor replaces currency and account type.
            _currency = Currencies.USD;
            _lastConnected = DateTime.Now;
            InstrumentsFilter = instrumentFilter;
            // The same filter object serves both the general filter and the trading filter, until
            // one of them is reassigned.
            InstrumentsFilter4Trade = instrumentFilter;
            // The datafeed stays null unless both a connection and a realtime manager are
            // available.
            if (accountConnection != null && core?.RealtimeManager != null)
                _dataFeed = core.RealtimeManager.GetDatafeed(accountConnection);
        }
        [XmlAttribute]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [XmlAttribute]
        public string Name
        {
            get;
            set;
        }
        [XmlIgnore]
        public string Broker
        {
            get { return _broker; }
        }
        [XmlAttribute]
        public ValbeZa.Plugins.BrokerAccountType BrokerAccountType
        {
            get { return _brokerAccountType.GetValueOrDefault(); }
            set { _brokerAccountType = value; }
        }
        [XmlIgnore]
        public ValbeZa.Plugins.AccountConnection AccountConnection
        {
            get { return _accountConnection; }
            set { _accountConnection = value; }
        }
        [XmlAttribute]
        public Currencies Currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        [XmlAttribute]
        public ValbeZa.Plugins.AccountType AccountType
        {
            get { return _accountType; }
            set { _accountType = value; }
        }
        [XmlIgnore]
        public bool IsSimulation
        {
            // Any type other than Normal counts as simulation, Simulate for example.
            get { return _accountType != AccountType.Normal; }
        }
        [XmlAttribute]
        public bool IsMaster
        {
            get { return _isMaster; }
            set { _isMaster = value; }
        }
        [XmlAttribute]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }
        [XmlAttribute]
        public bool AddPositions2BuyingPower
        {
            get { return _AddPositions2BuyingPower; }
            set { _AddPositions2BuyingPower = value; }
        }
        [XmlAttribute]
        public double BuyingPower
        {
            get { return GetValue(AccountItem.BuyingPower); }
        }
        [XmlAttribute]
        public double AvailableMargin
        {
            // Reads the ExcessInitialMargin item, not an item named after this property.
            get { return GetValue(AccountItem.ExcessInitialMargin); }
        }
        [XmlAttribute]
        public double CashValue
        {
            get { return GetValue(AccountItem.CashValue); }
        }
        [XmlAttribute]
        public double RealizedProfitLoss
        {
            get { return GetValue(AccountItem.RealizedProfitLoss); }
        }
        [XmlIgnore]
        public double DailyProfitLoss
        {
            get { return GetValue(AccountItem.DailyProfitLoss); }
        }
        [XmlAttribute]
        public DateTime LastConnected
        {
            get { return _lastConnected; }
            set { _lastConnected = value; }
        }
        [XmlAttribute]
        public ValbeZa.Plugins.InstrumentTypes InstrumentTypes
        {
            get;
            set;
        }
        [XmlAttribute]
        public ValbeZa.Plugins.InstrumentTypes InstrumentTypes4Trade
        {
            get;
            set;
        }
        [XmlIgnore]
        public IEnumerable<ValbeZa.Plugins.Exchanges> Exchanges4Trade
        {
            get;
            set;
        }
        [XmlAttribute]
        public bool IsMarketsOnly
        {
            get;
            set;
        }
        [XmlIgnore]
        public IDatafeed Datafeed
        {
            get { return _dataFeed; }
            protected set { _dataFeed = value; }
        }
        [XmlIgnore]
        public IInstrumentsFilter InstrumentsFilter
        {
            get;
            set;
        }
        [XmlIgnore]
        public IInstrumentsFilter InstrumentsFilter4Trade
        {
            get;
            set;
        }
        [XmlAttribute]
        public string FAProfile
        {
            get { return _FAProfile; }
            set { _FAProfile = value; }
        }
        [XmlAttribute]
        public string Tags
        {
            get;
            set;
        }
        public AccountValues AccountValues
        {
            get { return _accountValues; }
            set { _accountValues = value; }
        }
        public bool IsFAAccount(ITradingManager tm)
        {
            return tm != null && tm.IsFAAccount(this);
        }
        public double GetValue(AccountItem accountItem)
        {
            double value;
            // A null table or an absent item both yield 0, so a stored zero cannot be told apart
            // from a missing value.
            return _accountValues != null && _accountValues.TryGetValue(accountItem, out value) ? value : 0;
        }
        public double GetValueInDisplayCurrency(AccountItem accountItem)
        {
            // Without a core or a preference manager, the raw value in the account's currency is
            // returned.
            var preferences = core?.PreferenceManager;
            // Example: account in USD with display currency USD gives the raw value directly; with
            // a different display currency, the value is wrapped as USD money, converted, and cast
            // back to double.
            return preferences == null || preferences.DisplayCurrency == _currency
                ? GetValue(accountItem)
                : (double)GetMoney(accountItem).ConvertToCurrency(preferences.DisplayCurrency).Amount;
        }
        public ValbeZa.Plugins.MoneyHandler.Money GetMoney(AccountItem accountItem)
        {
            // The cast to decimal throws OverflowException for NaN, infinities or magnitudes
            // beyond decimal range.
            return new ValbeZa.Plugins.MoneyHandler.Money((decimal)GetValue(accountItem), _currency);
        }
        public string GetTagValue(string key)
        {
            string value;
            // A null key gives null instead of throwing, and so does a key whose stored value is
            // null.
            return key != null && _Tags.TryGetValue(key, out value) ? value : null;
        }
        public void SetTagValue(string key, string tag)
        {
            // Overwrites any existing value for the key; a null key throws, as Dictionary does.
            _Tags[key] = tag;
        }
        public void SetTags(IDictionary<string, string> tags)
        {
            // tags must not be null. Existing keys that are absent from tags are kept.
            foreach (var pair in tags)
                _Tags[pair.Key] = pair.Value;
        }
        public bool Equals(string account)
        {
            // Ordinal, case-sensitive comparison against Name only; the connection is ignored.
            return string.Equals(Name, account);
        }
        public override bool Equals(object obj)
        {
            var other = obj as IAccount;
            // Accepts any IAccount implementation. Connections are compared through object.Equals,
            // so two accounts with the same name on different connections are unequal.
            return other != null && string.Equals(Name, other.Name) && Equals(_accountConnection, other.AccountConnection);
        }
        public override int GetHashCode()
        {
            // Name alone is enough for the hash because equal accounts always share a name.
            return Name != null ? Name.GetHashCode() : 0;
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
