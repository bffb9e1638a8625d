using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Synchronises plug-in settings with the user's state on the server; a completed pull raises PullCompleted.
    /// No client is installed here (no state server), so callers find none.
    /// </summary>
    public interface IAgenaStateClient
    {
        bool Enabled { get; }
        event EventHandler PullCompleted;
        void Update<T>(T item);
        void Delete<T>(T item);
    }
}
