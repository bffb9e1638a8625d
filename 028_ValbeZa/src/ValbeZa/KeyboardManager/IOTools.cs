using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.KeyboardManager
{
    internal static class IOTools
    {
        /// <summary>
        /// The configuration folder under the core's data directory, created when missing.
        /// </summary>
        public static string CreateConfigDirectoryWhenNeeded()
        {
            var folder = Path.Combine(CoreInstanse.Current.GetDataDirectory(), "Config");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
