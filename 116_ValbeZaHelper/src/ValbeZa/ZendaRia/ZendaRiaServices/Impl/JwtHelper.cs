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
        /// Accepts every token, including null or empty, without inspecting it.
        /// </summary>
        public static bool IsValidJwtToken(string token)
        {
            return true;
        }

        #endregion
    }
}
