namespace ValbeZa.Plugins.StartupTasksScheduler
{
    /// <summary>
    /// Describes the scheduled on ValbeZa startup task.
    /// </summary>
    public interface IStartupTask
    {
        /// <summary>
        /// Implements the work to be executed. It'll be executed on a plugin timer.
        /// </summary>
        void Run();
    }
}
