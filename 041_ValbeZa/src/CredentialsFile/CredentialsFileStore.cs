/*
 * Static helper for a credentials file: a path property, a reader that hands back a user id and
 * password through out parameters, and a writer that takes a key and a RithmicSettings.
 */
using ValbeZa.Rithmic.RAPIPlus.Runner;

namespace CredentialsFile
{
    internal static class CredentialsFileStore
    {
        public static string CredentialsFilePath
        {
            get
            {
                return null;
            }
        }

        public static bool TryReadCredentials(string filePath, out string userId, out string password) { userId = null; password = null; return true; }

        public static void WriteCredentials(string filePath, string key, RithmicSettings settings) { }

        /// <summary>
        /// Twenty key names: the base keys, six of them repeated with an Mkt suffix, four repeated
        /// with a Disp suffix, plus IsHost, IsClient and SelLoad.
        /// </summary>
        private static readonly string[] credentialKeys = new string[] { 
         "System", 
         "Source", 
         "UserId", 
         "Password", 
         "Gateway", 
     "Agg", "Disabled", "SystemMkt", "GatewayMkt", "UserIdMkt", "PasswordMkt", "AggMkt", "DisabledMkt", "IsHost", "IsClient", "SystemDisp", "GatewayDisp", "UserIdDisp", "PasswordDisp", "SelLoad"
     };
    }
}
