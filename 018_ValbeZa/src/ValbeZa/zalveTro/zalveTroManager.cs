using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FeatureAccess;
using ShopCatalog;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.zalveTro.Controls;
using ValbeZa.zalveTro.DTOs.Auth;
using ZalveTroClient;
using ZendaRiaLogin;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// The zalveTro plug-in: the shop's catalogue with the user's subscriptions, the user's sign-in to
    /// the shop service and the features the subscriptions give. The catalogue is loaded at the start
    /// and after each sign-in and sign-out.
    /// </summary>
    public sealed class zalveTroManager : PluginBaseImpl, IxYardsManager
    {
        public static readonly Guid PluginId = new Guid("5C1F3A7E-2B64-4D0E-9A83-6E7F1B2C4D95");

        private ShopSnapshot _snapshot = ShopSnapshot.Empty;
        private zalveTroShopSubscriptionsRequestor _requestor;

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "zalveTro"; }
        }

        internal ZalveTroApiClient ApiClient { get; private set; }

        internal ZendaRiaLoginManager LoginManager { get; private set; }

        internal FeatureRegistry FeatureRegistry { get; } = new FeatureRegistry();

        /// <summary>
        /// Done when the catalogue asked for last has come.
        /// </summary>
        internal Task Loading { get; private set; } = Task.CompletedTask;

        public event EventHandler Loginned;

        public event EventHandler Logouted;

        public event EventHandler SubscriptionsChanged;

        public override void Init(ICore core)
        {
            base.Init(core);
            ApiClient = new ZalveTroApiClient(core);
            LoginManager = new ZendaRiaLoginManager(ApiClient);
            _requestor = new zalveTroShopSubscriptionsRequestor(this);
        }

        public override void Load()
        {
            BaseWorkspaceItemState.RegisterType(typeof(ShopWorkspaceItemState));
            ReloadSubscriptions();
        }

        /// <summary>
        /// A shop tab saved with the workspace opens again in the main window, as Trader's Yard > Shop opens it.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (!(state is ShopWorkspaceItemState))
                return null;
            var shop = (CtlShop)GetShopControl();
            Core.GuiManager?.HostManager?.AddControl(shop, Resources.Str_Shop, Resources.Str_Shop);
            return shop;
        }

        private void ReloadSubscriptions()
        {
            Loading = Task.Run(() =>
            {
                _snapshot = _requestor.RequestSnapshot();
                SubscriptionsChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        public IEnumerable<IProductSubscription> ProductSubscriptions
        {
            get { return _snapshot.subscriptions; }
        }

        public IEnumerable<IProductCategory> Categories
        {
            get { return _snapshot.categories; }
        }

        /// <summary>
        /// The subscribed packages' names.
        /// </summary>
        public IEnumerable<string> Brokers
        {
            get { return ProductSubscriptions.Where(s => s.IsAvailable).Select(s => s.Name); }
        }

        public IDictionary<string, DateTime> GetAvailableTools(IDictionary<string, DateTime> tools)
        {
            return tools.Where(t => IsFeatureSubscribed(t.Key)).ToDictionary(t => t.Key, t => t.Value);
        }

        public string GetLoggedInUserKey()
        {
            return LoginManager.Token;
        }

        public async Task<IBrowserComponent> CreateBrowser(AlroniaBaseUserControl holder, Uri uri, bool authenticationRequired)
        {
            if (authenticationRequired && !LoginManager.IsSignedIn)
                return null;
            var browser = await BrowserComponentManager.NewBrowserComponent(Name, uri.ToString(), UserInterface.Controls.FormMessageBox.FormQuestion.ButtonChoices.Cancel);
            if (browser != null)
                holder.Controls.Add((Control)browser);
            return browser;
        }

        public Task<bool> IsAuthenticatedAsync()
        {
            return Task.FromResult(LoginManager.IsSignedIn);
        }

        /// <summary>
        /// Signs in with the login data; without it, only a user already signed in stays so.
        /// </summary>
        public async Task<bool> LoginAsync(bool reAuthentificate, YardsLoginData loginData = null)
        {
            if (loginData == null)
                return LoginManager.IsSignedIn;
            if (!await LoginManager.LoginAsync(loginData.Email, loginData.PredefinedPassword))
                return false;
            Loginned?.Invoke(this, EventArgs.Empty);
            ReloadSubscriptions();
            return true;
        }

        public void ForceUserToSignIn()
        {
            Core.GuiManager?.HostManager?.MsgBox.ShowMessage(Core.GuiManager.MainWindow, Resources.Str_ForceUserToSignIn_Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public Task LogoutBrowserAsync(IBrowserComponent browser)
        {
            return browser.DeleteCookieForHostAsync(ApiClient.BaseUri.ToString());
        }

        public Task LogoutAsync()
        {
            LoginManager.Logout();
            Logouted?.Invoke(this, EventArgs.Empty);
            ReloadSubscriptions();
            return Loading;
        }

        public void ResetFeaturesSilent()
        {
            FeatureRegistry.SetSubscriptions(ProductSubscriptions);
        }

        public bool IsFeatureSubscribed(string feature)
        {
            return FeatureRegistry.IsSubscribed(feature);
        }

        public bool IsPackageSubscribed(string package)
        {
            return ProductSubscriptions.Any(s => s.IsAvailable && s.Name == package);
        }

        public string GetPackageSubscriptionId(string packageName)
        {
            return IsPackageSubscribed(packageName) ? packageName : null;
        }

        public bool IsDrawingSubscribed(Type drawingType)
        {
            return IsFeatureSubscribed(drawingType.Name);
        }

        public bool IsApiItemSubscribed(Type apiItemType)
        {
            return IsFeatureSubscribed(apiItemType.Name);
        }

        public bool IncreaseFeatureUsage(string featureName)
        {
            return IsFeatureSubscribed(featureName);
        }

        public void DecreaseFeatureUsage(string featureName)
        {
        }

        public string GetSubscriptionsSnapshot()
        {
            return string.Join(Environment.NewLine, ProductSubscriptions.Select(s => string.Format(Resources.Str_zalveTroManager_zalveTroSubscriptionForPackage, s.Name, s.IsAvailable)));
        }

        public Control GetShopControl()
        {
            return new CtlShop(Core);
        }

        public async Task<zalveTroResponse> ValidateUser(string email, string password)
        {
            return await LoginManager.LoginAsync(email, password)
                ? new zalveTroResponse(true, LoginManager.Token)
                : new zalveTroResponse(false, new[] { Resources.Str_zalveTroManager_PleaseLoginTo });
        }

        public async Task<zalveTroResponse> RegisterUser(string firstName, string lastName, string email, string password)
        {
            var form = new Dictionary<string, string> { { "first_name", firstName }, { "last_name", lastName }, { "email", email }, { "password", password } };
            var response = await ApiClient.PostFormAsync<zalveTroShopAuthResponse>(new Uri(ApiClient.BaseUri, "zalveTro/register"), form);
            return new zalveTroResponse(!string.IsNullOrEmpty(response.Token), response.Token);
        }

        /// <summary>
        /// The shop's tokens don't open the ZendaRia API.
        /// </summary>
        public IAuthenticator CreateAuthenticator()
        {
            return null;
        }

        public Task<string> GetAuthenticatedProfileAsync()
        {
            return Task.FromResult(LoginManager.IsSignedIn ? LoginManager.Token : null);
        }
    }
}
