using System.Threading.Tasks;
using ZalveTroClient;

namespace ZendaRiaLogin
{
    /// <summary>
    /// Signs the user in to the shop service with e-mail and password and keeps the access token it
    /// gives; the token is null while the user isn't signed in.
    /// </summary>
    internal sealed class ZendaRiaLoginManager
    {
        private readonly ZalveTroApiClient _apiClient;

        public ZendaRiaLoginManager(ZalveTroApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public string Token { get; private set; }

        public bool IsSignedIn
        {
            get { return !string.IsNullOrEmpty(Token); }
        }

        public async Task<bool> LoginAsync(string email, string password)
        {
            var response = await _apiClient.RequestAuthTokensAsync(new AuthCredentials { GrantType = "password", Username = email, Password = password }, null);
            Token = response.AccessToken;
            return IsSignedIn;
        }

        public void Logout()
        {
            Token = null;
        }
    }
}
