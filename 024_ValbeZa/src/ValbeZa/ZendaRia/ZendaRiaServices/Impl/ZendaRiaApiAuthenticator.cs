/*
 * Calls the service's OAuth endpoints with RestSharp and sends the access token as a bearer
 * header. LogoutAsync revokes the token, and VerifyTokenAsync checks it by requesting the user's
 * resource. Both build their endpoints relative to ServiceUri.
 */
using System;
using RestSharp;
using System.Net;
using ValbeZa.Plugins;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia;
using TraderProfiles;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Impl
{
    public sealed partial class ZendaRiaApiAuthenticator : IZendaRiaApiAuthenticator
    {
        private readonly ICore _core;

        internal ICore Core => _core;

        /// <summary>
        /// Resolved by Uri rules: a base path of /x/ gives /x/api/users/api-resource-owner, but /x
        /// without the trailing slash gives /api/users/api-resource-owner.
        /// </summary>
        private Uri ApiResourceUri => new Uri(ServiceUri, "api/users/api-resource-owner");

        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaApiAuthenticator(ICore core)
        {
            _core = core;
        }


        public async Task LogoutAsync(ZendaRiaTokenDescription token)
        {
            var request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", $"Bearer {token.AccessToken}");

            var client = new RestClient(new Uri(ServiceUri, "api/oauth/revoke"));
            var response = await client.ExecuteTaskAsync(request);

            // The outcome is not returned to the caller; only debug output shows whether the
            // status was OK.
            Debug.WriteLine(response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Verify token with remote
        /// </summary>
        /// <returns>true if verified</returns>
        public async Task<bool> VerifyTokenAsync(ZendaRiaTokenDescription token)
        {
            var request = new RestRequest(ApiResourceUri.AbsolutePath, Method.GET);
            request.AddHeader("Authorization", $"Bearer {token.AccessToken}");

            // The client gets only the scheme and authority while the request carries the path, so
            // together they address ApiResourceUri. Only the status code decides the result.
            var client = new RestClient($"{ApiResourceUri.Scheme}://{ApiResourceUri.Authority}");
            var response = await client.ExecuteTaskAsync<TraderProfile>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}
