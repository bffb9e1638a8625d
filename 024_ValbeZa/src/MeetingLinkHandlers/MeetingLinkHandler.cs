/*
 * Handles clicked links whose host is zendaria.com and cancels their normal handling. A video-call
 * or video-conference link joins a friend session, and a meeting link joins a meeting session.
 * Each join goes through the same steps. A context object holds the id, the manager and a new
 * ZendaRiaClient. The manager builds the call window with a callback that starts the video engine
 * and joins the session. Then the window is shown. The join tasks are discarded, so OnLinkClicked
 * returns without waiting for them.
 */
using ValbeZa.Plugins;
using TraderManagers;
using StartupConfigs;
using NotificationManagers;
using Pjx6jPXNNG1I4mVbNE;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VideoCallManagers;
using ax8FhOs5NwdLB1VUgahd;
using Nscp9lsOSgt0olxU5O98;
using uMES2psnLIZiBtEPaSpT;
using ucKeOVsaRrh6yu097bYN;
using wT24AJsaGsobj2iEpJeh;
using ZendaRiaClients;

namespace MeetingLinkHandlers
{
    internal class MeetingLinkHandler
    {
        private static readonly Regex ChatCallLinkPattern;

        private static readonly Regex VideoCallLinkPattern;

        private static readonly Regex MeetingLinkPattern;

        private static readonly Regex MeetingsLinkPattern;

        public static void OnLinkClicked(TraderManager manager, LinkClickedCancelEventArgs e)
        {
            long num = 0L;
            // UriBuilder adds a scheme when the link has none, so bare "zendaria.com/..." text
            // still yields a host; malformed text throws UriFormatException here.
            switch (new UriBuilder(e.Link).Host)
            {
                case "zendaria.com":
                    // Group 3 is the digit run after the path segment, e.g.
                    // "zendaria.com/video-call/42" gives "42"; long.Parse throws OverflowException
                    // when that run exceeds long.MaxValue.
                    if (MeetingLinkHandler.VideoCallLinkPattern.IsMatch(e.Link))
                    {
                        num = long.Parse(MeetingLinkHandler.VideoCallLinkPattern.Match(e.Link)
                            .Groups[3].Value);
                        // The returned task is discarded, so exceptions from the join are not
                        // observed by this method.
                        _ = MeetingLinkHandler.JoinFriendAsync(manager, num);
                    }
                    else if (MeetingLinkHandler.MeetingLinkPattern.IsMatch(e.Link))
                    {
                        num = long.Parse(MeetingLinkHandler.MeetingLinkPattern.Match(e.Link)
                            .Groups[3].Value);
                        _ = MeetingLinkHandler.JoinMeetingAsync(manager, num);
                    }
                    // Every zendaria.com link is cancelled, so a link that matches neither pattern
                    // does nothing.
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Builds the call window, stores it as the client's Control, then shows the client in that
        /// window.
        /// </summary>
        private static async Task JoinMeetingAsync(TraderManager manager, long meetingId)
        {
            var context = new MeetingJoinContext
            {
                MeetingId = meetingId,
                Manager = manager,
                Client = new ZendaRiaClient()
            };
            // The delegate runs once the manager supplies an ICore; the awaited result becomes the
            // client's Control before the client is handed to ShowCallWindow.
            context.Client.Control = await context.Manager.BuildCallWindowAsync(delegate (ICore core)
            {
                context.Run(core);
            });
            // The callback's Run is async void, so the window can be shown before SessionResult
            // has been assigned.
            context.Manager.ShowCallWindow(context.Client);
        }

        /// <summary>
        /// Same steps as JoinMeetingAsync, but the context joins in "call-in" mode with a friend
        /// id.
        /// </summary>
        private static async Task JoinFriendAsync(TraderManager manager, long friendId)
        {
            var context = new FriendJoinContext
            {
                FriendId = friendId,
                Manager = manager,
                Client = new ZendaRiaClient()
            };
            context.Client.Control = await context.Manager.BuildCallWindowAsync(delegate (ICore core)
            {
                context.Run(core);
            });
            context.Manager.ShowCallWindow(context.Client);
        }

        /// <summary>
        /// StartupConfig.MQ8GKg7bXBD runs before any pattern is built.
        /// </summary>
        static MeetingLinkHandler()
        {
            StartupConfig.MQ8GKg7bXBD();
            ChatCallLinkPattern = new Regex("(choop.chat\\/makeCall)\\?[a-zA-Z0-9.=\\-\\&_]+(userId=)([0-9]+$)");
            VideoCallLinkPattern = new Regex("(zendaria.com)\\/(video\\-call|video\\-conference)\\/([0-9]+)");
            MeetingLinkPattern = new Regex("(zendaria.com)\\/(meeting)\\/([0-9]+)");
            MeetingsLinkPattern = new Regex("(zendaria.com)\\/(meeting|meetings)\\/([0-9]+)");
        }

        /// <summary>
        /// Run shows a markdown modal through NotificationManager for the stored manager.
        /// </summary>
        private sealed class ChatCallContext
        {
            public TraderManager Manager;

            internal async void Run(ICore core)
            {
                await NotificationManager.ShowMarkdownModal(core, this.Manager, GsDtvFG9AsT.zzp0WbMNzmCuOCevOU1a);
            }
        }

        private sealed class FriendCallContext
        {
            public long FriendId;

            /// <summary>
            /// The manager is reached through this nested context, so Context must be set before
            /// Run, or Run throws NullReferenceException.
            /// </summary>
            public ChatCallContext Context;

            internal async void Run(ICore core)
            {
                await VideoCallManager.DownloadAndOpenVideoCall(core, this.Context.Manager, this.FriendId);
            }
        }

        /// <summary>
        /// Holds the state captured by the BuildCallWindowAsync callback. Client is the same object
        /// that JoinMeetingAsync shows.
        /// </summary>
        private sealed class MeetingJoinContext
        {
            public long MeetingId;

            public TraderManager Manager;

            public ZendaRiaClient Client;

            /// <summary>
            /// As an async void method, its caller cannot await it or catch its exceptions.
            /// </summary>
            internal async void Run(ICore core)
            {
                UwsOW9TlAJLiBo.gG8JfQTlV9ATPs();
                TraderManager.StartVideoEngine(core);
                // The video engine is started before the join. The result is written onto the
                // shared Client once the join completes.
                this.Client.SessionResult = await this.Manager.JoinSessionAsync(core, "meeting-in", "#pipCallWindow", this.MeetingId);
            }
        }

        private sealed class FriendJoinContext
        {
            public long FriendId;

            public TraderManager Manager;

            public ZendaRiaClient Client;

            internal async void Run(ICore core)
            {
                UwsOW9TlAJLiBo.gG8JfQTlV9ATPs();
                TraderManager.StartVideoEngine(core);
                // Uses "call-in" mode with the friend id in place of a meeting id.
                this.Client.SessionResult = await this.Manager.JoinSessionAsync(core, "call-in", "#pipCallWindow", this.FriendId);
            }
        }
    }
}
