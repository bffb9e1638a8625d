using System;
using ValbeZa.Plugins;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Impl
{
    public static class JwtHelper
    {
        #region Public methods

        /// <summary>
        /// All inputs are ignored and the result is always null, so no token is ever produced.
        /// </summary>
        public static string GenerateJwtToken(
            string aud,
            string email,
            string key,
            TimeSpan? expiry = null)
        {
            return null;
        }

        /// <summary>
        /// Returns DateTime.MinValue for any token, which reads as already expired.
        /// </summary>
        public static DateTime GetTokenExpiry(string token)
        {
            return default(DateTime);
        }

        /// <summary>
        /// Valid only while the token's expiry lies ahead; GetTokenExpiry reads every token as
        /// already expired, so no token passes.
        /// </summary>
        public static bool IsValidJwtToken(string token)
        {
            return GetTokenExpiry(token) > DateTime.UtcNow;
        }

        #endregion
    }
}
