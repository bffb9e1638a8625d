/*
 * Plugin that adds two Tools menu items and keeps at most one viewer per mode, one for the log and
 * one for the message center. Opening a mode creates and docks a viewer the first time. Later it
 * activates the existing one. Each viewer calls LogViewerClosed when it closes, which frees that
 * mode's slot unless the main window has already closed.
 */
using System;
using System.Collections.Generic;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.LogViewer
{
    public class LogViewerManager : PluginBaseImpl, ILogViewer
    {
        /// <summary>
        /// Fixed identity that links a saved LogWorkspaceItemState back to this plugin.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("FA013CC8-2D47-421b-95B6-5221CE5930AA");

        public override Guid Id => PluginId;
        public override String Name => Localizer.GetStringByCulture(Constants.LogYouConfigureSr);
        public override String Description { get; }
        
        /// <summary>
        /// The viewer created last.
        /// </summary>
        internal LogViewer CurrentInstance { get; set; }

        /// <summary>
        /// Set once the main window closes with the viewers in it.
        /// </summary>
        private bool IsWorkspaceClosed { get; set; }

        private LogViewer _logMode;
        private LogViewer _messageCenter;
        
        public override void Init(ICore core)
        {
            base.Init(core);
        }

        public override void Load()
        {
            // The strings are the names of the private click handlers below, which the menu calls
            // by name.
            Hlp.HlpControl.AddMenuItem(Localizer.GetStringByCulture(Constants.MessageCenterSr), "MessageCenter_Click", CliXMentu.Tools);
            Hlp.HlpControl.AddMenuItem(Localizer.GetStringByCulture(Constants.ConfiguratiLogSr), "LogViewer_Click", CliXMentu.Tools);
            // Only an uncancelled close of the main window sets the flag.
            if (Core.GuiManager != null)
                Core.GuiManager.GuiClosing += (sender, e) => IsWorkspaceClosed = !e.Cancel;
        }

        /// <summary>
        /// The state must be a LogWorkspaceItemState, because the viewer constructor reads its
        /// fields.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var logWorkspaceItemState = state as LogWorkspaceItemState;

            return new LogViewer(this, logWorkspaceItemState);
        }

        public void OpenLogViewer()
        {
            this.OpenLogViewer(true);
        }

        public void OpenMessageViewer()
        {
            this.OpenLogViewer(false);
        }

        private void OpenLogViewer(bool isLogMode)
        {
            if (isLogMode)
            {
                this.OpenLogViewer(isLogMode, ref this._logMode);
            }
            else
            {
                this.OpenLogViewer(isLogMode, ref this._messageCenter);
            }   
        }

        /// <summary>
        /// Works on the mode's field by reference, so the new viewer is stored straight into
        /// _logMode or _messageCenter.
        /// </summary>
        private void OpenLogViewer(bool isLog, ref LogViewer instance)
        {
            if (instance == null)
            {
                var logViewer = new LogViewer(this, isLog, null);
                instance = logViewer;

                // The final true is passed to AddDocument together with the new viewer and its
                // caption.
                Lib.CurrentWorkspace.AddDocument(logViewer, isLog ? Localizer.GetStringByCulture(Constants.LogYouConfigureSr) : Localizer.GetStringByCulture(Constants.MessageCenterSr), true);
            }
            else
            {
                Lib.CurrentWorkspace.ActivateControl(instance);
            }
        }

        internal void LogViewerClosed(bool isLog)
        {
            // Once the workspace has closed, the slots are left as they are.
            if (IsWorkspaceClosed) return;

            LogViewer instance;
            if (isLog)
                instance = _logMode;
            else
                instance = _messageCenter;

            if (instance != null)
            {
                if (isLog)
                    _logMode = null;
                else
                    _messageCenter = null;
            }
        }

        private void MessageCenter_Click()
        {
            this.OpenMessageViewer();
        }

        private void LogViewer_Click()
        {
            this.OpenLogViewer();
        }
    }
}
