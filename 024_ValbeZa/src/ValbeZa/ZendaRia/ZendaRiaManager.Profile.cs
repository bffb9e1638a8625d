using System;
using System.Drawing;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.ZendaRia
{
    /// <summary>
    /// The signed-in user's profile and the connection statuses, for the login-status panel and the settings page.
    /// </summary>
    public sealed partial class ZendaRiaManager
    {
        private readonly ConnectionStatusSource _webClientStatus = new ConnectionStatusSource();
        private readonly ConnectionStatusSource _socketStatus = new ConnectionStatusSource();

        /// <summary>
        /// The running community plug-in's wrapper (its loggers); set when the plug-in initialises.
        /// </summary>
        internal static ZendaRiaWrapper Instance { get; private set; }

        public bool IsAuthenticated => this.MyProfile != null;

        public IZendaRiaMyProfile MyProfile { get; private set; }

        public event EventHandler OnAuthenticationResponse;

        public IZendaRiaConnectionStatusSource BindIWebClientConnectionStatus => this._webClientStatus;

        /// <summary>
        /// The socket channel is not in the build, so its status never changes.
        /// </summary>
        public IZendaRiaConnectionStatusSource ZendaRiaSocketWrapper => this._socketStatus;

        /// <summary>
        /// Tells whether the service is connected (a user is signed in).
        /// </summary>
        public bool IsConnected => this._apiAuthenticator.GetZendaRiaConnectionStatus().IsConnected();

        /// <summary>
        /// Raised when the service's connection status changes.
        /// </summary>
        public event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ZendaRiaConnectionStatusChanged;

        /// <summary>
        /// The community service's address.
        /// </summary>
        internal Uri ServiceUri => this._apiAuthenticator.ServiceUri;

        public async Task RefreshMyProfile()
        {
            try
            {
                this.MyProfile = await this._apiAuthenticator.IsAuthenticatedAsync() ? await this._services.GetMeAsync(true) : null;
            }
            catch (Exception ex)
            {
                this.MyProfile = null;
                this.Print($"Your trader account details could not be loaded due to the following error: {ex.Message}");
            }
        }

        public Task UpdateMyProfile(IZendaRiaMyProfile profile)
        {
            return this.RefreshMyProfile();
        }

        public async Task<Image> GetAvatarImage(IZendaRiaMyProfile profile)
        {
            return profile?.Picture == null ? null : await profile.Picture.GetImageAsync(this.Core);
        }

        public async Task SignOutAsync()
        {
            await this._apiAuthenticator.SignOutAsync();
            this.OnAuthenticationResponse?.Invoke(this, EventArgs.Empty);
        }

        private sealed class ConnectionStatusSource : IZendaRiaConnectionStatusSource
        {
            public event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;

            public void Raise(object sender, ZendaRiaConnectionStatus status)
            {
                this.ConnectionStatusChanged?.Invoke(sender, new EventArgs<ZendaRiaConnectionStatus>(status));
            }
        }
    }

    /// <summary>
    /// The community plug-in's loggers.
    /// </summary>
    internal sealed class ZendaRiaWrapper
    {
        public ZendaRiaWrapper(ICore core)
        {
            this.TySocketsLogger = new ZendaRiaLogger(core);
        }

        public ZendaRiaLogger TySocketsLogger { get; }
    }

    /// <summary>
    /// Writes the community's errors to the program's log.
    /// </summary>
    internal sealed class ZendaRiaLogger
    {
        private readonly ICore _core;

        public ZendaRiaLogger(ICore core)
        {
            this._core = core;
        }

        public void LogError(string message)
        {
            this._core.Log?.Info(InfoLogLevel.Error, LogSources.SocialTrading, message);
        }
    }
}
