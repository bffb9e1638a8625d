using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia.ChoopChat;
using ValbeZa.ZendaRia.Controls;
using ValbeZa.ZendaRia.Controls.Board;
using ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaBoardTests
    {
        /// <summary>
        /// The board factory builds a group's meeting board: its window shows the meeting page through the browser
        /// component with the page's script binder on it, and the saved board comes back through the plug-in.
        /// </summary>
        [Fact]
        public void GroupBoardShowsItsMeetingPageAndComesBack()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            using (new TestThreadContext())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var meetingPage = new Uri(new Uri(server.Address), "meeting/group-42");
                using (var board = (ChoopChat)BoardFactory.CreateBoardWorkspaceItem(new BoardHost.ClientManager(core.ZendaRiaManager), new CreateBoardParams.Group { Id = 42 }))
                {
                    var browser = board.Controls.OfType<IBrowserComponent>().Single();
                    for (var until = DateTime.Now.AddSeconds(20); !browser.DocumentLoaded && DateTime.Now < until;)
                        Application.DoEvents();

                    Assert.Equal(meetingPage, browser.Uri);
                    Assert.Same(browser, board.JsBinder.Browser);

                    board.JsBinder.SetPrefferedVideoQuality(VIDEO_QUALITY_LEVELS.HIGH);
                    var state = (ZendaRiaBoardWorkspaceState)board.Save(null);
                    using (var restored = (ChoopChat)((IPluginWorkspace)core.ZendaRiaManager).Restore(state, null))
                    {
                        Assert.Equal(meetingPage, restored.MeetingUri);
                        Assert.Equal(VIDEO_QUALITY_LEVELS.HIGH, restored.JsBinder.GetPrefferedVideoQuality());
                    }
                }
            }
        }

        /// <summary>
        /// The meeting page's calls into the binder: joining makes the board connected, a muted microphone is kept,
        /// and ready-to-close is raised after the page's delay.
        /// </summary>
        [Fact]
        public void BinderFollowsTheMeetingPage()
        {
            var binder = new ChoopChatJsBinder(null);
            ChoopChatConnectionStatus? status = null;
            var closed = new ManualResetEventSlim();
            binder.ConnectionStatusChanged += (s, e) => status = e;
            binder.ReadyToClose += (s, e) => closed.Set();

            binder.OnVideoConferenceJoined(null);
            binder.OnAudioMuteStatusChanged("true");
            binder.OnReadyToClose("10");

            Assert.Equal(ChoopChatConnectionStatus.Connected, status);
            Assert.True(binder.IsAudioMuted);
            Assert.True(closed.Wait(5000));
        }
    }
}
