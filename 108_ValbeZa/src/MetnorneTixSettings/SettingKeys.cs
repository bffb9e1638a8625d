/*
 * Static home of the plugin's fixed GUID and of setting names and values that other code reads.
 * Every accessor, the VolumeMode property included, returns null, so each caller receives null;
 * MT5ConnectParamsControl, for one, takes GetTerminalPath as its default host.
 */
using System;

namespace MetnorneTixSettings
{
    internal class SettingKeys
    {
        /// <summary>
        /// Set once when the type is initialized and shared by every reader; because it is
        /// readonly, it cannot be reassigned.
        /// </summary>
        public static readonly Guid PluginGuid = new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF");

        /// <summary>
        /// Its null result becomes MT5ConnectParamsControl.DefaultHost.
        /// </summary>
        public static string GetTerminalPath()
        {
            return null;
        }

        public static string GetServerAddress()
        {
            return null;
        }

        public static string GetLoginName()
        {
            return null;
        }

        public static string GetPassword()
        {
            return null;
        }

        public static string GetSettingName()
        {
            return null;
        }

        public static string VolumeMode
        {
            get { return null; }
        }

        public static string GetVolumeModeKey()
        {
            return null;
        }

        public static string GetDefaultSymbol()
        {
            return null;
        }

        public static string GetCommentPrefix()
        {
            return null;
        }

        public static string GetMagicKeyName()
        {
            return null;
        }

        public static string GetTradeSettingKey()
        {
            return null;
        }

        public static string GetInstrumentSuffix()
        {
            return null;
        }

        public static string GetTimeZoneName()
        {
            return null;
        }

        public static string GetServerTimeKey()
        {
            return null;
        }

        public static string GetDataFeedName()
        {
            return null;
        }
    }
}
