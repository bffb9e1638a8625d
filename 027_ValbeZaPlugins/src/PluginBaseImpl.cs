#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValbeZa.Plugins.Features;

#endregion

namespace ValbeZa.Plugins
{
    /// <summary> 
    /// Represents a plugin for ValbeZa 
    /// </summary> 
    public abstract partial class PluginBaseImpl : IPluginWorkspace
    {
        /// <summary>
        /// Stays null until Init runs, so Core must not be used in code that runs before Init.
        /// </summary>
        private ICore _core;
        #region IPlugin members 

        /// <summary> 
        /// Returns the unique Identifier for this plugin 
        /// </summary> 
        public abstract Guid Id { get; }

        /// <summary> 
        /// Returns the name for this plugin 
        /// </summary> 
        public abstract string Name { get; }

        #endregion

        /// <summary>
        /// The plug-in's own data folder, under the user directory's Plugins folder; created when missing.
        /// </summary>
        public string GetPluginContainerFolder()
        {
            var folder = System.IO.Path.Combine(Core.GetUserDirectory(), "Plugins", Name ?? Id.ToString());
            System.IO.Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Virtual, so a derived plugin can supply a core other than the one given to Init.
        /// </summary>
        public virtual ICore Core
        {
            get { return _core; }
        }

        /// <summary>
        /// The step of its life the plug-in has reached; the base steps below set it, so an override
        /// calls the base step.
        /// </summary>
        public PluginState State { get; private set; }

        public Features.FeaturesAvailabilityHandler FeaturesAvailabilityHandler { get; private set; }

        /// <summary>
        /// Whether the plug-in's commands may be used in macros.
        /// </summary>
        public bool CanUseInMacros { get; protected set; }

        public virtual string Description
        {
            get { return "No description provided"; }
        }

        /// <summary>
        /// Core is stored before the features handler is built, and GetForPlugin receives both this
        /// plugin and the core. An override should call the base method or
        /// FeaturesAvailabilityHandler stays null.
        /// </summary>
        public virtual string MessageDisplayName
        {
            get { return Name; }
        }

        public virtual string MessageShortName
        {
            get { return Name; }
        }

        public virtual void PreInit()
        {
            State = PluginState.PreInit;
        }

        public virtual void Init(ICore core)
        {
            _core = core;
            State = PluginState.Inited;
            // Also refresh the features
            this.FeaturesAvailabilityHandler = ValbeZa.Plugins.Features.FeaturesAvailabilityHandler.GetForPlugin(this, core);
        }

        /// <summary>
        /// Gets a list of required features. 
        /// </summary>
        /// <returns>A list of required features. This list can be empty if no specific features are required.</returns>
        public virtual ValbeZa.Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            // Returns null, not an empty array, so callers must treat null as "no features
            // required".
            return null;
        }

        /// <summary>
        /// PreLoad, Load and Loaded are the steps of startup; PreUnload and Unload the steps of shutdown.
        /// Loaded, PreUnload and Unload record the state the plug-in has reached.
        /// </summary>
        public virtual void PreLoad()
        {
        }

        public virtual void Load()
        {
        }

        public virtual void Loaded()
        {
            State = PluginState.Loaded;
        }

        public virtual void PreUnload()
        {
            State = PluginState.PreUnloaded;
        }

        public virtual void Unload()
        {
            State = PluginState.Unloaded;
        }

        /// <summary>
        /// A null result means this plugin restores no workspace item from the given state.
        /// </summary>
        public virtual IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            return null;
        }

        public virtual void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            
        }

        /// <summary>
        /// A null result means the plugin has no state to save in the workspace.
        /// </summary>
        public virtual BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            return null;
        }

        /// <summary>
        /// The plug-in's picture, as its menu entries show it.
        /// </summary>
        public System.Drawing.Image PluginImage { get; set; }
    }
}
