using System;
using System.IO;

namespace ValbeZa.Bloomberg
{
    /// <summary>
    /// Watches the folder of the terminal's instrument-list files (the user's Bloomberg folder,
    /// "*.lst") until stopped.
    /// </summary>
    internal sealed class InstrumentListFileWatcher
    {
        private readonly FileSystemWatcher watcher;

        public InstrumentListFileWatcher()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Bloomberg");
            if (!Directory.Exists(folder))
                return;
            watcher = new FileSystemWatcher(folder, "*.lst") { EnableRaisingEvents = true };
        }

        public void Stop()
        {
            watcher?.Dispose();
        }
    }
}
