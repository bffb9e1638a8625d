namespace ValbeZa.Plugins
{
    /// <summary>
    /// Periodic jobs registered under a name: the handler is called every interval (ms) until the name is unregistered.
    /// </summary>
    public interface IThreadsManager
    {
        void Register(string name, int interval, TimerTickHandler handler, bool runNow);
        void UnRegister(string name, TimerTickHandler handler);
    }
}
