using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// The workspace that plug-ins open their documents in: each document gets a window of the
    /// GUI manager, owned by the main window.
    /// </summary>
    internal static class Lib
    {
        public static readonly Lib.Workspace CurrentWorkspace = new Lib.Workspace();

        internal sealed class Workspace
        {
            public void AddDocument(AlroniaBaseUserControl control, string caption, bool activate)
            {
                CoreInstanse.Current.GuiManager.CreateWindow(control, caption, new CreateWindowSettings { WindowTitle = caption, BringToFront = activate })?.Show();
            }

            public void ActivateControl(AlroniaBaseUserControl control)
            {
                control.FindForm()?.Activate();
            }
        }
    }
}
