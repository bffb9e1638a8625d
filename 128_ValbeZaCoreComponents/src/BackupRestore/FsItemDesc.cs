/*
 * Describes one file-system entry by name, size and folder flag; Size starts at 0.
 */
namespace ValbeZa.CoreComponents.BackupRestore
{
    class FsItemDesc
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public bool IsFolder { get; set; }

        public FsItemDesc(string name, bool isFolder)
        {
            Name = name;
            IsFolder = isFolder;
        }
    }
}
