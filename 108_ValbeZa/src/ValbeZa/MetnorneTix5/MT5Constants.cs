using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace ValbeZa.MetnorneTix5
{
    /// <summary>
    /// Collection of constant values used in the Plugin.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class MT5Constants
    {
        #region Constant Variables

        public static readonly Guid PluginId = new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF");

        public static string FeedName
        {
            get { return "MetnorneTix5 Connector"; }
        }

        /// <summary>
        /// Key name of the Host parameter.
        /// </summary>
        public static string HostParamKey
        {
            get { return "Host"; }
        }

        /// <summary>
        /// Key name of the Port parameter.
        /// </summary>
        public static string ExpertPortParamKey
        {
            get { return "Port"; }
        }

        /// <summary>
        /// Key name of the 'CloseOnDisconnect' parameter.
        /// </summary>
        public static string CloseOnDisconnectParamKey
        {
            get { return "CloseOnDisconnect"; }
        }

        /// <summary>
        /// Key name of the 'AlroniaPort' parameter.
        /// </summary>
        public static string TelteNorPortParamKey
        {
            // The stored key is "MTAlroniaConnectorPort", not the property name.
            get { return "MTAlroniaConnectorPort"; }
        }

        /// <summary>
        /// Key name of the VolumeConversion parameter.
        /// </summary>
        public static string VolumeMode
        {
            // The stored key is "VolumeMode", even though the summary says VolumeConversion.
            get { return "VolumeMode"; }
        }

        public static string LoginParamKey
        {
            get { return "Login"; }
        }

        public static string PasswordParamKey
        {
            get { return "Password"; }
        }

        public static string TradeServerParamKey
        {
            get { return "TradeServer"; }
        }

        public static string TerminalLocationParamKey
        {
            get { return "TerminalLocation"; }
        }

        public static string DataFolderLocationParamKey
        {
            // The stored key is "TerminalDataFolder", not the property name.
            get { return "TerminalDataFolder"; }
        }

        public static string AlroniaOrderComment
        {
            // Every temporary order number and request id from MT5Converter starts with this
            // prefix. ToMqlTradeRequest treats an order number starting with it, ignoring case, as
            // having no terminal ticket yet. Changing the text changes that check.
            get { return "ValbeZa TradeRequest"; }
        }
        /// <summary>
        /// Keys of the three logging parameters.
        /// </summary>
        public static string ParamTradingLog
        {
            get { return "TradingLog"; }
        }

        public static string ParamMarketDataLog
        {
            get { return "MarketDataLog"; }
        }

        public static string ParamApiLog
        {
            get { return "ApiLog"; }
        }


        #endregion
    }
}
