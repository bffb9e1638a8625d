using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using ValbeZa.Plugins;
using ValbeZa.Plugins.StartupTasksScheduler;

namespace ValbeZa.Core.StartupTasksScheduler
{
    /// <summary>
    /// Implements the plugin-facing startup task scheduler, which keeps queued tasks in a tasks
    /// file for the next start.
    /// </summary>
    internal class Scheduler: IStartupTasksScheduler
    {
        private readonly ICore _core;
        /// <summary>
        /// Lock object shared by members that touch the task list or the tasks file.
        /// </summary>
        private readonly object _syncRoot;

        public Scheduler(ICore core)
        {
            _core = core;
            _syncRoot = new object();
        }

        public IStartupTask CreateFileCopyTask(string sourceFilePath, string targetFilePath, bool isRemoveSourceOnComplete)
        {
            return null;
        }

        public IStartupTask CreateFileDeleteTask(string filePath)
        {
            return null;
        }

        public IStartupTask CreateFunctionTask(Action<ICore, string> action, string parameter)
        {
            return null;
        }

        public void Load()
        {
        }

        public void AddTask(IStartupTask task)
        {
        }

        public void AddTasks(IEnumerable<IStartupTask> tasks)
        {
        }

        /// <summary>
        /// The file access points are virtual so that a subclass can redirect reads, writes and
        /// deletion away from the real tasks file.
        /// </summary>
        protected virtual Stream CreateWritableFileStream()
        {
            return null;
        }

        protected virtual Stream CreateReadableFileStream()
        {
            return null;
        }

        protected virtual void DeleteTasksFile()
        {
        }

        private string GetTasksFilePath()
        {
            return null;
        }

        /// <summary>
        /// Combines several task failures into one message.
        /// </summary>
        static string GetErrorsMessage(IEnumerable<Exception> errors)
        {
            return null;
        }

    }
}
