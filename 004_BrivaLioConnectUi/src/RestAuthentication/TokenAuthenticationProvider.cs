/*
 * Obtains a login token for a WebSocket datafeed and puts it into the datafeed's shared request
 * parameters. GenerateAuthenticationTokenAsync returns the datafeed's stored token unless forced,
 * in which case it posts the datafeed's account to the password endpoint. CreateAuthenticatorAsync
 * adds the token as a header before building an authenticator, and HandleResposeErrorAsync
 * replaces all parameters with a value from the current authorization query provider after an
 * unauthorized response.
 */
namespace RestAuthentication
{
    using ValbeZa.Helper;
    using ValbeZa.Helper.RestClient;
    using Authenticators;
    using Authorization;
    using Newtonsoft.Json;
    using Datafeed.WebSocket;
    using Sessions;
    using RestSharp;
    using RestRequest = RestSharp.RestRequest;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;

    internal sealed partial class TokenAuthenticationProvider : AuthenticationProvider
    {
        private readonly WebSocketDatafeed datafeed;

        public TokenAuthenticationProvider(WebSocketDatafeed datafeed)
        {
            this.datafeed = datafeed;
        }

        public override async Task<string> GenerateAuthenticationTokenAsync(bool force = false)
        {
            // Without force no request is made, and the stored token is returned as is, even when
            // null.
            if (!force)
            {
                return this.datafeed.AuthenticationToken;
            }
            return await this.RequestLoginAsync();
        }

        protected override async Task<string> RequestLoginAsync()
        {
            IRestResponse<SessionResponse> response = await this.datafeed.Client.ExecuteAsync<SessionResponse>(new RestRequest("authenticate/password", Method.POST) { 
                RequestFormat = DataFormat.Json
            }.AddBody(this.datafeed.Account).AddHeader("Accept", "application/json"));
            // A refused login carries no session data, and gives no token.
            return response.Data?.data?.token;
        }

        protected override Task<IAuthenticator> CreateAuthenticatorAsync(string token) => 
            Task.Run<IAuthenticator>(delegate {
                // A null or empty token yields no authenticator and leaves the parameters
                // unchanged.
                if (string.IsNullOrEmpty(token))
                {
                    return null;
                }
                // The header goes into the datafeed's shared parameter list, so later requests
                // built from it carry the token.
                this.datafeed.Parameters.Add(new Parameter("X-TA"+"U"+"z"+"ZH"+"ur", token, ParameterType.HttpHeader));
                return new TokenAuthenticator(token);
            });

        public override async Task<bool> HandleResposeErrorAsync<TResponse>(IRestResponse<TResponse> response, bool canRetry)
        {
            try
            {
                if (response == null)
                {
                    return false;
                }
                // Deserialization failures return false before the status check, so a 401 with an
                // unreadable body never reaches the header swap.
                if (((response.ErrorException != null) && (response.ErrorException is JsonSerializationException)) || ((response.ErrorMessage != null) && response.ErrorMessage.Contains("Conversion")))
                {
                    return false;
                }
                // Only an unauthorized status with retry allowed falls through to the header swap.
                if (response.StatusCode != HttpStatusCode.Unauthorized || !canRetry)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception while inspecting the response is reported as true.
                return true;
            }
            return await Task.Run<bool>(delegate {
                // Clearing drops every parameter, including the token header added by
                // CreateAuthenticatorAsync, before the new header is added.
                this.datafeed.Parameters.Clear();
                string text = this.GetAuthorizationParam();
                this.datafeed.Parameters.Add(new Parameter("X-TAUz"+"ZH"+"ur", text, ParameterType.HttpHeader));
                return false;
            });
        }

        private string GetAuthorizationParam()
        {
            if (AuthorizationQueryProvider.GetCurrent() == null)
            {
                return null;
            }
            IEnumerable<Parameter> source = AuthorizationQueryProvider.GetCurrent().GetWebSocketAuthorizationQuery(this.datafeed.Resource, this.datafeed.Method.ToString());
            // Takes the value of the first parameter with either authorization name, or null when
            // the query is null, empty or has no match.
            return (((source == null) || source.IsEmpty<Parameter>()) ? null : source.FirstOrDefault<Parameter>(x => x.Name == AuthorizationParameterName || x.Name == AlternativeAuthorizationParameterName)?.Value.ToString());
        }
    }
}
