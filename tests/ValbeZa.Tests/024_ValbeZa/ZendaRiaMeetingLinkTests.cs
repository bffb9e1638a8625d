using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TraderManagers;
using MeetingLinkHandlers;
using ValbeZa.Plugins;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaMeetingLinkTests
    {
        /// <summary>
        /// A meeting link of the service opens the meeting's call window in the main window and joins the meeting's
        /// session in the video engine, whose stand-in reaches no session server: the window shows that the meeting
        /// could not be joined. Links of other hosts are left to the browser.
        /// </summary>
        [Fact]
        public void MeetingLinkJoinsTheMeetingInTheVideoEngine()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            bool? otherCancelled = null, meetingCancelled = null;
            string shown = null;
            Exception error = null;
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address }, window =>
                        {
                            var core = global::ValbeZa.Plugins.Core.Instance;
                            var manager = new TraderManager((global::ValbeZa.ZendaRia.ZendaRiaManager)core.ZendaRiaManager);
                            var other = new LinkClickedCancelEventArgs(new Uri("https://example.com/meeting/42"));
                            MeetingLinkHandler.OnLinkClicked(manager, other);
                            otherCancelled = other.Cancel;
                            var link = new LinkClickedCancelEventArgs(new Uri("https://zendaria.com/meeting/42"));
                            MeetingLinkHandler.OnLinkClicked(manager, link);
                            meetingCancelled = link.Cancel;

                            for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until && (shown == null || !shown.Contains("could not"));)
                            {
                                Application.DoEvents();
                                Thread.Sleep(20);
                                shown = window.Controls.Find("pipCallWindow", true).FirstOrDefault()?.Controls[0].Text;
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            Assert.False(otherCancelled);
            Assert.True(meetingCancelled);
            Assert.Equal("The meeting 42 could not be joined (Error).", shown);
        }

        /// <summary>
        /// A video-call link joins its session as a call, a meeting link as a meeting.
        /// </summary>
        [Fact]
        public void VideoCallAndMeetingLinksJoinInTheirOwnModes()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            Exception error = null;
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address }, window =>
                        {
                            var manager = new TraderManager((global::ValbeZa.ZendaRia.ZendaRiaManager)global::ValbeZa.Plugins.Core.Instance.ZendaRiaManager);
                            MeetingLinkHandler.OnLinkClicked(manager, new LinkClickedCancelEventArgs(new Uri("https://zendaria.com/video-call/7")));
                            MeetingLinkHandler.OnLinkClicked(manager, new LinkClickedCancelEventArgs(new Uri("https://zendaria.com/meeting/42")));
                            for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until && window.Controls.Find("pipCallWindow", true).Count(c => c.Controls[0].Text.Contains("could not")) < 2;)
                            {
                                Application.DoEvents();
                                Thread.Sleep(20);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            using (var log = new StreamReader(new FileStream(Path.Combine(root, "User", "Logs", "ValbeZa.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var text = log.ReadToEnd();
                Assert.Contains("Joining 7 (call-in)...", text);
                Assert.Contains("Joining 42 (meeting-in)...", text);
            }
        }
    }
}
