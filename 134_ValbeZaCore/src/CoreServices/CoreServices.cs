using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// Services by type. InstallService creates the first class of the loaded assemblies that implements the type
    /// (with a constructor taking the core, or none) and keeps it.
    /// </summary>
    internal sealed class CoreServices : ICoreServices
    {
        private readonly ICore _core;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public CoreServices(ICore core)
        {
            _core = core;
        }

        public T GetService<T>() where T : class
        {
            object service;
            return _services.TryGetValue(typeof(T), out service) ? (T)service : null;
        }

        public T InstallService<T>() where T : class
        {
            var service = GetService<T>();
            if (service != null)
                return service;
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name.StartsWith("ValbeZa", StringComparison.Ordinal))
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract);
            if (type == null)
                return null;
            service = (T)(type.GetConstructor(new[] { typeof(ICore) }) != null ? Activator.CreateInstance(type, _core) : Activator.CreateInstance(type, true));
            _services[typeof(T)] = service;
            return service;
        }
    }
}
