using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.ZendaRia.Controls
{
    /// <summary>
    /// Base of the community's windows: the manager they are opened for, the signed-in user's session values and the
    /// web-chat session the window holds open.
    /// </summary>
    public class ZendaRiaBaseControl : AlroniaBaseUserControl
    {
        public ZendaRiaBaseControl(IZendaRiaManager manager)
        {
            this.ZendaRiaManager = (ZendaRiaManager)manager;
            this.ZendaRiaSettings = new ZendaRiaSessionSettings(this);
        }

        protected ZendaRiaManager ZendaRiaManager { get; }

        protected ZendaRiaSessionSettings ZendaRiaSettings { get; }

        /// <summary>
        /// The web-chat session opened while the service is connected; null otherwise.
        /// </summary>
        public WebChatUserSessionConnection CurrentWebChatUserSessionConnection { get; protected set; }

        /// <summary>
        /// The user's language as a two-letter code, e.g. "EN".
        /// </summary>
        protected new string Language => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();

        /// <summary>
        /// The community's chats page, at the service's address.
        /// </summary>
        protected Uri ChatsUri => new Uri(this.ZendaRiaManager.ServiceUri, "chats");

        /// <summary>
        /// Releases what the window holds (its browser, its subscriptions); called once, when it is disposed.
        /// </summary>
        protected virtual void DisposeControl(bool disposing)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !this.IsDisposed)
                this.DisposeControl(disposing);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens a shared link of a chat (no meeting link) in the system's browser instead of the chat page.
        /// </summary>
        protected async void ProcessShareLinkAsync(LinkClickedCancelEventArgs e)
        {
            e.Cancel = true;
            try
            {
                await Task.Run(() => Process.Start(e.Link));
            }
            catch (Exception ex)
            {
                ZendaRia.ZendaRiaManager.Instance?.TySocketsLogger.LogError(ex.Message);
            }
        }
    }

    /// <summary>
    /// The signed-in user's id and the web-chat session's id, which the community's pages take in their address.
    /// </summary>
    public sealed class ZendaRiaSessionSettings
    {
        private readonly ZendaRiaBaseControl _owner;

        internal ZendaRiaSessionSettings(ZendaRiaBaseControl owner)
        {
            this._owner = owner;
        }

        public string UserId => this._owner.CurrentWebChatUserSessionConnection?.UserId;

        public string SessionId => this._owner.CurrentWebChatUserSessionConnection?.SessionId;
    }
}
