using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia.Controls.Chat;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaChatsTests
    {
        /// <summary>
        /// Trader's Yard > Chat against the stand-in, where nobody is signed in: the window opens no web-chat session,
        /// and its browser shows the service's refusal of the chats page.
        /// </summary>
        [Fact]
        public void ChatsWindowShowsTheRefusal()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            using (new TestThreadContext())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                using (var window = (CtlWebChats)((IPluginWorkspace)core.ZendaRiaManager).Restore(new ZendaRiaChatsWorkspaceState(), null))
                {
                    var browser = window.Controls.OfType<IBrowserComponent>().Single();
                    for (var until = DateTime.Now.AddSeconds(20); !browser.DocumentLoaded && DateTime.Now < until;)
                        Application.DoEvents();

                    Assert.Null(window.CurrentWebChatUserSessionConnection);
                    Assert.Equal(new Uri(new Uri(server.Address), "chats"), browser.Uri);
                    Assert.Contains("401", ((Control)browser).Controls[0].Text);
                }
            }
        }

        /// <summary>
        /// A dialog over the main window (Trader's Yard > Settings, the sign-in window) disables and enables the
        /// window under it; the open chats page is not asked for again, while the browser's Reload still asks.
        /// </summary>
        [Fact]
        public void ChatsPageIsNotAskedAgainWhenADialogComesAndGoes()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            using (new TestThreadContext())
            using (var form = new Form())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var window = (CtlWebChats)((IPluginWorkspace)core.ZendaRiaManager).Restore(new ZendaRiaChatsWorkspaceState(), null);
                form.Controls.Add(window);
                form.Show();
                var browser = window.Controls.OfType<IBrowserComponent>().Single();
                Func<int> asked = () => server.Requests.Count(r => r == "GET /chats");
                Action pump = () =>
                {
                    for (var until = DateTime.Now.AddSeconds(1); DateTime.Now < until;)
                        Application.DoEvents();
                };
                for (var until = DateTime.Now.AddSeconds(20); !browser.DocumentLoaded && DateTime.Now < until;)
                    Application.DoEvents();

                form.Enabled = false;
                form.Enabled = true;
                pump();
                Assert.Equal(1, asked());

                browser.Reload();
                pump();
                Assert.Equal(2, asked());
            }
        }

        /// <summary>
        /// The chats window restored with the workspace at the start is captioned as Trader's Yard > Chat captions it.
        /// </summary>
        [Fact]
        public void RestoredChatsWindowKeepsItsMenuCaption()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            string menu = null, restored = null;
            Exception error = null;
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        ValbeZa.Tests.ValbeZaExe.StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address }, window =>
                        {
                            menu = Items(window.MainMenuStrip.Items).Single(i => i.Name == MainMenuItems.ZendaRiaChat.ToString()).Text;
                            var manager = (IPluginWorkspace)ValbeZa.Plugins.Core.Instance.ZendaRiaManager;
                            manager.RestorePluginState(new ZendaRiaChatsWorkspaceState(), new System.Collections.Generic.Dictionary<int, IWorkspaceItem>());
                            restored = Controls(window).OfType<CtlWebChats>().Single().ControlHost.Text;
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            Assert.Equal(menu, restored);
        }

        /// <summary>
        /// Two chats windows opened from Trader's Yard > Chat, the second closed (Window > Close): the one still open
        /// is kept in the workspace that closing the main window saves.
        /// </summary>
        [Fact]
        public void OpenChatsWindowIsKeptAfterAnotherIsClosed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            var open = 0;
            Exception error = null;
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        ValbeZa.Tests.ValbeZaExe.StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address }, window =>
                        {
                            var chat = Items(window.MainMenuStrip.Items).Single(i => i.Name == MainMenuItems.ZendaRiaChat.ToString());
                            chat.PerformClick();
                            chat.PerformClick();
                            Items(window.MainMenuStrip.Items).Single(i => i.Name == "CloseTab").PerformClick();
                            open = Controls(window).OfType<CtlWebChats>().Count();
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            Assert.Equal(1, open);
            Assert.Contains("ZendaRiaChatsWorkspaceState", File.ReadAllText(Path.Combine(root, "User", "Workspaces", "Default.workspace")));
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? Items(m.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
