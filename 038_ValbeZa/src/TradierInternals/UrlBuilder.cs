using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TradierInternals
{
    /// <summary>
    /// A request's address: the API's base address, the route and the query parameters.
    /// </summary>
    internal static class UrlBuilder
    {
        public static string BuildUrl(string baseUrl, string resource, IDictionary<string, string> parameters)
        {
            var url = baseUrl.TrimEnd('/') + "/" + resource.TrimStart('/');
            if (parameters == null || parameters.Count == 0)
                return url;
            return url + "?" + string.Join("&", parameters.Select(p => p.Key + "=" + WebUtility.UrlEncode(p.Value)));
        }
    }
}
