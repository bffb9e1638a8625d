using System;
using System.Net;
using ValbeZa.Plugins;
using CefSharp;

namespace ValbeZa.BrowserComponent
{
    /// <summary>
    /// Extension methods that map System.Net and CefSharp cookie types onto the plugin-facing
    /// CookieOptions, so callers never see engine-specific cookie classes.
    /// </summary>
    public static class CookieExtensions
    {
        #region Public Methods

        public static CookieOptions Convert(this System.Net.Cookie c)
        {
            return null;
        }

        public static CookieOptions Convert(this CefSharp.Cookie c)
        {
            return null;
        }

        #endregion
    }
}
