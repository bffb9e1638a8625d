using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.StartupTasksScheduler
{
    /// <summary>
    /// Represents a scheduler, which executes startup tasks.
    /// </summary>
    public interface IStartupTasksScheduler
    {
        /// <summary>
        /// Adds the task for the startup scheduler and will be executed shortly after ValbeZa startup.
        /// </summary>
        /// <param name="task">The task.</param>
        void AddTask(IStartupTask task);

        /// <summary>
        /// Adds the multiple tasks for the startup scheduler and will be executed shortly after ValbeZa startup.
        /// </summary>
        void AddTasks(IEnumerable<IStartupTask> tasks);

        /// <summary>
        /// Creates the file copy task.
        /// </summary>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <param name="targetFilePath">The dest file path.</param>
        /// <param name="isRemoveSourceOnComplete">if set to <c>true</c> on copy the source file will be deleted.</param>
        /// <returns>IStartupTask.</returns>
        IStartupTask CreateFileCopyTask(string sourceFilePath, string targetFilePath, bool isRemoveSourceOnComplete);

        /// <summary>
        /// Creates the file delete task.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>IStartupTask.</returns>
        IStartupTask CreateFileDeleteTask(string filePath);

        /// <summary>
        /// Creates the function task.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns>IStartupTask.</returns>
        IStartupTask CreateFunctionTask(Action<ICore, string> action, string parameter);
    }
}
