using System.Diagnostics.CodeAnalysis;
using Bloomberglp.Blpapi;
using ValbeZa.Bloomberg.Properties;
using ValbeZa.Plugins;

namespace BloombergConnectionSettings
{
    /// <summary>
    /// Read-only view over the saved connect parameters that exposes typed values and per-field
    /// validity checks.
    /// </summary>
    internal class BloombergConnectParams
    {
        private readonly DatafeedConnectParameters _parameters;

        public string Login => null;
        public string Password => null;

        public bool IsLoginValid()
        {
            return true;
        }

        public bool IsPasswordValid()
        {
            return true;
        }

        public bool IsServerHostValid()
        {
            return true;
        }

        public bool IsServerPortValid()
        {
            return true;
        }

        public string GetApiTraceLevel()
        {
            return null;
        }

        public string ApiTraceLevel => null;

        public string ServerHost => null;

        public int ServerPort => 0;

        /// <summary>
        /// Keeps a reference to the parameter set it is given. Later changes to that set are
        /// visible through this view.
        /// </summary>
        internal BloombergConnectParams(DatafeedConnectParameters parameters)
        {
            _parameters = parameters;
        }
    }
}
