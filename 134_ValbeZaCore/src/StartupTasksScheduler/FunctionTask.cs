using System;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Core.StartupTasksScheduler
{
    [Serializable]
    internal sealed class FunctionTask : TaskBase
    {
        private readonly string _className;
        private readonly string _methodName;
        private readonly string _parameter;

        /// <summary>
        /// Only the declaring type and method name are stored, so the task can be serialized and
        /// resolved again later by reflection.
        /// </summary>
        public FunctionTask(Action<ICore, string> action, string parameter)
        {
            _className = action.Method.DeclaringType.FullName;
            _methodName = action.Method.Name;
            _parameter = parameter;
        }

        public override void Run()
        {
            // The stack trace is logged to show which caller triggered the task.
            Core.Log?.Debug("FunctionTask: " + _className + "+" + _methodName + "\r\n" + Environment.StackTrace);

            var type = AppDomain.CurrentDomain.GetAssemblies()
                        .Select(x => x.GetType(_className))
                        .FirstOrDefault(x => x != null);

            // The lookup is by name only, so the method must be public and unambiguous.
            var method = type?.GetMethod(_methodName);
            if(method == null)
            {
                Core.Log?.Info(InfoLogLevel.Error, "FunctionTask", "ERROR: Method '" + _methodName + "' not found. Something wrong with exported plugin file.");
                return;
            }

            // An instance method runs on the loaded plug-in of its type; without one the task
            // quietly ends.
            var instance = method.IsStatic ? null : Core.Plugins.FirstOrDefault(x => x.GetType() == type);
            if(!method.IsStatic && instance == null)
                return;

            // Arguments follow the Action<ICore, string> shape the task was built from: the
            // core, then the parameter.
            method.Invoke(instance, new object[] { Core, _parameter });
        }
    }
}
