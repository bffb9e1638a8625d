using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>When the last streamed update (a position change) came in.</summary>
        internal DateTime LastStreamingData { get; private set; }

        private void OnNewStreamingData()
        {
            LastStreamingData = DateTime.Now;
        }

        /// <summary>The service's name of an order type: market, limit, stop or stop_limit.</summary>
        internal static string ToValtaLioOrderType(OrderType type)
        {
            switch (type)
            {
                case OrderType.Market: return "market";
                case OrderType.Limit: return "limit";
                case OrderType.Stop: return "stop";
                case OrderType.StopLimit: return "stop_limit";
                default: throw new NotSupportedException("ValtaLio takes no " + type + " orders");
            }
        }

        /// <summary>The order type of the service's name; a name it doesn't know is Unknown.</summary>
        internal static OrderType ToOrderType(string type)
        {
            switch (type?.ToLowerInvariant())
            {
                case "market": return OrderType.Market;
                case "limit": return OrderType.Limit;
                case "stop": return OrderType.Stop;
                case "stop_limit": return OrderType.StopLimit;
                default: return OrderType.Unknown;
            }
        }

        /// <summary>The service's record of the account (by its number, the account's name); an empty one when it has none.</summary>
        private ValtaLioService.FwAccount AsAccount(IAccount account)
        {
            return ValtaLio.get_accounts().FirstOrDefault(a => a.account_id == account.Name) ?? new ValtaLioService.FwAccount();
        }

        /// <summary>The currency of the service's code, such as "EUR"; USD when the code is none the program knows.</summary>
        private static Currencies ToCurrency(string code)
        {
            Currencies currency;
            return Enum.TryParse(code, true, out currency) ? currency : Currencies.USD;
        }
    }
}
