/*
 * Saves startup tasks as a JSON list in the user directory and runs them at the next start.
 * AddTasks reads any saved list, adds the new tasks and rewrites the whole file. Load reads the
 * list, gives each task the core and runs it, then deletes the file and logs the failures it
 * collected. Both take one lock, so on the same instance a read and rewrite in AddTasks cannot
 * interleave with Load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using ValbeZa.Plugins;
using ValbeZa.Plugins.StartupTasksScheduler;

namespace ValbeZa.Core.StartupTasksScheduler
{
    internal class Scheduler: IStartupTasksScheduler
    {
        private readonly ICore _core;
        private readonly object _syncRoot;

        public Scheduler(ICore core)
        {
            _core = core;
            _syncRoot = new object();
        }

        public IStartupTask CreateFileCopyTask(string sourceFilePath, string targetFilePath, bool isRemoveSourceOnComplete)
        {
            return new FileCopyTask(sourceFilePath, targetFilePath, isRemoveSourceOnComplete);
        }

        public IStartupTask CreateFileDeleteTask(string filePath)
        {
            return new FileDeleteTask(filePath);
        }

        public IStartupTask CreateFunctionTask(Action<ICore, string> action, string parameter)
        {
            return new FunctionTask(action, parameter);
        }

        /// <summary>
        /// Runs the tasks saved by the last session, then forgets them.
        /// </summary>
        public void Load()
        {
            lock (_syncRoot)
            {
                var errors = new List<Exception>();

                foreach (var task in ReadTasks())
                {
                    // A failure is recorded and the loop goes on, so one bad task does not stop
                    // the rest.
                    try
                    {
                        // _core is not serialized in TaskBase, so a task read back from the file
                        // has no core until this call.
                        task.SetCore(_core);
                        task.Run();
                    }
                    catch (Exception e)
                    {
                        errors.Add(e);
                    }
                }

                // The file is removed even when tasks failed, so a failed task is not tried again.
                DeleteTasksFile();

                if (errors.Count > 0)
                    _core.Log?.Info(InfoLogLevel.Error, "StartupTasksScheduler", GetErrorsMessage(errors));
            }
        }

        public void AddTask(IStartupTask task)
        {
            AddTasks(new[] { task });
        }

        /// <summary>
        /// The tasks are saved beside those already waiting and run at the next start.
        /// </summary>
        public void AddTasks(IEnumerable<IStartupTask> tasks)
        {
            lock (_syncRoot)
            {
                var all = ReadTasks();
                // Cast throws for any task not derived from TaskBase, and it does so before the
                // file is opened for writing.
                all.AddRange(tasks.Cast<TaskBase>());

                // FileMode.Create truncates the file, which is why the saved tasks were read first
                // and are written back with the new ones.
                using (var stream = CreateWritableFileStream())
                    CreateSerializer().WriteObject(stream, all);
            }
        }

        private List<TaskBase> ReadTasks()
        {
            if (!File.Exists(GetTasksFilePath()))
                return new List<TaskBase>();

            using (var stream = CreateReadableFileStream())
                return (List<TaskBase>)CreateSerializer().ReadObject(stream);
        }

        private static DataContractJsonSerializer CreateSerializer()
        {
            // The known types let the serializer write and rebuild each concrete task in the list;
            // a new task type must be listed here to round-trip.
            return new DataContractJsonSerializer(typeof(List<TaskBase>), new[] { typeof(FileCopyTask), typeof(FileDeleteTask), typeof(FunctionTask) });
        }

        /// <summary>
        /// Virtual so a subclass can redirect where the list is written, read and deleted.
        /// </summary>
        protected virtual Stream CreateWritableFileStream()
        {
            return new FileStream(GetTasksFilePath(), FileMode.Create, FileAccess.Write);
        }

        protected virtual Stream CreateReadableFileStream()
        {
            return new FileStream(GetTasksFilePath(), FileMode.Open, FileAccess.Read);
        }

        protected virtual void DeleteTasksFile()
        {
            if (File.Exists(GetTasksFilePath()))
                File.Delete(GetTasksFilePath());
        }

        private string GetTasksFilePath()
        {
            return Path.Combine(_core.GetUserDirectory(), "StartupTasks.json");
        }

        static string GetErrorsMessage(IEnumerable<Exception> errors)
        {
            // With failures whose messages are "A" and "B", the result is the header line, then A,
            // then B, each on its own line.
            return "Start-up tasks failed:" + Environment.NewLine + string.Join(Environment.NewLine, errors.Select(e => e.Message));
        }

    }
}
