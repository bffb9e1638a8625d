/*
 * Serializable startup task that deletes one file when Run is called, and does nothing if the file
 * is already gone.
 */
using System;
using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Core.StartupTasksScheduler
{
    [Serializable]
    internal sealed class FileDeleteTask : TaskBase
    {
        private readonly string _filePath;

        public FileDeleteTask(string filePath)
        {
            _filePath = filePath;
        }

        public override void Run()
        {
            if(File.Exists(_filePath))
                File.Delete(_filePath);
        }
    }
}
