/*
 * Combines the manager and plugin contracts and exposes the plugin's service collection.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
namespace ZendaRiaPlugins
{
	internal interface IZendaRiaPlugin : IZendaRiaManager, IPlugin
	{
		ServiceCollections.ServiceCollection Services
		{
			get;
		}
	}
}
