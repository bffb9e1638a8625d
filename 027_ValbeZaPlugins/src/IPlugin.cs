using System;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Allows the creation of custom plugins for ValbeZa.
	/// </summary>
	public interface IPlugin
	{
        /// <summary>
        /// Unique identifier of a plugin
        /// </summary>
        Guid Id { get; }

		/// <summary>
		/// The name of the plugin.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// A short description of the plugin.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets the current plugin state.
		/// </summary>
		PluginState State { get; }

		/// <summary>
		/// Core
		/// </summary>
		ICore Core { get; }

		/// <summary>
		/// Names shown while the plugin is being loaded.
		/// </summary>
		string MessageDisplayName { get; }

		string MessageShortName { get; }

		/// <summary>
		/// Called once the plugin has been created, before Init.
		/// </summary>
		void PreInit();

		/// <summary>
		/// Initializes the plugin.
		/// </summary>
		void Init(ICore core);

		/// <summary>
		/// PreLoad is called when all plugins are loaded
		/// </summary>
		void PreLoad();

		/// <summary>
		/// Loads the plugin.
		/// </summary>
		void Load();

		/// <summary>
		/// Called after all plugins have been loaded and PreLoad() & Load() has been called
		/// </summary>
		void Loaded();

		/// <summary>
		/// PreUnload is called during the shutdown
		/// </summary>
		void PreUnload();

		/// <summary>
		/// Unloads the plugin.
		/// </summary>
		void Unload();

        /// <summary>
        /// Gets the features that must be enabled in order to use the plugin
        /// </summary>
        /// <returns>Gets the required features</returns>
        IFeature[] GetRequiredFeatures();
    }
}
