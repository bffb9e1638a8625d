using System.Windows.Forms;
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
                var guiManager = CoreInstanse.Current.GuiManager;
                var host = guiManager.CreateWindow(control, caption, new CreateWindowSettings { WindowTitle = caption, BringToFront = activate });
                if (host != null)
                {
                    host.Show();
                    return;
                }

                // Until the GUI manager hosts windows itself, a plain window of the main one does.
                var form = new Form { Text = caption, Width = 700, Height = 450, ShowInTaskbar = false };
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.FormClosed += (s, e) => control.OnClosed();
                form.Show(guiManager.MainWindow);
            }

            public void ActivateControl(AlroniaBaseUserControl control)
            {
                control.FindForm()?.Activate();
            }
        }
    }
}
