using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Exceptions;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ZendaRia.ZendaRiaServices;
using ValbeZa.ZendaRia.ZendaRiaServices.Impl;
using Authentication;
using ServicesPlugins;
using Services;
using TraderChallenges;
using ChallengeModels;

namespace ValbeZa.ZendaRia
{
    public sealed partial class ZendaRiaManager : PluginBaseImpl, IZendaRiaServicesPlugin, IZendaRiaManager
    {
        #region Fields

        public static readonly Guid PluginId = new Guid("F8787E4A-ECEC-4455-947D-80B2F53C1698");

        private IEnumerable<TraderChallengeAccount> _cachedTraderChallengeAccounts = null;
        private IApiServices _services;
        private ZendaRiaApiAuthenticator _apiAuthenticator;
        private Sharing.SharingManager _sharingManager;
        private DateTime _approxNow = DateTime.Now;
        private bool _loginPending = false;
        private Controls.Chat.CtlWebChats _chats;

        #endregion

        #region PluginBaseImpl

        public override Guid Id => PluginId;
        public override string Name => LogSources.ZendaRia;
        public override string Description => null;

        public override void Init(ICore core)
        {
            base.Init(core);
            this._apiAuthenticator = new ZendaRiaApiAuthenticator(core);
            this._apiAuthenticator.StatusChanged += this.ApiAuthenticator_StatusChanged;
            this._apiAuthenticator.WebLoginRequested += this.ApiAuthenticator_WebLoginRequested;
            this._sharingManager = new Sharing.SharingManager(this._apiAuthenticator);
            this._services = new Plugin.ZendaRiaPlugin(this, this._apiAuthenticator);
            Instance = new ZendaRiaWrapper(core);
            Controls.Board.PluginCallback.Instance = new Controls.Board.PluginCallback(this.OpenGUI);
            Controls.Board.WorkspaceItemFactory.Start(core);
        }

        /// <summary>
        /// Async void event handler: an exception thrown here is not seen by the raiser. The
        /// awaited check runs before the status is read, so the status reflects a fresh check.
        /// </summary>
        private async void ApiAuthenticator_StatusChanged(object sender, EventArgs e)
        {
            await this.ApiAuthenticator.IsAuthenticatedAsync();
            var stat = this.ApiAuthenticator.GetZendaRiaConnectionStatus();

            // The status is pushed through the GUI thread because the handler may resume on
            // another thread after the await.
            this.Core.InvokeOnGui(g => g.SetConnectionStatus(this, stat));
            this._webClientStatus.Raise(this, stat);
            this.ZendaRiaConnectionStatusChanged?.Invoke(this, new EventArgs<ZendaRiaConnectionStatus>(stat));
        }

        public override Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Load()
        {
            BaseWorkspaceItemState.RegisterType(typeof(Controls.Chat.ZendaRiaChatsWorkspaceState));
            BaseWorkspaceItemState.RegisterType(typeof(Controls.Board.ZendaRiaBoardWorkspaceState));
            BaseWorkspaceItemState.RegisterType(typeof(Controls.Groups.ZendaRiaYardsWorkspaceState));
            var stat = this._apiAuthenticator.GetZendaRiaConnectionStatus();
            this.Core.InvokeOnGui(g => g.SetConnectionStatus(this, stat));
        }

        public override void Unload()
        {
            this._apiAuthenticator.StatusChanged -= this.ApiAuthenticator_StatusChanged;
            this._apiAuthenticator.WebLoginRequested -= this.ApiAuthenticator_WebLoginRequested;
            this.ZendaRiaConnectionStatusChanged?.Invoke(this, new EventArgs<ZendaRiaConnectionStatus>(ZendaRiaConnectionStatus.Disposed));
        }

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (state is Controls.Groups.ZendaRiaYardsWorkspaceState yards)
                return new PagedGridPlugin.PagedGridControl(new WorkspaceContexts.WorkspaceContext(this), yards);
            if (state is Controls.Board.ZendaRiaBoardWorkspaceState board)
                return Controls.Board.BoardFactory.CreateWorkspaceItemFromState(new BoardHost.ClientManager(this), board);
            return state is Controls.Chat.ZendaRiaChatsWorkspaceState chats ? this._chats = new Controls.Chat.CtlWebChats(this).Restore(chats) : null;
        }

