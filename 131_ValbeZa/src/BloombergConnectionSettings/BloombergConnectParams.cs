/*
 * A read-only view over a DatafeedConnectParameters dictionary that exposes connection values by
 * their "Bbg…" keys, with validity checks and fallbacks. Every check and default goes through Get,
 * which returns null for a null dictionary, a missing key or a non-string value.
 */
using System.Diagnostics.CodeAnalysis;
using Bloomberglp.Blpapi;
using ValbeZa.Bloomberg.Properties;
using ValbeZa.Plugins;

namespace BloombergConnectionSettings
{
    internal class BloombergConnectParams
    {
        private readonly DatafeedConnectParameters _parameters;

        private string Get(string key)
        {
            object value;
            return _parameters != null && _parameters.TryGetValue(key, out value) ? value as string : null;
        }

        public string Login => Get("BbgLogin");
        public string Password => Get("BbgPassword");

        public bool IsLoginValid()
        {
            return !string.IsNullOrWhiteSpace(Login);
        }

        public bool IsPasswordValid()
        {
            return !string.IsNullOrEmpty(Password);
        }

        public bool IsServerHostValid()
        {
            return !string.IsNullOrWhiteSpace(Get("BbgHost"));
        }

        public bool IsServerPortValid()
        {
            int port;
            // Accepts only 1 to 65535. A non-numeric or missing value fails TryParse, and "0"
            // fails the range test.
            return int.TryParse(Get("BbgPort"), out port) && port > 0 && port < 65536;
        }

        public string GetApiTraceLevel()
        {
            return Get("BbgApiTraceLevel") ?? System.Diagnostics.TraceLevel.Off.ToString();
        }

        public string ApiTraceLevel => GetApiTraceLevel();

        /// <summary>The desktop API's host and port, localhost:8194 unless the connection names others.</summary>
        public string ServerHost => IsServerHostValid() ? Get("BbgHost").Trim() : "localhost";

        /// <summary>
        /// int.Parse runs only after IsServerPortValid has succeeded, so it cannot throw here.
        /// Values such as "0", "70000" or a missing key give 8194.
        /// </summary>
        public int ServerPort => IsServerPortValid() ? int.Parse(Get("BbgPort")) : 8194;

        internal BloombergConnectParams(DatafeedConnectParameters parameters)
        {
            _parameters = parameters;
        }
    }
}
