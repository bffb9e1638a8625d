using System;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RestSharp;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Impl
{
    /// <summary>
    /// The sign-in state: the token the service gave, asked for through the login request and checked
    /// with the service before the user counts as signed in.
    /// </summary>
    public sealed partial class ZendaRiaApiAuthenticator : Authentication.IAuthService
    {
        private const string DefaultServiceUri = "https://beta-api.propdesk.example/";

        private ZendaRiaTokenDescription _token;
        private ZendaRiaConnectionStatus _status = ZendaRiaConnectionStatus.Disconnected;
        private bool _signingIn;

        /// <summary>
        /// The community service: the server location set with -p ZendaRia=..., else the service's own address.
        /// </summary>
        internal Uri ServiceUri
        {
            get { return new Uri(_core?.GetServerLocation(ValbeZaServerType.ZendaRia) ?? DefaultServiceUri); }
        }

        /// <summary>
        /// The token the service gave at sign-in, none while nobody is signed in.
        /// </summary>
        internal ZendaRiaTokenDescription Token
        {
            get { return _token; }
        }

        public bool IsAuthenticated
        {
            get { return _status == ZendaRiaConnectionStatus.Connected; }
        }

        public event EventHandler StatusChanged;

        /// <summary>
        /// Raised to get the user's token: the handler signs the user in and completes the waiter with the
        /// token, or with none when the sign-in is refused or abandoned.
        /// </summary>
        public event EventHandler<ZendaRiaWebLoginRequestEventArgs> WebLoginRequested;

        public ZendaRiaConnectionStatus GetZendaRiaConnectionStatus()
        {
            return _status;
        }

        public async Task<bool> IsAuthenticatedAsync()
        {
            var token = _token;
            var verified = token != null && await VerifyTokenAsync(token);
            if (!verified && _token == token)
                _token = null;
            // While the login request is open the status stays Connecting; the sign-in's own check ends it.
            if (!_signingIn)
                SetStatus(verified ? ZendaRiaConnectionStatus.Connected : ZendaRiaConnectionStatus.Disconnected);
            return verified;
        }

        public async Task<bool> AuthenticateAsync()
        {
            _signingIn = true;
            SetStatus(ZendaRiaConnectionStatus.Connecting);
            var waiter = new TaskCompletionSource<ZendaRiaWebLoginRequestEventArgs.TokenDesc>();
            var handler = WebLoginRequested;
            if (handler == null)
                waiter.SetResult(default(ZendaRiaWebLoginRequestEventArgs.TokenDesc));
            else
                handler(this, new ZendaRiaWebLoginRequestEventArgs(waiter));

            string token;
            try
            {
                token = (await waiter.Task).Token;
            }
            finally
            {
                _signingIn = false;
            }
            _token = string.IsNullOrEmpty(token) ? null : new ZendaRiaTokenDescription("Authorization", token);
            return await IsAuthenticatedAsync();
        }

        /// <summary>
        /// Sends the login data to the service's sign-in and returns the token it gives. A refusal throws
        /// ZendaRiaAuthServiceException with the service's reason.
        /// </summary>
        public async Task<string> SignInAsync(YardsLoginData loginData)
        {
            var request = new RestRequest("api/oauth/token", Method.POST);
            request.AddParameter("application/json", loginData.ToString(), ParameterType.RequestBody);

            var response = await new RestClient(ServiceUri).ExecuteTaskAsync(request);
            var body = ParseBody(response.Content);
            if (response.StatusCode == HttpStatusCode.OK && body?["access_token"] != null)
                return (string)body["access_token"];

            var reason = (string)body?["message"] ?? (string)body?["error"] ?? response.ErrorMessage ?? response.StatusDescription;
            throw new ZendaRiaAuthServiceException(reason);
        }

        /// <summary>
        /// Revokes the held token and leaves the user signed out.
        /// </summary>
        public async Task SignOutAsync()
        {
            var token = _token;
            _token = null;
            if (token != null)
                await LogoutAsync(token);
            SetStatus(ZendaRiaConnectionStatus.Disconnected);
        }

        async Task<ZendaRiaTokenDescription> IZendaRiaApiAuthenticator.VerifyTokenAsync(ZendaRiaTokenDescription token)
        {
            return await VerifyTokenAsync(token) ? token : null;
        }

        bool Authentication.IAuthService.IsAuthenticated()
        {
            return IsAuthenticated;
        }

        /// <summary>
        /// The token held since the sign-in; none while nobody is signed in (a new one takes the sign-in window).
        /// </summary>
        Task<ZendaRiaTokenDescription> Authentication.IAuthService.RequestTokenAsync(bool force)
        {
            return Task.FromResult(_token);
        }

        Task<Tokens.ITokenAuthenticator> Authentication.IAuthService.CreateAuthenticatorAsync(bool force)
        {
            var token = _token;
            return Task.FromResult<Tokens.ITokenAuthenticator>(new Tokens.TokenAuthenticator(token?.HeaderName ?? "Authorization", token?.AccessToken));
        }

        void Authentication.IAuthService.SignOut()
        {
            _ = SignOutAsync();
        }

        internal static JObject ParseBody(string content)
        {
            try
            {
                return string.IsNullOrWhiteSpace(content) ? null : JObject.Parse(content);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return null;
            }
        }

        private void SetStatus(ZendaRiaConnectionStatus status)
        {
            if (_status == status)
                return;
            _status = status;
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
