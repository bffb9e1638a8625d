using System.IO;

namespace ValbeZa.Helper
{
    public static class IO
    {
        /// <summary>
        /// The file's text, read while others may write it; with ignoreMissing, a missing file reads as empty.
        /// </summary>
        public static string FileReadAllText(string path, bool ignoreMissing)
        {
            if (ignoreMissing && !File.Exists(path))
                return string.Empty;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
