using System.IO;

namespace ValbeZa.API
{
    public static class IOHelper
    {
        /// <summary>
        /// Deletes the files and subfolders of a folder, and the folder itself when deleteRoot is set.
        /// </summary>
        public static void DeleteDirectory(string path, bool deleteRoot)
        {
            var directory = new DirectoryInfo(path);
            foreach (var file in directory.GetFiles())
                file.Delete();
            foreach (var subdirectory in directory.GetDirectories())
                subdirectory.Delete(true);
            if (deleteRoot)
                directory.Delete();
        }
    }
}
