/*
 * Sends HTTP requests to the zalveTro service and turns JSON replies into typed results. Each call
 * builds a fresh HttpClient through CreateHttpClient, rooted at the scheme and authority of the
 * target Uri. It sends only the path and query, logs the request and status through the logger
 * taken from the core, and deserializes the body with CompetitionModelConverter.
 * RequestAuthTokensAsync flattens a credentials object into form fields and posts them through
 * PostFormAsync to AuthUri, whose base comes from the core's server location.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.zalveTro;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace ZalveTroClient
{
    partial class ZalveTroApiClient
    {
        private readonly ICore core;
        private readonly zalveTroRequestLogger requestLogger;
        private string authToken;
        private string AppSecret { get { return "YOUR_APP_SECRET"; } }

        private string AuthToken
        {
            get { return authToken; }
        }

        private string AppCode
        {
            get { return 0x55aa.ToString(); }
        }
        /// <summary>
        /// The zalveTro server's location setting (-p zalveTro=...), else the service's own address.
        /// </summary>
        internal Uri BaseUri { get { return new Uri(core.GetServerLocation(ValbeZaServerType.zalveTro) ?? "https://apiv1.zalvetro.io/"); } }

        private Uri AuthUri { get { return new Uri(BaseUri, "zalveTro/xyard/"); } }

        public ZalveTroApiClient(ICore client)
        {
            core = client;

            requestLogger = core.GetxYardsRequestLogger();
        }

        /// <summary>
        /// The appname and user-agent headers are left off for the Google OAuth hosts. Every other
        /// host gets the plugin name and major.minor version, e.g. "zalveTro.v1.2".
        /// </summary>
        private static HttpClient CreateHttpClient(HttpClientHandler handler = null, string base_url = null)
        {
            var client = handler == null ? new HttpClient() : new HttpClient(handler);
            // When base_url is null, the client points at the service's default host.
            var url = base_url == null ? "https://apiv1.zalvetro.io" : base_url;
            client.BaseAddress = new Uri(url);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // ConnectionClose false asks the server to keep the connection open.
            client.DefaultRequestHeaders.ConnectionClose = false;

            if (!url.StartsWith("https://oauth2.googleapis.com") && !url.StartsWith("https://accounts.google.com"))
            {
                client.DefaultRequestHeaders.Add("appname", Constants.PluginPackageName + ".v" + CorePluginLoader.GetMajorMinorOnlyAssemblyVersion());

                // Only this package name also adds a user agent carrying the product and Windows
                // versions.
                if (Constants.PluginPackageName == "zalveTro")
                {
                    client.DefaultRequestHeaders.UserAgent.ParseAdd("ValbeZa.Plugin/" + Core.ProductVersion + " (" + "Windows " + Core.WindowsVersion + ")");
                }
            }

            return client;
        }

        /// <summary>
        /// Posts the entries as multipart form fields. The status code is only logged, so any
        /// non-empty body is deserialized, whatever the status; an empty body yields a new default
        /// TResult.
        /// </summary>
        internal async Task<TResult> PostFormAsync<TResult>(Uri uri, Dictionary<string, string> request) where TResult : new()
        {
            string jsonResult;

            // The base address keeps only scheme, user info, host and port, so the requests below
            // send the path and query relative to it.
            using (var httpClient = CreateHttpClient(null, uri.GetComponents(UriComponents.Scheme | UriComponents.StrongAuthority, UriFormat.Unescaped)))
            {
                using (var content = new MultipartFormDataContent())
                {
                    foreach (var key in request.Keys)
                    {
                        // Null or empty values are left out of the form.
                        if (!String.IsNullOrEmpty(request[key]))
                        {
                            content.Add(new StringContent(request[key]), key);
                        }
                    }

                    requestLogger.Debug($"HTTP POST -> {uri.PathAndQuery}");

                    var responseMessage = await httpClient.PostAsync($"{uri.PathAndQuery}", content).ConfigureAwait(false);

                    requestLogger.Debug($"HTTP POST (response) -> {(int)responseMessage.StatusCode} {responseMessage.StatusCode}");

                    jsonResult = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }

            if (!String.IsNullOrEmpty(jsonResult))
            {
                return JsonConvert.DeserializeObject<TResult>(jsonResult, new CompetitionModelConverter());
            }

            return new TResult();
        }

        /// <summary>
        /// Returns null on 403 Forbidden, and fail when the body is empty or cannot be
        /// deserialized; any other status has its body deserialized.
        /// </summary>
        internal async Task<TResult> GetWithBearerAsync<TResult>(Uri uri, string bearerToken, TResult fail) where TResult : class
        {
            string jsonResult;

            using (var httpClient = CreateHttpClient(null, uri.GetComponents(UriComponents.Scheme | UriComponents.StrongAuthority, UriFormat.Unescaped)))
            {
                requestLogger.Debug($"HTTP GET -> {uri.PathAndQuery}");

                // Without a token, the request goes out with no Authorization header.
                if (!String.IsNullOrEmpty(bearerToken))
                {
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + bearerToken);
                }

                var responseMessage = await httpClient.GetAsync(uri.PathAndQuery).ConfigureAwait(false);

                requestLogger.Debug($"HTTP GET (response) -> {(int)responseMessage.StatusCode} {responseMessage.StatusCode}");

                if (responseMessage.StatusCode == System.Net.HttpStatusCode.Forbidden)
                {
                    return null;
                }

                jsonResult = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
            }

            if (!String.IsNullOrEmpty(jsonResult))
            {
                try
                {
                    return JsonConvert.DeserializeObject<TResult>(jsonResult, new CompetitionModelConverter());
                }
                catch (Exception e)
                {
                    requestLogger.Warn($"exception caught: {e}");
                }
            }

            return fail;
        }

        internal async Task<AuthTokensResponse> RequestAuthTokensAsync(AuthCredentials request, string code_verifier)
        {
            // Reads each public property by reflection and lowercases the first letter of its
            // name, e.g. ClientId becomes clientId. Each value is cast to string, so a non-string
            // property throws.
            var valuesToPost = request
                .GetType().GetProperties()
                .ToDictionary(
                    x => char.ToLower(x.Name[0]) + x.Name.Remove(0, 1),
                    x => (string)x.GetValue(request))
                //remove empty entries as per spec
                .Where(kv => !string.IsNullOrEmpty(kv.Value))
                .ToDictionary(kv => kv.Key, kv => kv.Value);

            // PostFormAsync drops empty values again before sending, so both filters must be kept
            // in step only if one is changed.
            return await PostFormAsync<AuthTokensResponse>(AuthUri, valuesToPost);
        }
    }
}
