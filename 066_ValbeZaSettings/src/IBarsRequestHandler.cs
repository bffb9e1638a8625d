namespace ValbeZa.Settings
{
    /// <summary>
    /// Folder names of the bars cache and the replay data under the data directory.
    /// </summary>
    internal static class IBarsRequestHandler
    {
        public const string ApplicationHistoryCacheFolderName = "HistoryCache";
        public const string ReplayDataFolderName = "ReplayData";
    }
}
