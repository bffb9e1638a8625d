using System;
using System.Text;

namespace ValbeZa.Plugins.Broker.DirectFX.Model
{
    internal static class DirectFXUtils
    {
        /// <summary>The value of a Basic authorization header: "user:password" in Base64.</summary>
        public static string GetBase64BasicAuth(string user, string password) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes($"{user}:{password}"));
    }
}
