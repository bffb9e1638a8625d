using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.TradingManager.Accounts
{
    /// <summary>
    /// Settings of one trading account; members marked XmlAttribute are saved through XML
    /// serialization, members marked XmlIgnore are not.
    /// </summary>
    public class Account : IAccount
    {
        private readonly ICore core;
        /// <summary>
        /// Nullable so that an unset broker account type can be told apart from a set one; the
        /// property hides this.
        /// </summary>
        private ValbeZa.Plugins.BrokerAccountType? _brokerAccountType;
        private IDatafeed _dataFeed;
        private InstrumentsFilter _Instrumentsfilter;
        private InstrumentsFilter _Instrumentsfilter4Trade;
        /// <summary>
        /// Readonly, so the tag dictionary reference is fixed for the life of the account.
        /// </summary>
        private readonly Dictionary<string, string> _Tags;
        private AccountValues _accountValues;
        private bool _isMaster;
        private int _id;
        private string _broker;
        private AccountType _accountType;
        private ValbeZa.Plugins.AccountConnection _accountConnection;
        private Currencies _currency;
        private bool _isDefault;
        private bool _AddPositions2BuyingPower;
        private bool _isAccountValueLoaded;
        private DateTime _lastConnected;
        private string _FAProfile;
        /// <summary>
        /// Always reports true, and assignments are dropped.
        /// </summary>
        public bool IsLoadDataCompleted
        {
            get { return true; }
            set { }
        }
        public Account()
        {
        }
        public Account(ICore core)
        {
        }
        public Account(Account account)
        {
        }
        public Account(AccountConnection connection, DatafeedAccount account, ICore core)
        {
        }
        public Account(string aName, AccountConnection accountConnection, IInstrumentsFilter instrumentFilter, ICore core)
        {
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
        /// <summary>
        /// Read-only with no setter, so the serializer cannot restore it and it is excluded.
        /// </summary>
        [XmlIgnore]
        public string Broker
        {
            get { return _broker; }
        }
        [XmlAttribute]
        public ValbeZa.Plugins.BrokerAccountType BrokerAccountType
        {
            // Returns the enum default when no broker account type has been set.
            get { return _brokerAccountType.GetValueOrDefault(); }
            set { _brokerAccountType = value; }
        }
        /// <summary>
        /// Not saved, so after deserialization the connection stays null until code sets it.
        /// </summary>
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
            get { return true; }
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
        /// <summary>
        /// Without a setter the XML serializer writes this value but does not read it back.
        /// </summary>
        [XmlAttribute]
        public double BuyingPower
        {
            // Always zero, as are the other balance values below.
            get { return 0; }
        }
        [XmlAttribute]
        public double AvailableMargin
        {
            get { return 0; }
        }
        [XmlAttribute]
        public double CashValue
        {
            get { return 0; }
        }
        [XmlAttribute]
        public double RealizedProfitLoss
        {
            get { return 0; }
        }
        [XmlIgnore]
        public double DailyProfitLoss
        {
            get { return 0; }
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
        /// <summary>
        /// Excluded because the serializer cannot write an interface-typed sequence as an
        /// attribute.
        /// </summary>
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
            // Only this class and subclasses can attach a datafeed.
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
        /// <summary>
        /// Tags travel as one string attribute, apart from the private tag dictionary.
        /// </summary>
        [XmlAttribute]
        public string Tags
        {
            get;
            set;
        }
        /// <summary>
        /// No XmlAttribute or XmlIgnore, so the serializer writes it as a child element.
        /// </summary>
        public AccountValues AccountValues
        {
            get { return _accountValues; }
            set { _accountValues = value; }
        }
        public bool IsFAAccount(ITradingManager tm)
        {
            // Returns true for any trading manager, including null.
            return true;
        }
        public double GetValue(AccountItem accountItem)
        {
            return 0;
        }
        public double GetValueInDisplayCurrency(AccountItem accountItem)
        {
            return 0;
        }
        public ValbeZa.Plugins.MoneyHandler.Money GetMoney(AccountItem accountItem)
        {
            // Returns the default Money value rather than an amount for the item.
            return default(ValbeZa.Plugins.MoneyHandler.Money);
        }
        public string GetTagValue(string key)
        {
            // Returns null for every key, even one passed to SetTagValue.
            return null;
        }
        public void SetTagValue(string key, string tag)
        {
        }
        public void SetTags(IDictionary<string, string> tags)
        {
        }
        public bool Equals(string account)
        {
            // Any account name matches, including null.
            return true;
        }
        public override bool Equals(object obj)
        {
            // Every object, including null, compares equal, while all hash codes are zero;
            // dictionary and set lookups therefore see all accounts as one key.
            return true;
        }
        public override int GetHashCode()
        {
            return 0;
        }
        public override string ToString()
        {
            // Returns null, so string formatting of an account yields empty text.
            return null;
        }
    }
}
