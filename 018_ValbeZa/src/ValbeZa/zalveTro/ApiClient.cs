using System;
using System.Net;
using Newtonsoft.Json;
using RestSharp;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// Sends the shop API's requests with the user's access token as a bearer token (none when the user
    /// isn't signed in) and reads their JSON replies.
    /// </summary>
    public sealed class ApiClient
    {
        public string AccessToken { get; set; }

        internal T Get<T>(Uri basePath, string path)
        {
            var request = new RestRequest(path, Method.GET);
            if (!String.IsNullOrEmpty(AccessToken))
                request.AddHeader("Authorization", "Bearer " + AccessToken);

            var response = new RestClient(basePath).Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new WebException(String.Format("GET {0} -> {1} {2}", path, (int)response.StatusCode, response.ErrorMessage), response.ErrorException);

            return JsonConvert.DeserializeObject<T>(response.Content, new CompetitionModelConverter());
        }
    }
}
