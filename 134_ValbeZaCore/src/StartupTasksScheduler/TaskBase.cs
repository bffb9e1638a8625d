/*
 * Base for every scheduled task. The core reference is not serialized, so after a task is read
 * back SetCore must run before Run can use Core.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.StartupTasksScheduler;

namespace ValbeZa.Core.StartupTasksScheduler
{
    [Serializable]
    abstract class TaskBase : IStartupTask
    {
        [NonSerialized]
        private ICore _core;

        public abstract void Run();

        protected internal ICore Core
        {
            get
            {
                return _core;
            }
        }

        internal void SetCore(ICore core)
        {
            _core = core;
        }
    }

}
