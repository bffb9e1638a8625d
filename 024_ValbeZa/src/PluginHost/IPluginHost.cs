using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ServiceLocators;

namespace PluginHost
{
    internal interface IPluginHost : IZendaRiaManager, IPlugin
    {
        /// <summary>
        /// Gives the plugin host access to services beyond IZendaRiaManager and IPlugin.
        /// </summary>
        IServiceLocator Services { get; }
    }
}
