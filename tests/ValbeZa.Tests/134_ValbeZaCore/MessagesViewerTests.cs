using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Core.AlroniaMainService;
using ValbeZa.Core.AlroniaMessagesViewer;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Tests.GuiManager;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class MessagesViewerTests
    {
        /// <summary>
        /// The message viewer (File > Server Messages) lists the message the service sent, unread; marked read
        /// from the list it reads Read, and deleted it leaves the list and stays out of it when opened again.
        /// </summary>
        [Fact]
        public void ViewerListsTheStoredMessage()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-viewer-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            Assert.Empty(core.MessageHandler.GetMessages());
            ((ValbeZaMainServiceCallback)core.TelteNor).OnMessage(new WatchlistEvent { Id = 3, Name = "New release", Html = "<p>2.0</p>", Status = MessageStatus.New, CreationTime = DateTime.UtcNow });
            var viewer = core.Plugins.OfType<Manager>().Single();

            using (var form = new Form())
            {
                form.Controls.Add((Control)viewer.Restore(new ServerMessagesViewerWorkspaceItemState(), null));
                form.Show();
                var grid = form.Controls[0].Controls.OfType<DataGridView>().Single();
                var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                Assert.Equal("New release", row.Cells[2].Value);
                Assert.Equal("Unread", row.Cells[0].Value);

                var message = (IServerMessage)row.Tag;
                core.MessageHandler.MarkMessageAsReaded(message);
                Assert.Equal("Read", row.Cells[0].Value);
                core.MessageHandler.DeleteMessage(message);
                Assert.Empty(grid.Rows);
            }
            Assert.Empty(core.MessageHandler.GetMessages());
        }

        /// <summary>
        /// The message list (File > Server Messages), open when the program closes, is kept with the workspace: the
        /// next start shows it again in the main window.
        /// </summary>
        [Fact]
        public void ViewerIsKeptWithTheWorkspace()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-viewer-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            bool restored = false;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(args, window =>
                    {
                        var file = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&File");
                        file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Name == "ServerMessagesViewer").PerformClick();
                    });
                    StartTests.Start(args, window => restored = GuiManagerTests.Descendants(window).Any(c => c.GetType().Name == "CtlMessages" && c.FindForm() == window));
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the starts did not finish");

            Assert.Null(error);
            Assert.True(restored);
        }

        /// <summary>
        /// A message the service sends while the message list is closed shows as a tray notification with its
        /// name; a double click on it opens the message in a window of its own.
        /// </summary>
        [Fact]
        public void ServerMessageShowsAsTrayNotification()
        {
            string shown = null;
            Form opened = null;
            GuiManagerTests.RunProgram(core =>
            {
                ((ValbeZaMainServiceCallback)core.TelteNor).OnMessage(new PortfolioEvent { Id = 11, Name = "Maintenance on Sunday", Html = "<p>Sunday</p>", Status = MessageStatus.New, CreationTime = DateTime.UtcNow });
                var label = WaitFor(() => Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<Label>().FirstOrDefault(l => l.Tag != null && l.Text == "Maintenance on Sunday"));
                shown = label?.Text;
                label?.GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(label, new object[] { EventArgs.Empty });
                opened = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Maintenance on Sunday"));
            });

            Assert.Equal("Maintenance on Sunday", shown);
            Assert.NotNull(opened);
        }

        static T WaitFor<T>(Func<T> find) where T : class
        {
            var until = DateTime.Now.AddSeconds(10);
            T found;
            while ((found = find()) == null && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return found;
        }
    }
}
