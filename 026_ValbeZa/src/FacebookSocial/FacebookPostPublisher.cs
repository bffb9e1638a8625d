/*
 * Wraps a Facebook client, a core reference and a log callback, and sorts the URLs an OAuth login
 * browser navigates to. Each navigation goes through DenyHandler, which picks a login-failure or
 * access-denied handler from the URL text. After that the window-closing step runs with a
 * non-dialog flag.
 */
namespace FacebookSocial
{
    using Facebook;
    using System;
    using System.Windows.Forms;
    using ValbeZa.Plugins;

    internal class FacebookPostPublisher
    {
        private readonly ICore core;
        private readonly FacebookClient client;
        private readonly Action<string, DateTime, Exception, bool> onLogEvent;
        private SocialAuthentication.OAuthLoginForm m_Browser;

        public FacebookPostPublisher(ICore core, FacebookClient client, Action<string, DateTime, Exception, bool> onLogEvent)
        {
            this.core = core;
            this.client = client;
            this.onLogEvent = onLogEvent;
        }

        public void SchedulePost(string accessToken, DateTime accessExpires)
        {
        }

        private void DenyHandler(string BrowserURL)
        {
            // The URL is lower-cased first, so matching ignores case. The login-failure page is
            // checked first, so a URL that also carries an OAuth error counts only as a failed
            // login.
            if (BrowserURL.ToLower().Contains("login_failed.html"))
            {
                OnLoginFailed();
            }
            else
            {
                // Either an OAuth authorize error query or an error_reason parameter counts as
                // access denied. Any other URL sets off neither handler.
                if (BrowserURL.ToLower().Contains("oauth/authorize?error=") || BrowserURL.ToLower().Contains("error_reason"))
                {
                    OnAccessDenied();
                }
            }
        }

        private void LoginFailedHandler(object sender, EventArgs e)
        {
        }

        private void Browser_LoadStarted(object sender, Uri e)
        {
        }

        private void Browser_WindowClosing(bool IsDialog)
        {
        }

        public bool TryPost(string providerToken, DateTime providerExpires)
        {
            return true;
        }

        private void Browser_Navigated(string url)
        {
            // Classification runs before the closing step on every navigation, whatever the URL
            // was.
            DenyHandler(url);
            Browser_WindowClosing(false);
        }

        private Uri CreateURL(string directURL, string dataTest)
        {
            return new Uri(string.Format(directURL + "&" + dataTest));
        }

        private void OnLoginFailed()
        {
        }

        private void OnAccessDenied()
        {
        }
    }
}
