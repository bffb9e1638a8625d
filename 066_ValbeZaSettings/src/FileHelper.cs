using System.IO;

namespace ValbeZa.Settings
{
    internal static class FileHelper
    {
        /// <summary>
        /// Creates the folder that the file is to stand in.
        /// </summary>
        public static void CreateDirectoryIfRequired(string filePath)
        {
            var directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
        }

        /// <summary>
        /// Copies the file beside itself, named after the version it is kept for.
        /// </summary>
        public static void BackupFile(string filePath, string version)
        {
            if (File.Exists(filePath))
                File.Copy(filePath, filePath + "." + version + ".bak", true);
        }
    }
}
