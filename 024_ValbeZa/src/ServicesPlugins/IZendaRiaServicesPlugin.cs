/*
 * Plugin that also serves as a manager and exposes its API services.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using Services;

namespace ServicesPlugins;

internal interface IZendaRiaServicesPlugin : IZendaRiaManager, IPlugin
{
	IApiServices Services { get; }
}
