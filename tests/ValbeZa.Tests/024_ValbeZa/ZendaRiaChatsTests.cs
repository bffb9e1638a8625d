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
    }
}
