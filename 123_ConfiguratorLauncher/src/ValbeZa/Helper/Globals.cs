using System;
using System.IO;
using Microsoft.Win32;

namespace ValbeZa.Helper
{
    /// <summary>
    /// The profile and server locations the configurator changes, kept as values under the
    /// current user's ValbeZa registry key, and the folder and file names inside a profile.
    /// </summary>
    public static class Globals
    {
        public const string REGKEY = @"Software\ValbeZa";
        public const string REGKEY_PATH = "ProfilePath";
        public const string REGKEY_SERVER = "ServerPath";

        public const string INDICATORS = "Indicators";
        public const string PROF_IND_EXPORT_FILE = "IndicatorsExport.xml";
        public const string PROF_STR_EXPORT_FILE = "StrategiesExport.xml";
        public const string PROF_APP_EXPORT_FILE = "ApplicationExport.xml";
        public const string SERVER_INI_FILE = "ValbeZaServer.ini";

        /// <summary>
        /// The profile folder: the stored path, else ValbeZa in the user's documents.
        /// </summary>
        public static string RootPath
        {
            get
            {
                var path = SafeGetFromRegistry(REGKEY_PATH);
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ValbeZa")
                    : path.TrimEnd('\\', '/');
            }
        }

        /// <summary>
        /// The profile folder with a trailing separator.
        /// </summary>
        public static string UserDataDir => RootPath + Path.DirectorySeparatorChar;

        /// <summary>
        /// The folder shared by all users, with a trailing separator.
        /// </summary>
        public static string DefaultDataDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ValbeZa") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The stored value, or null when it is not set or the registry cannot be read.
        /// </summary>
        public static string SafeGetFromRegistry(string name)
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(REGKEY))
                {
                    return key?.GetValue(name) as string;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool SafeSetInRegistry(string name, string value)
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(REGKEY))
                {
                    key.SetValue(name, value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetServerIniPath(string serverPath)
        {
            return Path.Combine(serverPath, SERVER_INI_FILE);
        }

        /// <summary>
        /// Writes the server's settings file, which tells the server where the profile is.
        /// </summary>
        public static void WriteIni(string iniPath)
        {
            File.WriteAllLines(iniPath, new[] { "[Settings]", REGKEY_PATH + "=" + RootPath });
        }
    }
}
