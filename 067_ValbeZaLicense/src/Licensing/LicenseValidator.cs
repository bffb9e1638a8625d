using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.License.Licensing
{
    /// <summary>
    /// The licence validator, the main plug-in the core creates as its ILicenseValidator. The licence is
    /// what the main service (ICore.TelteNor) confirmed at its last login with the activation key; until
    /// it confirms one, the licence is the demo default, which has expired, and grants no edition,
    /// package or tool.
    /// </summary>
    public sealed class LicenseValidator : PluginBaseImpl, ILicenseValidator
    {
        /// <summary>
        /// The registry value (in the default settings key) that holds the activation key entered by the user.
        /// </summary>
        public const string ActivationKeyValueName = "ActivationKey";

        private static readonly CoreType[] Editions = { CoreType.Base, CoreType.Discovery, CoreType.Centaurus, CoreType.Andromeda, CoreType.Galaxy, CoreType.Universe };

        private LicenseServerInformation _information = new LicenseServerInformation();
        private IAlroniaMainService _session;

        public override Guid Id { get { return new Guid("6E0F2B8C-3C1D-4E55-9F0A-6B1C2D7E4A10"); } }

        public override string Name { get { return "License"; } }

        public event EventHandler LicenseChanged;

        public override void Init(ICore core)
        {
            base.Init(core);
            _session = core.TelteNor;
            if (_session != null)
                _session.ConnectionStatusChanged += OnConnectionStatusChanged;
        }

        /// <summary>
        /// A login the main service accepts takes the licence of its account; any other outcome of the
        /// login (refused, expired, not found, unreachable) leaves the demo default in force.
        /// </summary>
        private void OnConnectionStatusChanged(object sender, EventArgs<TelteNorConnectionStatus> e)
        {
            var account = _session.Account;
            var information = new LicenseServerInformation();
            if (e.Value == TelteNorConnectionStatus.Connected && account != null)
            {
                information.ActivationKey = account.ActivationKey;
                information.IsDemo = account.IsDemo;
                information.UserEmail = account.Email;
                information.UserFullName = account.DisplayName;
                information.OrderDate = account.OrderDate;
                LastOnlineActivationState = RecentActivatedState.Activated;
            }
            else if (e.Value != TelteNorConnectionStatus.Connecting)
            {
                information.IsOnline = false;
                if (LastOnlineActivationState == RecentActivatedState.Activated)
                    LastOnlineActivationState = RecentActivatedState.Past;
            }
            else
                return;

            _information = information;
            LicenseChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Licence

        public bool IsLicenseOnlineActivated
        {
            get { return LastOnlineActivationState == RecentActivatedState.Activated && _information.IsOnline; }
        }

        public RecentActivatedState LastOnlineActivationState { get; private set; } = RecentActivatedState.NotActivated;

        /// <summary>
        /// The licence in force: one the main service confirmed and that has not expired.
        /// </summary>
        private bool IsValid
        {
            get { return IsLicenseOnlineActivated && !_information.IsExpired; }
        }

        private Dictionary<string, DateTime> Tools
        {
            get { return IsValid ? new LicenseUserDataParser(_information.UserData).ParseTools() : new Dictionary<string, DateTime>(); }
        }

        public IList<string> AvailableTools
        {
            get { return Tools.Where(t => t.Value >= DateTime.Today).Select(t => t.Key).ToList(); }
        }

        public bool IsToolAvailable(string tool)
        {
            return AvailableTools.Contains(tool, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The highest edition among the licensed tools; Free without one.
        /// </summary>
        private CoreType Edition
        {
            get
            {
                var licensed = Editions.Where(e => IsToolAvailable(e.ToString())).ToList();
                return licensed.Count == 0 ? CoreType.Free : licensed.Last();
            }
        }

        private bool IsAtLeast(CoreType edition)
        {
            var current = Edition;
            return current != CoreType.Free && Array.IndexOf(Editions, current) >= Array.IndexOf(Editions, edition);
        }

        public bool IsBase { get { return IsAtLeast(CoreType.Base); } }
        public bool IsBaseExact { get { return Edition == CoreType.Base; } }
        public bool IsDiscovery { get { return IsAtLeast(CoreType.Discovery); } }
        public bool IsDiscoveryExact { get { return Edition == CoreType.Discovery; } }
        public bool IsCentaurus { get { return IsAtLeast(CoreType.Centaurus); } }
        public bool IsCentaurusExact { get { return Edition == CoreType.Centaurus; } }
        public bool IsAndromeda { get { return IsAtLeast(CoreType.Andromeda); } }
        public bool IsGalaxy { get { return IsAtLeast(CoreType.Galaxy); } }
        public bool IsUniverse { get { return IsAtLeast(CoreType.Universe); } }

        public bool IsEscortRegistered(string name)
        {
            return IsToolAvailable(name);
        }

        #endregion

        #region Packages

        public bool IsCotReport { get { return IsToolAvailable("CotReport"); } }
        public bool IsLocationPoint { get { return IsToolAvailable("LocationPoint"); } }
        public bool IsSeasonalityStandard { get { return IsToolAvailable("SeasonalityStandard"); } }
        public bool IsSeasonalityInstitutional { get { return IsToolAvailable("SeasonalityInstitutional"); } }
        public bool IsMTPackage { get { return IsMTStandard || IsMTPro || IsMTLite; } }
        public bool IsMTStandard { get { return IsToolAvailable("MTStandard"); } }
        public bool IsMTPro { get { return IsToolAvailable("MTPro"); } }
        public bool IsOptionsTrading { get { return IsToolAvailable("OptionsTrading"); } }
        public bool IsDemo { get { return !IsValid || _information.IsDemo; } }
        public bool HasBought { get { return !IsDemo; } }
        public bool IsBornPackage { get { return IsToolAvailable("Born"); } }
        public bool IsGabelPackage { get { return IsToolAvailable("Gabel"); } }
        public bool IsMercury { get { return IsToolAvailable("Mercury"); } }
        public bool IsMTLite { get { return IsToolAvailable("MTLite"); } }
        public bool IsXOpenHub { get { return IsToolAvailable("XOpenHub"); } }
        public bool IsFXCM { get { return IsToolAvailable("FXCM"); } }
        public bool IsCapTraderIlq { get { return IsToolAvailable("CapTraderIlq"); } }
        public bool IsDukasCopy { get { return IsToolAvailable("DukasCopy"); } }
        public bool IsQUAREVIA { get { return IsToolAvailable("QUAREVIA"); } }
        public bool IsRithmic { get { return IsToolAvailable("Rithmic"); } }
        public bool IsWHSFutures { get { return IsToolAvailable("WHSFutures"); } }
        public bool IsFxFlat { get { return IsToolAvailable("FxFlat"); } }
        public bool IsOptimus { get { return IsToolAvailable("Optimus"); } }
        public bool IsBrokerSpecific { get { return Brokers.Count > 0; } }
        public bool IsLimitedBrokerage { get { return IsToolAvailable("LimitedBrokerage"); } }
        public bool IsTransferable { get { return IsToolAvailable("Transferable"); } }
        public bool IsSupportless { get { return IsToolAvailable("Supportless"); } }
        public bool IsProductsCreator { get { return IsToolAvailable("ProductsCreator"); } }
        public bool IsPartner { get { return IsToolAvailable("Partner"); } }

        public bool IsOnlyBroker(string providerName)
        {
            return Brokers.Count == 1 && Brokers.ContainsKey(providerName);
        }

        public bool IsPackageAvailable(string packageName, string productNumber, string encryptionKey, string authorisationKey)
        {
            return IsToolAvailable(packageName);
        }

        public bool IsPackageWithLicense(string packageName)
        {
            return Tools.ContainsKey(packageName);
        }

        public IEnumerable<Tuple<string, DateTime?>> GetPackagesExpiry()
        {
            return Tools.Select(t => Tuple.Create(t.Key, (DateTime?)t.Value)).ToList();
        }

        public IEnumerable<Tuple<string, string>> GetPackagesActivationKeys()
        {
            return Tools.Keys.Select(t => Tuple.Create(t, ActivationKey)).ToList();
        }

        /// <summary>
        /// Throws LicenseException when the licence limits the brokerage and the broker, or a demo
        /// account where none is allowed, is not licensed.
        /// </summary>
        public void ValidateLimitedBrokerage(string brokerName, IEnumerable<DatafeedAccount> datafeedAccounts, bool isDemoAllowed = true)
        {
            if (IsLimitedBrokerage && (!Brokers.ContainsKey(brokerName) || !isDemoAllowed && IsDemo))
                throw new LicenseException(ActivationKey);
        }

        #endregion

        #region User

        public bool OrderDateIn2016 { get { return LicenseOrderDate.Year == 2016; } }

        /// <summary>
        /// The key the user entered; the main service checks it at the login.
        /// </summary>
        public string ActivationKey
        {
            get { return Core?.SystemRegistry.GetValueInDefaultDir<string>(ActivationKeyValueName, null); }
        }

        public string ActivationKeyClean { get { return LicenseRulesHelper.CleanActivationKey(ActivationKey); } }
        public string UserFullName { get { return _information.UserFullName; } }
        public string UserEmail { get { return _information.UserEmail; } }
        public DateTime LicenseOrderDate { get { return _information.OrderDate; } }
        public IList<string> AdditionalConnections { get { return new List<string>(); } }
        public IList<string> ChartMarkets { get { return new List<string>(); } }
        public bool NeedShowAds { get { return IsDemo; } }
        public string WhiteLabel { get { return null; } }
        public string UserVersion { get { return null; } }
        public IDictionary<string, string> Brokers { get { return new Dictionary<string, string>(); } }
        public IDictionary<string, string> Introducers { get { return new Dictionary<string, string>(); } }
        public IDictionary<string, IEnumerable<string>> BrokerAccounts { get { return new Dictionary<string, IEnumerable<string>>(); } }
        public IDictionary<string, IEnumerable<string>> CC { get { return new Dictionary<string, IEnumerable<string>>(); } }
        public string FCMs { get { return null; } }

        /// <summary>
        /// Mails the new password to the licence's e-mail address; false without one.
        /// </summary>
        public bool SendNewValbeZaPassword(string title, string body, Action<Exception> callback = null)
        {
            if (string.IsNullOrEmpty(UserEmail) || Core?.EmailSender == null)
                return false;

            Core.EmailSender.SendEmail(title, body, UserEmail, callback);
            return true;
        }

        #endregion

        #region Window

        /// <summary>
        /// At the first start ever the first-start wizard is shown (not with -s, which skips the start's prompts).
        /// </summary>
        public override void Loaded()
        {
            base.Loaded();
            if (Core.IsFirstRunEver() && Core.CommandLineArgs?.NoErrors != true)
                LaunchFirstStartWizart();
        }

        /// <summary>
        /// Shows the first-start wizard; OK when the user went through to its last step.
        /// </summary>
        internal DialogResult LaunchFirstStartWizart()
        {
            using (var form = new FrmFirstStartWizart(Core))
            {
                try
                {
                    return form.ShowDialog(Core.GuiManager?.MainWindow);
                }
                finally
                {
                    Program.MainForm = null;
                }
            }
        }

        public void ShowLicensesWindow()
        {
            ShowLicensesWindow(null);
        }

        /// <summary>
        /// Shows the licence in force: its edition, key and the state of its last online activation.
        /// </summary>
        public void ShowLicensesWindow(string productName)
        {
            var text = string.Join(Environment.NewLine,
                LicenseFormatter.GetLicenseDisplayName(Core),
                ActivationKeyValueName + ": " + (ActivationKey ?? "-"),
                LastOnlineActivationState + (Core?.TelteNor == null ? string.Empty : " (" + Core.TelteNor.ConnectionStatus + ")"),
                string.Join(", ", AvailableTools.Where(t => productName == null || t == productName)));
            MessageBox.Show(Core?.GuiManager?.MainWindow, text, LicenseFormatter.GetWindowCaptionWithLicenseDisplayName(Core));
        }

        #endregion
    }
}
