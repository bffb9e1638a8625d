using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Configuration
{
    internal sealed class FeedSettings : IDisposable
    {
        #region Fields

        internal const string ApiLogParamKey = "ApiLog";
        internal const string PriceTypeParamKey = "GetQuotesMethod";
        internal const string AccountParamKey = "TraderChallengeAccount";
        internal const string BrokerSystemTypeKey = "SystemType";
        internal const string PerformResetAccountKey = "PerformResetAccount";
        
        private readonly ConcurrentDictionary<string, TimeSpan> _tSpans = new ConcurrentDictionary<string, TimeSpan>();
        private readonly DatafeedConnectParameters _connectParameters;
        private readonly SpreadCalculator _spreadCalculator;
        private readonly IDatafeedManager _feedManager;
        private bool disposedValue;
        private Overrides _pricesConfig;
        
        private string _filePath;


        private readonly TimeSpan _csApiClientTimeout           = TimeSpan.FromSeconds(20);
        private readonly TimeSpan _csSessionExpiry              = TimeSpan.FromHours(4.0);
        private readonly TimeSpan _bsReconnectionDelay          = TimeSpan.FromMilliseconds(100);
        private readonly TimeSpan _bsReconnectionDelayMax       = TimeSpan.FromSeconds(20);
        private readonly TimeSpan _bsReconnectTimeout           = TimeSpan.FromSeconds(2);
        private readonly TimeSpan _bsFirstReconnectAttempt      = TimeSpan.FromSeconds(5);

        #endregion

        #region Props

        internal string ApiServerHost => this._connectParameters.MakeAdditionalUriProcessing();
        internal string ApiServerAccount => this._connectParameters.GetAsString("Account");
        public string FuturesVariant => this._connectParameters.GetAsString("AdditionalParameter");
        internal string ApiServerSecret => this._connectParameters.GetAsString("Password");
        internal string ApiServerSessionType => this._connectParameters.GetAsString("SessionType");
        internal string RestHistoryEndpointUrl => this._connectParameters.GetAsString("RestHistoryEndpointUrl");
        internal string RestHistorySecret => this._connectParameters.GetAsString("RestHistorySecret");

        /// <summary>The REST history reader's address: RestHistoryEndpointUrl, else the API server's.</summary>
        internal string csTradingApiBaseAddress => string.IsNullOrWhiteSpace(RestHistoryEndpointUrl) ? ApiServerHost : RestHistoryEndpointUrl.TrimEnd('/');
        internal string zendaRiaApiUserName => ApiServerAccount;
        // The brokerage REST service's base address and its client's timeout (connect parameter HttpClientTimeOut, seconds).
        internal string Url => csTradingApiBaseAddress?.TrimEnd('/');
        internal int HttpClienTimeOutInSeconds => _connectParameters.Get("HttpClientTimeOut", 30);
        internal string zendaRiaApiPassword => RestHistorySecret ?? ApiServerSecret;

        internal TimeSpan BsReconnectionDelay => this.GetTimeSpanSetting("BsReconnectionDelay", this._bsReconnectionDelay);
        internal TimeSpan BsReconnectionDelayMax => this.GetTimeSpanSetting("BsReconnectionDelayMax", this._bsReconnectionDelayMax);
        internal TimeSpan BsReconnectTimeout => this.GetTimeSpanSetting("BsReconnectTimeout", this._bsReconnectTimeout);
        internal TimeSpan BsFirstReconnectAttempt => this.GetTimeSpanSetting(nameof(BsFirstReconnectAttempt), _bsFirstReconnectAttempt);
        
        internal TimeSpan BsReconnectIncrement => this.GetTimeSpanSetting(nameof(BsReconnectIncrement), TimeSpan.FromSeconds(2));
        
        internal TimeSpan ConnectionLostInterval => this.GetTimeSpanSetting("ConnectionLostInterval", TimeSpan.FromSeconds(10));
        internal TimeSpan ConnectionLostStartDelay => this.GetTimeSpanSetting("ConnectionLostStartDelay", TimeSpan.FromSeconds(1));
        internal TimeSpan CsAPIClientTimeout => this.GetTimeSpanSetting("CsAPIClientTimeout", this._csApiClientTimeout);
        internal TimeSpan DefaultRequestTimeout => this.GetTimeSpanSetting("DefaultRequestTimeout", TimeSpan.FromSeconds(20));
        internal TimeSpan TcСlosedOrdersRequestTimeout => this.GetTimeSpanSetting(nameof(TcСlosedOrdersRequestTimeout), TimeSpan.FromSeconds(30));
        internal TimeSpan TcInstrumentsInfoRequestTimeout => this.GetTimeSpanSetting(nameof(TcInstrumentsInfoRequestTimeout), TimeSpan.FromSeconds(40));
        
        internal TimeSpan TcTIFRequestTimeout => this.GetTimeSpanSetting("TcTIFRequestTimeout", TimeSpan.FromSeconds(10));
        internal TimeSpan HcClientRequestTimeout => this.GetTimeSpanSetting("HcClientRequestTimeout", TimeSpan.FromSeconds(330));
        internal TimeSpan HcThrottlerInterval => this.GetTimeSpanSetting(nameof(HcThrottlerInterval), TimeSpan.FromMilliseconds(100));
        internal TimeSpan RcThrottlerInterval => this.GetTimeSpanSetting(nameof(RcThrottlerInterval), TimeSpan.FromMilliseconds(500));
        
        internal TimeSpan AfDxFeedConnectionTimeout => this.GetTimeSpanSetting(nameof(AfDxFeedConnectionTimeout), TimeSpan.FromSeconds(10));
        internal TimeSpan AfDxFeedDisconnectionTimeout => this.GetTimeSpanSetting(nameof(AfDxFeedDisconnectionTimeout), TimeSpan.FromSeconds(5));

        /// <summary>Seconds after which a candle close that repeats is let through as the last price again.</summary>
        internal double RFQTimeOut => this.GetTimeSpanSetting(nameof(RFQTimeOut), TimeSpan.FromSeconds(5)).TotalSeconds;

        /// <summary>The settings the shared dxFeed connection runs with.</summary>
        internal static FeedSettings Instance => ValbeZa.RalvoZa.Impl.dxFeedManager.Instance.Settings;

        private TimeSpan GetTimeSpanSetting(string key, TimeSpan defaultValue)
        {
            if (this._tSpans.TryGetValue(key, out var result))
                return result;

            result = this._connectParameters.Get(key, defaultValue);

            // The first read of a key is cached and returned from then on, so later changes to the
            // connect parameters are not seen for that key.
            if (result != defaultValue)
                this.Log($"{key} {(int)result.TotalSeconds} second(s).", true);

            this._tSpans[key] = result;

            return result;
        }

        internal string BrokerageServerAddress { get; } = "wss://bs.feed.example/feedSocket";
        internal string BrokerageServerRealtimeUri { get; set; } = "/feedSocket";
        /// <summary>
        /// A session type of the form "h:m:s", such as "04:30:00", gives 4 h 30 min. Anything else
        /// falls back to 4 hours, so this never yields null.
        /// </summary>
        public TimeSpan? SessionExpiry => this.TryParseTF(this.ApiServerSessionType ?? string.Empty, out var expiry) ? expiry : this._csSessionExpiry;
        
        private string GetStringPresetting(string name)
        {
            var apiLog = this._connectParameters.GetAsString("ApiLog");

            // The ApiLog value is returned for every name except "LogLevel", and for "LogLevel"
            // too when ApiLog is "DEBUG". Only a "LogLevel" request with ApiLog not "DEBUG" reads
            // its own parameter.
            if (!(name == "LogLevel") || !(apiLog != "DEBUG"))
                return apiLog;

            return this._connectParameters.GetAsString(name);
        }

        private bool TryParsePresetting(string val, out string parsedVal)
        {
            // A null value throws rather than returning false, so callers must pass a non-null
            // string.
            if (val == null)
                throw new ArgumentNullException(nameof(val));

            // The value must hold exactly one colon. "Enable: false" yields "false", while "false"
            // alone or "a:b:c" fails.
            var strArray = val.Trim().Split(':');

            if (strArray.Length == 2)
            {
                parsedVal = strArray.LastOrDefault()?.Trim();

                return true;
            }
            else
            {
                parsedVal = null;

                return false;
            }
        }

        public bool EnableLog
        {
            get
            {
                if (!this.TryParsePresetting(this.GetStringPresetting(nameof(EnableLog)) ?? string.Empty, out var keySource)
                    || !bool.TryParse(keySource, out var enabled))
                    enabled = true;
                return enabled;
            }
        }

        public CandlePriceType DataPriceType => _connectParameters.Get(nameof(DataPriceType), CandlePriceType.Last);

        public string TraderChallengeAccountNumber => _connectParameters.GetAsString(nameof(TraderChallengeAccountNumber));

        public BrokerSystemType BrokerSystemType => _connectParameters.Get(nameof(BrokerSystemType), default(BrokerSystemType));
        public bool? PerformResetAccount => _connectParameters.Get<bool?>("PerformResetAccount", null);

        #endregion

        #region Constructor

        public FeedSettings(IDatafeedManager manager, DatafeedConnectParameters connectParameters)
        {
            this._connectParameters = connectParameters;
            this._spreadCalculator = new SpreadCalculator();
            this._feedManager = manager;
            // The embedded config is loaded eagerly, so construction throws when settings.config
            // is not embedded in the assembly.
            this._pricesConfig = this.GetDefaultSettingsConfig();
        }

        #endregion

        #region Methods

        private string GetTFString(string name, bool trimDelimers = true)
        {
            var apiLog = this._connectParameters.GetAsString(name).Trim();

            return trimDelimers ? apiLog.Trim(':').Trim() : apiLog;
        }

        private bool TryParseTF(string val, out TimeSpan parsedVal)
        {
            if (val == null)
                throw new ArgumentNullException(nameof(val));

            // Exactly three colon-separated integers are required. They are rebuilt as "h:m:s", so
            // "4:5:6" becomes 04:05:06.
            var strArray = val.Trim().Split(':');

            if (strArray.Length == 3)
            {
                // This is set before parsing so the out value is zero when any int parse fails.
                parsedVal = TimeSpan.Zero;

                return int.TryParse(strArray.LastOrDefault(), out var keySource)
                       && int.TryParse(strArray[1], out var keySource1)
                       && int.TryParse(strArray[0], out var keySource2)
                       && TimeSpan.TryParse($"{keySource2}:{keySource1}:{keySource}", out parsedVal);
            }
            else
            {
                parsedVal = TimeSpan.Zero;

                return false;
            }
        }

#if UNRESOLVED_API
        // The override lookups read another shape of the override file (CandlePrice methodologies, LastPrice.Method
        // with Params, SymbolConverter, IInstrument.Isin, SpreadCalculator.GetForSymbol); nothing in the build calls
        // them (the event converter doesn't).
        public bool IsOverridesCandlePriceType(IInstrument instrument, out List<CandlePriceType> allowedTypes)
        {
            // Isin is preferred over Symbol, and both are reduced to the base symbol before
            // matching, as in every lookup below.
            var symbols = SymbolConverter.ToBaseSymbol(instrument.Isin ?? instrument.Symbol);

            allowedTypes = new List<CandlePriceType>();

            // Matches from every CandlePrice entry are collected, so duplicates can appear. An
            // override type that is not a CandlePriceType name makes Enum.Parse throw.
            foreach (var item in this._pricesConfig.CandlePrice)
            {
                if (item.Override.Any() == true)
                {
                    foreach (var o in item.Override)
                    {
                        if (o.Symbol == symbols)
                        {
                            allowedTypes.Add((CandlePriceType)Enum.Parse(typeof(CandlePriceType), o.Type.ToString()));
                        }
                    }
                }
            }

            return allowedTypes.Count > 0;
        }

        public bool IsOverridesLastPriceCalculation(IInstrument instrument, out List<CandlePriceType> method)
        {
            var symbols = SymbolConverter.ToBaseSymbol(instrument.Isin ?? instrument.Symbol);
            // Method stays null whenever false is returned.
            method = null;

            if (this._pricesConfig.LastPrice.Method != null           && 
                this._pricesConfig.LastPrice.Method.Any() == true)
            {
                // The first entry whose symbol matches decides the result, and later entries for
                // the same symbol are ignored.
                foreach (var o in this._pricesConfig.LastPrice.Method)
                {
                    if (o.Symbol == symbols)
                    {
                        // A matching entry with no Params returns false and leaves method null.
                        if (o.Params != null)
                        {
                            method = new List<CandlePriceType>();

                            foreach (var p in o.Params.Param)
                            {
                                if (Enum.TryParse(p.Name, out CandlePriceType priceType) == true)
                                {
                                    method.Add(priceType);
                                }
                                else
                                {
                                    // An unknown parameter name aborts the whole lookup instead of
                                    // being skipped.
                                    throw new AFDFTYardException($"{p.Name} not supported. Supported: Default, Last, Bid, Ask or Mark");
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }

                        // A matching entry with an empty Param list still returns true, with an
                        // empty method list.
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsOverridesSpreads(IInstrument instrument, 
            DateTime      quoteTime,
            double?       lastPrice, 
            out double?   askPrice, 
            out double?   bidPrice)
        {
            var symbol = SymbolConverter.ToBaseSymbol(instrument.Isin ?? instrument.Symbol);

            // Spread rules come from SpreadCalculator, not from the loaded overrides, so reloading
            // the settings file does not change them.
            var spread = this._spreadCalculator.GetForSymbol(
                symbol,
                quoteTime,
                lastPrice);

            if (spread != null)
            {
                askPrice = spread.Ask;
                bidPrice = spread.Bid;

                return true;
            }

            // Both outputs are null whenever no spread rule applies.
            askPrice = null;
            bidPrice = null;
            return false;
        }

        public bool IsOverridesVolumeBySum(IInstrument instrument)
        {
            var symbols = SymbolConverter.ToBaseSymbol(instrument.Isin ?? instrument.Symbol);

            // True as soon as any VolumeBySum entry lists the symbol, whatever the entry's other
            // content.
            foreach (var item in this._pricesConfig.VolumeBySum)
            {
                if (item.Override.Any() == true)
                {
                    foreach (var o in item.Override)
                    {
                        if (o.Symbol == symbols)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The user's choice wins if allowed. With no allowed types, the environment's
        /// GetQuotesMethod is used. Otherwise Default is used if allowed, else the first listed
        /// type. For example, user Bid with [Last, Ask] gives Last.
        /// </summary>
        internal CandlePriceType Combine(CandlePriceType selectedByUser, List<CandlePriceType> available)
        {
            if (available.Contains(selectedByUser))
                return selectedByUser;

            if (available.Count == 0)
                return this._feedManager.Environment.GetSetting("GetQuotesMethod", CandlePriceType.Default);

            return available.Contains(CandlePriceType.Default) ? CandlePriceType.Default : available.First();
        }

#endif
        private Overrides GetDefaultSettingsConfig()
        {
            var assembly = GetType().Assembly;

            var file = assembly.GetManifestResourceNames()
                          .FirstOrDefault(n => n == "settings.config" || n.EndsWith(".settings.config", StringComparison.Ordinal))
                       ?? throw new AFDFTYardException("Unable to find settings.config");

            using (var stream = assembly.GetManifestResourceStream(file))
            {
                var serializer = new XmlSerializer(typeof(Overrides));

                var obj = serializer.Deserialize(stream);

                if (obj is Overrides ovr)
                    return ovr;

                // This fallback fills only PriceTypes. LastPrice and VolumeBySum stay null, and
                // the lookups that use them would fail on that.
                return new Overrides()
                {
                    PriceTypes = new OverridePriceType()
                };
            }
        }

        private void OnSettingsFileChanged()
        {
            try
            {
                // Change notifications after Dispose are dropped.
                if (this.disposedValue)
                   return;

                if (File.Exists(this._filePath))
                {
                    var content = File.ReadAllText(this._filePath);

                    // An empty file is ignored, so a file still being written does not wipe the
                    // current overrides.
                    if (string.IsNullOrEmpty(content))
                       return;

                    // The JSON replaces the whole override set at once, including anything read
                    // from the embedded XML. Any read or parse error is only logged, and the
                    // previous set is kept.
                    this._pricesConfig = JsonConvert.DeserializeObject<Overrides>(content);
                }
            }
            catch (Exception err)
            {
                this.Log($"{nameof(OnSettingsFileChanged)} Error Message: {err.Message}");
            }
        }

#if UNRESOLVED_API
        internal string GetCandlePriceByType(IInstrument instrument)
        {
            var symbols = SymbolConverter.ToBaseSymbol(instrument.Isin ?? instrument.Symbol);

            foreach (var item in this._pricesConfig.CandlePrice)
            {
                if (item.Override.Any() == true)
                {
                    foreach (var o in item.Override)
                    {
                        if (o.Symbol == symbols)
                        {
                            // Any CandlePrice override for the symbol yields "Ask", regardless of
                            // the type the override names.
                            return CandlePriceType.Ask.ToString();
                        }
                    }
                }
            }

            return CandlePriceType.Last.ToString();
        }

#endif
        /// <summary>
        /// Dispose func.
        /// </summary>
        public void Dispose()
        {
            // Dispose only sets the flag that stops file reloads; nothing else is released.
            this.disposedValue = true;
        }
        #endregion
    }
}
