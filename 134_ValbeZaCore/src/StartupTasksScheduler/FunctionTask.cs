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

#if UNRESOLVED_API // AlroniaUtil (GetOwnedAssemblies, GetPluginInstance) and PluginMetaFactory stand nowhere
            // using util class because of crash reports
            var plugin =
                AlroniaUtil.GetOwnedAssemblies()
                        .SelectMany(x => x.GetTypes())
                        .Where(x => x.FullName == _className)
                        .Select(x => PluginMetaFactory.Current.GetMetaData(x))
                        .SingleOrDefault();

            // error logging goes inside GetPluginInstance()
            var instance = AlroniaUtil.GetPluginInstance(_provider, plugin);
#else
            // The loaded plug-in whose type the action was declared on.
            var instance = Core.Plugins.FirstOrDefault(x => x.GetType().FullName == _className);
#endif
            // A null instance means the plugin was not found or could not be created, and the task
            // quietly ends.
            if(instance == null)
                return;

            // The lookup is by name only, so the method must be public and unambiguous.
            var method = instance.GetType().GetMethod(_methodName);
            if(method == null)
            {
                Core.Log?.Info(InfoLogLevel.Error, "FunctionTask", "ERROR: Method '" + _methodName + "' not found. Something wrong with exported plugin file.");
                return;
            }
            // Arguments follow the Action<ICore, string> shape the task was built from: the
            // provider, then the parameter.
            method.Invoke(instance, new object[] { Core, _parameter });
        }
    }
}
