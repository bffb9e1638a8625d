/*
 * Hosts a plugin that shows a navigable page view in the workspace and reopens it from saved
 * workspace state. Init registers the saved-state type, Loaded hands LoadDelayed to ThreadService
 * to run after a delay, and Restore reopens the control at the saved URL. InitializeControl
 * creates the control, navigates it, sets it up and only then creates the read-item store, so the
 * store stays null if an earlier step throws. The back and forward handlers move only when the
 * control allows it, and report any exception to the core as an error message.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ValbeZa.Plugins;
using ValbeZa.Controls;

namespace ValbeZa.CoreComponents.AlroniaSpace
{
    public sealed partial class AlroniaSpace : PluginBaseImpl
    {
        /// <summary>
        /// Fixed plugin identity, which AlroniaSpaceWorkspaceItemState also returns as its
        /// PluginId.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("968C1DA9-0E62-4DE3-946C-C16C63472855");
        private CtlAlroniaSpace control;
        /// <summary>
        /// Stays null until InitializeControl gets past control creation, navigation and
        /// SetupControl.
        /// </summary>
        private AlroniaSpaceStore store;

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return @"AlroniaSpace"; }
        }

        public override string Description
        {
            get { return @"AlroniaSpace"; }
        }

        internal AlroniaSpaceStore Store
        {
            get { return store; }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            // Makes AlroniaSpaceWorkspaceItemState known to BaseWorkspaceItemState as a
            // saved-state type.
            BaseWorkspaceItemState.RegisterType(typeof(AlroniaSpaceWorkspaceItemState));
        }

        public override void Loaded()
        {
            // LoadDelayed does not run inside Loaded; it is passed to ThreadService with a delay
            // of 200 at normal thread priority.
            ThreadService.DelayAction(200, ThreadPriority.Normal, () => LoadDelayed());
        }

        public override void Unload()
        {
        }

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            // Only this plugin's own state type is restored; any other state returns null, so the
            // host gets no item.
            if (state is AlroniaSpaceWorkspaceItemState s)
            {
                EnsureControl();
                // Navigation is not awaited, so the control is returned while the saved page may
                // still be loading.
                control.NavigateToAsync(s.Url);
                return control;


            }
            else {
                return null;
            }
        }

        private void InitializeControl()
        {
            try
            {
                this.control = new CtlAlroniaSpace(this);
                // The steps run in order; if one throws, the later ones are skipped, including
                // creating the store, and the exception text goes to Core.Message.
                this.control.NavigateToAsync("https://portal.example/space_listing");
                this.SetupControl();
                this.store = new AlroniaSpaceStore(this);
            }
            catch (Exception ex)
            {
                Core.Message(MessageHelper.CreateMessage("Exception in InitializeControl Alronia Space: "  + PluginId + " - " + ex, MessageType.Error), true);
                
                return;
            }
        }
        
        private void OnBackClick(object sender, EventArgs e)
        {
            try
            {
                // The check keeps GoBack from being called when there is no earlier page.
                if(control.CanGoBack == true)
                {
                   control.GoBack();
                }
            }
            catch (Exception ex)
            {
                Core.Message(MessageHelper.CreateMessage("Exception in AlroniaSpace: "  + PluginId + " - " + ex, MessageType.Error), true);
                return;
            }
        }

        private void OnForwardClick(object sender, EventArgs e)
        {
            try
            {
                if(control.CanGoForward == true)
                {
                   control.GoForward();
                }
            }
            catch (Exception ex)
            {
                Core.Message(MessageHelper.CreateMessage("Exception in AlroniaSpace: "  + PluginId + " - " + ex, MessageType.Error), true);
                return;
            }
        }

        public AlroniaSpace() {}
    }
}
