using System.Collections.Generic;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The members plug-ins with a window of their own call: the core they were initialised with, their
    /// initialised flag, their features' availability and opening their window in the main window.
    /// </summary>
    public abstract partial class PluginBaseImpl
    {
        /// <summary>
        /// The core the plug-in was initialised with; a plug-in that overrides Init sets it itself.
        /// </summary>
        protected ICore CoreItem
        {
            get { return _core; }
            set { _core = value; }
        }

        /// <summary>
        /// Set by the plug-in once its features allow it to work.
        /// </summary>
        protected bool Initialized { get; set; }

        /// <summary>
        /// Whether the feature says it is available (a licensed feature asks the licence).
        /// </summary>
        protected bool IsFeatureAvailable(IFeature feature)
        {
            return feature != null && feature.IsAvailable;
        }

        /// <summary>
        /// Refuses the use of a feature the edition lacks; the caller's menu shows the refusal.
        /// </summary>
        protected void BuyFeatureRedirect()
        {
            throw new System.InvalidOperationException($"The feature '{Name}' is not available.");
        }

        /// <summary>
        /// Restores the plug-in's window from the state and adds it to the main window as a document.
        /// </summary>
        protected IWorkspaceItem OpenGUI(WorkspaceItemState state)
        {
            var item = Restore(state, new Dictionary<int, IWorkspaceItem>());
            if (item != null)
                _core.GuiManager.HostManager.AddControl(item, Name, Description);
            return item;
        }
    }
}
