using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Log;
using ValbeZa.ValtaLio;

namespace ValtaLio.Datafeed
{
    /// <summary>
    /// The datafeed's session half: its service client, its connection parameters and state.
    /// </summary>
    sealed partial class ValtaLioDatafeed
    {
        public const string UserParameter = "ValtaLioUser";
        public const string PasswordParameter = "ValtaLioPassword";
        public const string AccountTypeParameter = "ValtaLioAccountType";
        public const string ServerParameter = "ValtaLioServer";

        /// <summary>The trading server the client connects to when the connection names none.</summary>
        public const string DefaultServer = "localhost";

        private bool InitializeCalled;

        internal static ValtaLioDatafeed Instance { get; private set; }

        public ValtaLioDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            Instance = this;
        }

        internal ValtaLioService ValtaLio { get; private set; }

        /// <summary>"real" or "demo", as the connection gives it.</summary>
        internal string AccountType { get; private set; } = FwAccountType.Demo.ToString();

        internal bool IsConnected => ConnectionStatus == DatafeedConnectionStatus.Connected && ValtaLio != null && ValtaLio.IsLoggedIn;

        private string GetParameter(string key, string defaultValue)
        {
            object value;
            return ConnectParameters != null && ConnectParameters.TryGetValue(key, out value) && !string.IsNullOrEmpty(value as string) ? (string)value : defaultValue;
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void AssertConnected()
        {
            if (!IsConnected)
                throw new ConnectionLostException();
        }
    }
}
