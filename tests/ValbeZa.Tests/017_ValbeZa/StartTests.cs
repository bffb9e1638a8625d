using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.CoreHost;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.ValbeZaExe
{
    public class StartTests
    {
        /// <summary>
        /// Starts as ValbeZa.exe does (the core host found in ValbeZa.BronceCore.dll), waits for the
        /// main window to be shown with its menu and status bar, moves it, adds a start-up task and
        /// closes it; the next start restores its bounds and has run the task.
        /// </summary>
        [Fact]
        public void StartShowsMainWindowAndNextStartRestoresItsBounds()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-start-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            var moved = new Rectangle(130, 90, 820, 610);
            var taskSource = Path.Combine(root, "task.txt");
            var taskTarget = Path.Combine(root, "Copied", "task.txt");
            Rectangle restored = Rectangle.Empty;
            Exception error = null;

            var thread = new Thread(() =>
            {
                try
                {
                    Start(args, window =>
                    {
                        Assert.True(window.Visible);
                        Assert.NotNull(window.MainMenuStrip);
                        Assert.NotEmpty(window.MainMenuStrip.Items);
                        Assert.Contains(window.Controls.OfType<NStatusBar>(), bar => bar.Visible && bar.Panels.Any(panel => panel.Visible));
                        window.Bounds = moved;

                        // A start-up task added now runs at the next start.
                        var scheduler = ValbeZa.Core.Core.Instance.StartupTasksScheduler;
                        File.WriteAllText(taskSource, "task");
                        scheduler.AddTask(scheduler.CreateFileCopyTask(taskSource, taskTarget, true));
                    });
                    Assert.False(File.Exists(taskTarget));
                    Assert.True(File.Exists(Path.Combine(root, "User", "Workspaces", "Default" + GlobalConstants.WorkspaceExtension)));

                    Start(args, window => restored = window.Bounds);
                    Assert.True(File.Exists(taskTarget) && !File.Exists(taskSource));
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            try
            {
                Assert.Null(error);
                Assert.Equal(moved, restored);
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }

        internal static void Start(string[] args, Action<Form> onShown)
        {
            var hostPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.BronceCore.dll");
            var host = GlobalHelper.GetObjectsByInterface<ICoreHost>(null, hostPath).Single();
            host.Load(args);

            var guiManager = ValbeZa.Core.Core.Instance.GuiManager;
            Exception error = null;
            guiManager.GuiLoaded += (sender, e) =>
            {
                try
                {
                    onShown(guiManager.MainWindow);
                }
                catch (Exception exception)
                {
                    error = exception;
                }

                guiManager.MainWindow.BeginInvoke(new Action(guiManager.MainWindow.Close));
            };
            host.Run();

            if (error != null)
                throw error;
        }
    }
}
