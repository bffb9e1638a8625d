/*
 * Turns CookieOptions into System.Net cookies and fills a CookieContainer with them for one URI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using LegacyCookie = System.Net.Cookie;
using LegacyCookieCollection = System.Net.CookieContainer;

namespace ValbeZa.Helper.RestClient
{
    public static class CookieExtensions
    {
        public static LegacyCookie ConvertToSystemNetCookie(this CookieOptions o, string url=null)
        {
            // The value is percent-escaped with Uri.EscapeDataString. The domain comes from the
            // host of url only when url is given and the options have no domain; otherwise the
            // options' domain is used as is, even if empty.
            var d = new LegacyCookie(o.Name, Uri.EscapeDataString(o.Value)) { Path = o.Path, Secure = o.IsSecure, HttpOnly = o.HttpOnly };

            if(url != null && string.IsNullOrEmpty(o.Domain))
            {
                Uri tempUri = new Uri(url);
                d.Domain = tempUri.Host;
            }
            else
            {
                d.Domain = o.Domain;
            }

            if (o.Expiration != null)
            {
                d.Expires = (DateTime)o.Expiration;
            }

            return d;
        }

        public static LegacyCookieCollection CreateContainer(Uri uri, IEnumerable<CookieOptions> cookies)
        {
            var container = new LegacyCookieCollection();

            // No url is passed here, so each cookie's domain is the one in its options.
            foreach (var cookie in cookies.Select(o => o.ConvertToSystemNetCookie()))
                container.Add(uri, cookie);

            return container;
        }
    }
}
