/*
 * Extension methods turn a System.Net cookie or a CefSharp cookie into the plugin-level
 * CookieOptions, copying name, value, domain, path, secure and HttpOnly flags.
 */
using System;
using System.Net;
using ValbeZa.Plugins;
using CefSharp;

namespace ValbeZa.BrowserComponent
{
    public static class CookieExtensions
    {
        #region Public Methods

        public static CookieOptions Convert(this System.Net.Cookie c)
        {
            // A System.Net cookie with no expiry has Expires equal to DateTime.MinValue; this is
            // mapped to a null Expiration.
            return new CookieOptions
            {
                Name = c.Name,
                Value = c.Value,
                Domain = c.Domain,
                Path = c.Path,
                IsSecure = c.Secure,
                HttpOnly = c.HttpOnly,
                Expiration = c.Expires == DateTime.MinValue ? (DateTime?)null : c.Expires
            };
        }

        public static CookieOptions Convert(this CefSharp.Cookie c)
        {
            // The CefSharp expiry is copied as it is, with no sentinel check.
            return new CookieOptions
            {
                Name = c.Name,
                Value = c.Value,
                Domain = c.Domain,
                Path = c.Path,
                IsSecure = c.Secure,
                HttpOnly = c.HttpOnly,
                Expiration = c.Expires
            };
        }

        #endregion
    }
}
