/*
 * Holds one trading account's identity, margin settings and money figures as plain get/set
 * properties, with no validation or logic linking them. Newtonsoft.Json reads and writes it. The
 * GMT offset arrives in whole seconds under the JSON name "GMTOffset" and is stored in
 * GMTOffsetSecs. The GMTOffset property is excluded from JSON and turns that same count into a
 * TimeSpan on each read.
 */
namespace MtApi5
{
    using System;

    using Newtonsoft.Json;

    public class MqlAccount
    {
        private string _accountName;
        private string _currency;
        private long _login;
        private string _server;
        private string _accountCompany;
        private ENUM_ACCOUNT_MARGIN_MODE _marginMode;
        private ENUM_ACCOUNT_TRADE_MODE _tradeMode;
        private double _balance;
        private double _availableMargin;
        private double _equity;
        private double _usedMargin;
        private double _initialMargin;
        private double _maintenanceMargin;
        /// <summary>
        /// Kept as a raw long, and nothing in this class converts it to a date or fixes its unit.
        /// </summary>
        private long _updateTime;
        private bool _IsTradeAllowed;
        /// <summary>
        /// Signed count of seconds that backs both GMT offset properties, so a zone west of GMT
        /// holds a negative value.
        /// </summary>
        private int _GMTOffset;

        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        public string Currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        
        public long Login
        {
            get { return _login; }
            set { _login = value; }
        }
        
        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }
        
        public string AccountCompany
        {
            get { return _accountCompany; }
            set { _accountCompany = value; }
        }
        
        public ENUM_ACCOUNT_MARGIN_MODE MarginMode
        {
            get { return _marginMode; }
            set { _marginMode = value; }
        }
        
        public ENUM_ACCOUNT_TRADE_MODE TradeMode
        {
            get { return _tradeMode; }
            set { _tradeMode = value; }
        }
        
        public double Balance
        {
            get { return _balance; }
            set { _balance = value; }
        }
        
        public double AvailableMargin
        {
            get { return _availableMargin; }
            set { _availableMargin = value; }
        }
        
        public double Equity
        {
            get { return _equity; }
            set { _equity = value; }
        }
        
        public double UsedMargin
        {
            get { return _usedMargin; }
            set { _usedMargin = value; }
        }
        
        public double InitialMargin
        {
            get { return _initialMargin; }
            set { _initialMargin = value; }
        }
        
        public double MaintenanceMargin
        {
            get { return _maintenanceMargin; }
            set { _maintenanceMargin = value; }
        }
        
        public long UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }

        public bool IsTradeAllowed
        {
            get { return _IsTradeAllowed; }
            set { _IsTradeAllowed = value; }
        }

        /// <summary>
        /// Maps the JSON key "GMTOffset" to this int property rather than to the TimeSpan property
        /// of the same name, so incoming seconds land in _GMTOffset.
        /// </summary>
        [JsonProperty("GMTOffset")]
        public int GMTOffsetSecs
        {
            get { return _GMTOffset; }
            set { _GMTOffset = value; }
        }

        /// <summary>
        /// Excluded so that Json.NET does not see two members competing for the name GMTOffset.
        /// </summary>
        [JsonIgnore]
        public TimeSpan GMTOffset
        {
            // Built fresh from the seconds on every read: 7200 gives 02:00:00 and -18000 gives
            // -05:00:00. It has no setter, so change it through GMTOffsetSecs.
            get { return new TimeSpan(0, 0 , _GMTOffset); }
        }
    }
}
