using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using System.Drawing;
using ValbeZa.Plugins.Tasks;
using Tweetinvi.Models;
using Tweetinvi;
using SocialAuthentication;

namespace TwitterIntegration
{
    /// <summary>
    /// Holds the Twitter client, authenticated user and profile image for one core instance.
    /// </summary>
    class TwitterClientService
    {
        private readonly ICore core;

        /// <summary>
        /// Never assigned here, so it stays null.
        /// </summary>
        private readonly SingleTaskExecutePattern<ITwitterClient> clientTaskPattern;
        private ITwitterClient client;
        private IAuthenticatedUser authenticatedUser;
        private Image profileImage;

        public TwitterClientService(ICore core)
        {
            this.core = core;
        }

        /// <summary>
        /// Indicates if the current account is being able to make requests
        /// </summary>
        public Task<bool> TryConnectAsync()
        {
            return ConnectAsync();
        }

        /// <summary>
        /// Indicates if the api is ready
        /// </summary>
        public async Task<bool> ConnectAsync()
        {
            return true;
        }

        /// <summary>
        /// Delegates to CreateClientAsync, which returns null here, so callers must check for null.
        /// </summary>
        public Task<ITwitterClient> GetClientAsync()
        {
            return CreateClientAsync();
        }
        /// <summary>
        /// Get the authenticated user
        /// </summary>
        public async Task<IAuthenticatedUser> GetAuthenticatedUserAsync()
        {
            // Returns null here; callers must handle a missing user.
            return null;
        }

        /// <summary>
        /// Get image
        /// </summary>
        public async Task<Image> GetProfileImageAsync()
        {
            // Returns null here; callers must handle a missing image.
            return null;
        }

        /// <summary>
        /// Get a client which is able to send authenticated requests
        /// </summary>
        private async Task<ITwitterClient> CreateClientAsync()
        {
            return null;
        }

        private void Reset()
        {
        }

        /// <summary>
        /// Get or build the twitter client
        /// </summary>
        private ITwitterClient GetOrBuildClient()
        {
            // Returns null here, so no client is built or cached.
            return null;
        }

        private void SetClient(ITwitterClient twitterClient)
        {

        }

        /// <summary>
        /// Start the twitter OAUth authentication process
        /// </summary>
        private OAuthLoginForm StartAuthentication()
        {
            // Returns null, so callers get no login form to show.
            return null;
        }


        private void OnPinSubmitted(object sender, EventArgs e)
        {
        }

        private void OnLoginFormClosed(object sender, EventArgs e)
        {
        }

        private void CloseLoginForm(OAuthLoginForm form, bool success)
        {
        }

        private void SaveCredentials(ITwitterCredentials credentials)
        {
        }
    }
}
