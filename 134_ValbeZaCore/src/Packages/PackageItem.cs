using System.IO;
using System.IO.Compression;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// One entry of a package: Id is its name in the package, FileSystemFile where it stands on disk, FullFilePath
    /// the package file.
    /// </summary>
    public class PackageItem
    {
        public PackageItem()
        {
        }

        public PackageItem(string packageEntry, string fileSystemEntry, string fullFilePath)
        {
            Id = packageEntry;
            FileSystemFile = fileSystemEntry;
            FullFilePath = fullFilePath;
        }

        public PackageItem(string entry, string fullFilePath) : this(entry, entry, fullFilePath)
        {
        }

        public string Id { get; set; }

        public string FileSystemFile { get; set; }

        public string FullFilePath { get; set; }

        /// <summary>
        /// The entry's bytes, read from the package file.
        /// </summary>
        public virtual Stream GetStream()
        {
            var result = new MemoryStream();
            using (var zip = ZipFile.OpenRead(FullFilePath))
            using (var entry = zip.GetEntry(Id).Open())
                entry.CopyTo(result);
            result.Position = 0;
            return result;
        }
    }
}
