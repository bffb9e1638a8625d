/*
 * Copies one file to a target path as a serializable startup task. It creates the target folder
 * when needed and can delete the source afterwards. The constructor fixes all three settings, and
 * Run does the work.
 */
using System;
using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Core.StartupTasksScheduler
{
    [Serializable]
    internal sealed class FileCopyTask : TaskBase
    {
        private readonly string _sourceFilePath;
        private readonly string _targetFilePath;
        private readonly bool _isRemoveSourceOnComplete;

        public FileCopyTask(string sourceFilePath, string targetFilePath, bool isRemoveSourceOnComplete)
        {
            _sourceFilePath = sourceFilePath;
            _targetFilePath = targetFilePath;
            _isRemoveSourceOnComplete = isRemoveSourceOnComplete;
        }

        public string SourceFilePath
        {
            get { return _sourceFilePath; }
        }

        public string TargetFilePath
        {
            get { return _targetFilePath; }
        }

        public bool IsRemoveSourceOnComplete
        {
            get { return _isRemoveSourceOnComplete; }
        }

        public override void Run()
        {
            // Runs only when the source exists and the target does not, so an existing target is
            // never overwritten and a rerun after success does nothing.
            if(File.Exists(_sourceFilePath) && !File.Exists(_targetFilePath))
            {
                if(!Directory.Exists(Path.GetDirectoryName(_targetFilePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(_targetFilePath));

                File.Copy(_sourceFilePath, _targetFilePath);

                // The source is deleted only after File.Copy returns; if the copy throws, the
                // source stays.
                if(_isRemoveSourceOnComplete)
                    File.Delete(_sourceFilePath);
            }
        }
    }
}
