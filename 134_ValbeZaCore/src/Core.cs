using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    /// <summary>
    /// Static access to the running core and to its folders.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// Registry key name of the program's uninstall entry.
        /// </summary>
        public const string WHITELABEL_KEYNAME = InstallationHelper.ValbeZaName;

        /// <summary>
        /// The core created last; null before the start.
        /// </summary>
        public static ACore Singleton { get; internal set; }

        public static ICore Instance
        {
            get { return Singleton; }
        }

        /// <summary>
        /// Data directory of the running core, ending with a separator.
        /// </summary>
        public static string CurrentDataDirectory
        {
            get { return Singleton.GetDataDirectory(); }
        }

        /// <summary>
        /// Configuration folder, relative to the data directory and ending with a separator.
        /// </summary>
        public static string ConfigPath
        {
            get { return "Config" + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Folder of the user's own plug-ins, under the user directory.
        /// </summary>
        public static string PersonalPluginsDirectory
        {
            get { return Path.Combine(Singleton.GetUserDirectory(), "Plugins"); }
        }
    }
}
