namespace ValbeZa.CoreComponents.BackupRestore
{
    /// <summary>
    /// A folder packed into a backup: its files go under the group name in the archive.
    /// </summary>
    internal sealed class BackupFolder
    {
        public const string DataGroup = "Data";
        public const string UserGroup = "User";

        public string Name { get; private set; }
        public string Path { get; private set; }

        public BackupFolder(string name, string path)
        {
            Name = name;
            Path = path;
        }
    }
}
