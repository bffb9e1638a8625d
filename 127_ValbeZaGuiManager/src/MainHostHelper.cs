/*
 * Static helpers that a main host window uses to act on the tabbed documents of a Nevron dock
 * manager and to save and restore its workspace. Rename and close act on the active document only,
 * and do nothing when no document is active. Closing removes the document from the manager, tells
 * a client that implements IControlClosed it was closed, and then disposes the client and the
 * document. Saving builds a MainHostWorkspaceState from the form's remembered bounds plus the
 * states of selected document clients. Restoring applies those bounds and hands each sub-state to
 * the plug-in whose id it carries.
 */
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Docking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
    public static class MainHostHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowTabRenameDialog(NDockManager dockManager, Func<IControl, string, IWindowControlHost> windowCreator, string title)
        {
            var document = dockManager.DocumentManager.ActiveDocument;
            if (document == null)
                return;

            // The dialog starts with the current tab text, and both the control and the window are
            // disposed on exit. The tab is renamed, trimmed, only when ShowModal returns true.
            using (var control = new CtlRenameTab(document.Text))
            using (var window = windowCreator(control, title))
            {
                if (window.ShowModal() == true)
                    document.Text = control.TabName.Trim();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseActiveTab(NDockManager dockManager)
        {
            var document = dockManager.DocumentManager.ActiveDocument;
            if (document == null)
                return;

            // The client gets OnClosed before it is disposed, so it is still live while handling
            // the notification.
            dockManager.DocumentManager.RemoveDocument(document);
            (document.Client as IControlClosed)?.OnClosed();
            document.Client?.Dispose();
            document.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseAllWorkspaceItems(ICore core, NDockManager dockManager)
        {
            // ToList takes a snapshot, so removing documents does not change the sequence being
            // walked.
            foreach (var document in dockManager.DocumentManager.Documents.ToList())
            {
                dockManager.DocumentManager.RemoveDocument(document);
                (document.Client as IControlClosed)?.OnClosed();
                document.Client?.Dispose();
                document.Dispose();
            }
        }

        /// <summary>
        /// Each selected client's Save gets the shared states dictionary, and null results are
        /// dropped. With core null, both assembly tests compare against null and fail, so
        /// alert-manager and zalveTroManager items are not saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T SaveMainWindowItems<T>(WorkspaceBaseForm window, NDockManager dockManager, IDictionary<IWorkspaceItem, WorkspaceItemState> states, ICore core = null) where T : MainHostWorkspaceState, new()
        {
            // A minimised window is saved as normal, so the next start does not open minimised. The
            // documents whose plug-in keeps no list of its own are the sub-states: the GUI manager's
            // list, tab and gallery chart groups, the DOM and time and sales windows, the alert manager's
            // panels, the shop tabs and the web tabs; the other plug-ins save theirs.
            return new T
            {
                Location = window.WorkspaceLocation,
                Size = window.WorkspaceSize,
                WindowState = window.WorkspaceWindowState == FormWindowState.Minimized ? FormWindowState.Normal : window.WorkspaceWindowState,
                SubStates = dockManager.DocumentManager.Documents.Select(d => d.Client)
                                       .Where(c => c is ChartGroups.LCG.ListChartGroup || c is ChartGroups.TCG.TabChartGroup || c is ChartGroups.Gallery.GalleryChartGroup || c is IChartTradingPad || c is ITimeSalesControl || c is IWebTab
                                                   || (c is IWorkspaceItem && c.GetType().Assembly == core?.AlertManager?.GetType().Assembly)
                                                   || (c is IWorkspaceItem && c.GetType().Assembly == core?.zalveTroManager?.GetType().Assembly)).Cast<IWorkspaceItem>()
                                       .Select(item => item.Save(states)).Where(state => state != null).ToList()
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreMainWindow(ICore core, WorkspaceBaseForm window, NDockManager dockManager, WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var mainState = state as MainHostWorkspaceState;
            if (mainState == null)
                return;

            // A zero or negative dimension keeps the form's current size; for example, a state
            // saved as 0x0 leaves the size alone. Location and window state are always applied.
            if (mainState.Size.Width > 0 && mainState.Size.Height > 0)
                window.WorkspaceSize = mainState.Size;
            window.WorkspaceLocation = mainState.Location;
            window.WorkspaceWindowState = mainState.WindowState;

            // A null SubStates list counts as empty. A sub-state whose plug-in lookup gives
            // nothing that is an IPluginWorkspace is skipped silently.
            foreach (var subState in mainState.SubStates ?? new List<WorkspaceItemState>())
                (core.GetPluginById(subState.PluginId) as IPluginWorkspace)?.Restore(subState, states);
        }
    }
}
