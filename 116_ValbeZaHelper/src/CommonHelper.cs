using System.Diagnostics;
using System.IO;

namespace ValbeZa.Helper
{
    /// <summary>
    /// File versions, and opening addresses and folders with the system's default program.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// The file and product versions of the running program.
        /// </summary>
        public static FileVersionInfo CurrentValbeZaAssemblyInfo => FileVersionInfo.GetVersionInfo(ValbeZa.UserSpecific.Constants.AssemblyPath);

        /// <summary>
        /// The file version of the given file.
        /// </summary>
        public static string GetVersionInfo(string fileName)
        {
            return FileVersionInfo.GetVersionInfo(Path.GetFullPath(fileName)).FileVersion;
        }

        public static void OpenUrlWithDefaultProcram(string url)
        {
            GUIHelper.OpenInBrowser(url);
        }

        /// <summary>
        /// Opens the folder that holds the given file.
        /// </summary>
        public static void OpenFileLocation(string fileName)
        {
            Process.Start(Path.GetDirectoryName(Path.GetFullPath(fileName)));
        }
    }
}
