using System.Collections.Generic;
using System.Linq;
using ValbeZa.Core.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    /// <summary>
    /// The core's plug-ins (ICore.Plugins) with the components the core runs itself.
    /// </summary>
    internal sealed class CorePluginList : List<IPlugin>
    {
        internal CorePluginList(IEnumerable<IPlugin> plugins, IEnumerable<object> components)
            : base(plugins)
        {
            Components = components.Where(c => c != null).ToList();
        }

        internal List<object> Components { get; }
    }

    internal static class CorePluginListExtensions
    {
        extension(IEnumerable<IPlugin> plugins)
        {
            /// <summary>
            /// The components of the core that are a T.
            /// </summary>
            public IEnumerable<T> GetCoreComponents<T>()
            {
                return (plugins as CorePluginList)?.Components.OfType<T>() ?? Enumerable.Empty<T>();
            }

            /// <summary>
            /// The core's texts by name (the name itself where none is held).
            /// </summary>
            public PluginsLocalizer Localizer => PluginsLocalizer.Instance;
        }
    }

    internal sealed class PluginsLocalizer
    {
        internal static readonly PluginsLocalizer Instance = new PluginsLocalizer();

        public string this[string name] => Resources.ResourceManager.GetString(name, Resources.Culture) ?? name;
    }
}
