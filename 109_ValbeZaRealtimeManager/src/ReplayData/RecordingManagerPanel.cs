namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// The record manager's data side: the reader that brings a recording's database up to date.
    /// </summary>
    internal sealed class RecordingManagerPanel
    {
        public static RecordingManagerPanel Instance { get; } = new RecordingManagerPanel();

        public RecordingDataReader DataReader { get; } = new RecordingDataReader();
    }

    /// <summary>
    /// Reads a recording's database again after it was played or written. No web source of
    /// recordings stands in this build, so a recording is brought up to date from its file.
    /// </summary>
    internal sealed class RecordingDataReader
    {
        public void UpdateFromWebIfPossible(string dbName)
        {
            ReplayDataDatafeedManager.Instance?.ReplayDataManager.UpdateStoredItem(dbName);
        }
    }
}