        /// <summary>
        /// The chats window is kept in the workspace while it is open (the last one opened, else one still open in
        /// the main window), and comes back under its caption "Chat".
        /// </summary>
        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            var chats = this._chats?.FindForm() != null ? this._chats : this.Core.GuiManager?.HostManager?.SubItems.OfType<Controls.Chat.CtlWebChats>().LastOrDefault();
            return chats?.Save(guiStates);
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (this.Restore(state as WorkspaceItemState, states) is Controls.Chat.CtlWebChats chats)
                this.Core.GuiManager?.HostManager?.AddControl(chats, Properties.Resources.Str_Chat, Properties.Resources.Str_Chat);
        }

        #endregion

        #region IZendaRiaServicesPlugin

        public IZendaRiaApiAuthenticator ApiAuthenticator => this._apiAuthenticator;

        public ISharingManager SharingManager => this._sharingManager;
        IApiServices IZendaRiaServicesPlugin.Services => this._services;

        #endregion

        #region IZendaRiaManager

        public async Task<IZendaRiaMyProfile> GetAuthenticatedProfileAsync()
        {
            try
            {
                // Returns null both when not signed in and on any error, after printing a message,
                // so callers must handle null rather than catch.
                if (!await this.ApiAuthenticator.IsAuthenticatedAsync())
                {
#if UNRESOLVED_API // ITradingManager.Print and ProviderPrintMessageStyle stand nowhere
                    this.Core.TradingManager.Print(
                        "You are not signed in, and will not be able to send signals. Please navigate to the toolbar to sign in at your convenience.",
                        this.Core.TradingManager.ProviderPrintMessageStyle
                    );
#else
                    this.Print("You are not signed in, and will not be able to send signals. Please navigate to the toolbar to sign in at your convenience.");
#endif

                    return null;
                }

                return await this._services.GetMeAsync();
            }
            catch (Exception ex)
            {
#if UNRESOLVED_API // ITradingManager.Print and ProviderPrintMessageStyle stand nowhere
                this.Core.TradingManager.Print(
                    $"Your trader account details could not be loaded due to the following error: {ex.Message}",
                    this.Core.TradingManager.ProviderPrintMessageStyle
                );
#else
                this.Print($"Your trader account details could not be loaded due to the following error: {ex.Message}");
#endif
                return null;
            }
        }

        /// <summary>
        /// <para>Asynchronously retrieves all trader challenge accounts associated to the authenticated user's challenge
        /// accounts.</para>
        /// <para>In order to successfully complete the request, the user must be authenticated first.</para>
        /// </summary>
        /// <param name="useCache">True to use the cached list, if any.</param>
        /// <returns>An IEnumerable of TraderChallengeAccount objects.</returns>
        public async Task<IEnumerable<TraderChallengeAccount>> GetTraderChallengeAccounts(bool useCache = false)
        {
            // With the cache requested but empty, a fresh fetch fills the field first; that fetch
            // never leaves it null, because failures store an empty array.
            if (useCache)
            {
                if (this._cachedTraderChallengeAccounts == null)
                    await this.GetTraderChallengeAccounts(false);

                return this._cachedTraderChallengeAccounts;
            }

            try
            {
                // The cached value is a deferred LINQ projection, so each enumeration builds new
                // TraderChallengeAccount objects from the fetched list.
                this._cachedTraderChallengeAccounts = await this.FetchTraderChallengeAccountsAsync();

                return this._cachedTraderChallengeAccounts;
            }
            catch (ZendaRiaAuthServiceException ex) // you are not authenticated
            {
                // An already cached list is kept after a failure, so callers get stale accounts
                // rather than losing them; only a never-filled cache becomes an empty array.
                if (this._cachedTraderChallengeAccounts == null)
                    this._cachedTraderChallengeAccounts = new TraderChallengeAccount[0];

#if UNRESOLVED_API // ITradingManager.Print and ProviderPrintMessageStyle stand nowhere
                this.Core.TradingManager.Print(
                    "You must be authenticated in order to perform this request. Please navigate to the toolbar to sign in at your convenience.",
                    this.Core.TradingManager.ProviderPrintMessageStyle
                );
#else
                this.Print("You must be authenticated in order to perform this request. Please navigate to the toolbar to sign in at your convenience.");
#endif

                return this._cachedTraderChallengeAccounts;
            }
            catch (Exception ex)
            {
                if (this._cachedTraderChallengeAccounts == null)
                    this._cachedTraderChallengeAccounts = new TraderChallengeAccount[0];

#if UNRESOLVED_API // ITradingManager.Print and ProviderPrintMessageStyle stand nowhere
                this.Core.TradingManager.Print(
                    $"Failed to retrieve the user's trader challenge accounts, due to the following error: {ex.Message}",
                    this.Core.TradingManager.ProviderPrintMessageStyle
                );
#else
                this.Print($"Failed to retrieve the user's trader challenge accounts, due to the following error: {ex.Message}");
#endif

                return this._cachedTraderChallengeAccounts;
            }
        }

        /// <summary>
        /// Throws whatever the service throws; GetTraderChallengeAccounts is the caller that turns
        /// those failures into printed messages.
        /// </summary>
        private async Task<IEnumerable<TraderChallengeAccount>> FetchTraderChallengeAccountsAsync()
        {
#if UNRESOLVED_API // IApiServices.TraderChallenges and ITraderChallengeService.GetTraderChallengeAccounts stand nowhere
            ITraderChallengeService challengeService = this._services.TraderChallenges;
            var challenges = await challengeService.GetTraderChallengeAccounts();

            return challenges.Select(tca => new TraderChallengeAccount(tca));
#else
            ChallengeList challenges;
            using (ITraderChallengeService challengeService = this._services.CreateTraderChallengeService())
                challenges = await challengeService.GetChallengeAsync();

            return challenges.Data.Select(tca => new TraderChallengeAccount(tca.TcId));
#endif
        }

        private void InvalidateCachedTraderChallengeAccounts()
        {
            this._cachedTraderChallengeAccounts = null;
        }

        private IAuthService GetAuthService()
        {
            return this._services.Authentificator;
        }

        /// <summary>
        /// Observes auth changes and reloads the trader challenge accounts if the user is signed in
        /// </summary>
        private async void Guimgr_OnAuthenticateChanged(object sender, EventArgs e)
        {
            try
            {
                // The cache is cleared before the authentication check, so after sign-out a cached
                // read refetches instead of returning the previous user's accounts.
                this.InvalidateCachedTraderChallengeAccounts();

                if (!ApiAuthenticator.IsAuthenticated)
                    return;

                await this.GetTraderChallengeAccounts();
            }
            catch (OperationCanceledException ex)
            {
                // Do nothing. So far, the application gets this exception during shutdown.
            }
            catch (Exception ex)
            {
#if UNRESOLVED_API // ITradingManager.Print and ProviderPrintMessageStyle stand nowhere
                this.Core.TradingManager.Print(
                    string.Format(Strings.GlobalExceptionHandler, ex.Message),
                    Core.TradingManager.ProviderPrintMessageStyle
                );
#else
                this.Print(string.Format(Strings.GlobalExceptionHandler, ex.Message));
#endif
            }
        }

        public async Task ForceUserToSignIn()
        {
            // Repeat calls while a sign-in prompt is open return at once instead of opening a
            // second prompt.
            if (this._loginPending)
                return;

            this._loginPending = true;
            bool loginResult;
            try
            {
                loginResult = await this.ApiAuthenticator.AuthenticateAsync();
            }
            finally
            {
                // The flag is cleared even when AuthenticateAsync throws, so later calls can
                // prompt again.
                this._loginPending = false;
            }
            this.OnAuthenticationResponse?.Invoke(this, EventArgs.Empty);

            if (!loginResult)
            {
#if UNRESOLVED_API // ITradingManager.Print and ProviderPrintMessageStyle stand nowhere
                this.Core.TradingManager.Print(
                    "You are not signed in, and will not be able to send signals. Please navigate to the toolbar to sign in at your convenience.",
                    this.Core.TradingManager.ProviderPrintMessageStyle
                );
#else
                this.Print(
                    "You are not signed in, and will not be able to send signals. Please navigate to the toolbar to sign in at your convenience.");
#endif
            }
        }
        #endregion
    }
}
