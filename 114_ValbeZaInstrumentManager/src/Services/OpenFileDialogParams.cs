namespace ValbeZa.Services
{
    /// <summary>
    /// What the open-file dialog of HandlerUtil shows.
    /// </summary>
    internal class OpenFileDialogParams
    {
        public string Filter { get; set; }

        public string Title { get; set; }
    }
}
