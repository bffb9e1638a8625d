// The meeting-link handler's own types, under the names its file uses (they stand nowhere else): the manager
// that opens a meeting's call window and joins the meeting's session in the video engine (036's client on 040,
// which runs on the realtime-session engine's stand-in), and the start-up hooks it calls. Hidden strings stay
// hidden: GsDtvFG9AsT's text is not decoded.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using raldaNo.InterfaceLib;
using raldaNo.InterfaceLib.NativeAppTypes;
using raldaNo.NorneTix.Client.ClientTypes;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia;
using ZendaRiaClients;

namespace TraderManagers
{
    /// <summary>
    /// The community manager as the meeting links use it: it opens a meeting's call window in the main window and
    /// joins the meeting's session in the video engine, showing the outcome in the window.
    /// </summary>
    internal sealed class TraderManager
    {
        private static raldaNo.NorneTix.Client.Client engine;

        private Label _callStatus;

        public TraderManager(ZendaRiaManager manager)
        {
            this.Manager = manager;
        }

        public ZendaRiaManager Manager { get; }

        /// <summary>
        /// Starts the video engine once for the program.
        /// </summary>
        public static void StartVideoEngine(ICore core)
        {
            if (engine != null)
                return;
            var client = new raldaNo.NorneTix.Client.Client();
            var logs = Path.Combine(core.GetUserDirectory(), "Logs");
            if (client.init(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar, "NorneTix", logs, LogSeverityEnum.Off, false, false) == ResultEnum.Success)
                engine = client;
        }

        /// <summary>
        /// Builds the call window on the main window's thread, starts the call in it and gives the window back.
        /// </summary>
        public Task<Control> BuildCallWindowAsync(Action<ICore> start)
        {
            var core = this.Manager.Core;
            var done = new TaskCompletionSource<Control>();
            core.GuiManager.BeginInvoke(() =>
            {
                var window = new AlroniaBaseUserControl { Name = "pipCallWindow", Size = new System.Drawing.Size(320, 240) };
                this._callStatus = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
                window.Controls.Add(this._callStatus);
                start(core);
                done.SetResult(window);
            });
            return done.Task;
        }

        /// <summary>
        /// Shows the meeting's call window in the main window.
        /// </summary>
        public void ShowCallWindow(ZendaRiaClient client)
        {
            if (client.Control is IControl control)
                this.Manager.Core.GuiManager?.HostManager?.AddControl(control, this.Manager.Name, this.Manager.Name);
        }

        /// <summary>
        /// Joins the meeting's session (its room is the meeting's id) in the video engine with the signed-in user's
        /// token; the call window shows the outcome.
        /// </summary>
        public async Task<RealtimeSessionResult> JoinSessionAsync(ICore core, string kind, string window, long roomId)
        {
            this.ShowStatus($"Joining {roomId} ({kind})...");
            var result = engine == null ? new RealtimeSessionResult { eResult = ResultEnum.Error }
                : await engine.joinRealtimeSessionAsync(roomId.ToString(System.Globalization.CultureInfo.InvariantCulture), ((ValbeZa.ZendaRia.ZendaRiaServices.Impl.ZendaRiaApiAuthenticator)this.Manager.ApiAuthenticator).Token?.AccessToken);
            this.ShowStatus(result.eResult == ResultEnum.Success ? $"Joined {roomId}." : $"The meeting {roomId} could not be joined ({result.eResult}).");
            return result;
        }

        private void ShowStatus(string text)
        {
            if (this._callStatus != null)
                this._callStatus.Text = text;
            this.Manager.Core.Log?.Info(InfoLogLevel.Message, LogSources.SocialTrading, text);
        }
    }
}

namespace StartupConfigs
{
    /// <summary>
    /// A start-up hook the handler calls before it builds its link patterns; nothing tells what more it did.
    /// </summary>
    internal static class StartupConfig
    {
        public static void MQ8GKg7bXBD()
        {
        }
    }
}

namespace NotificationManagers
{
    using TraderManagers;

    internal static class NotificationManager
    {
        /// <summary>
        /// Shows the text to the user in a modal message.
        /// </summary>
        public static Task ShowMarkdownModal(ICore core, TraderManager manager, string text)
        {
            MessageBox.Show(core.GuiManager?.MainWindow, text, manager.Manager.Name);
            return Task.CompletedTask;
        }
    }
}

namespace VideoCallManagers
{
    using TraderManagers;

    internal static class VideoCallManager
    {
        /// <summary>
        /// Joins the friend's video call in the video engine.
        /// </summary>
        public static Task DownloadAndOpenVideoCall(ICore core, TraderManager manager, long friendId)
        {
            return manager.JoinSessionAsync(core, "call-in", "#pipCallWindow", friendId);
        }
    }
}

namespace ax8FhOs5NwdLB1VUgahd
{
    /// <summary>
    /// A hook the join calls first; nothing tells what more it did.
    /// </summary>
    internal static class UwsOW9TlAJLiBo
    {
        public static void gG8JfQTlV9ATPs()
        {
        }
    }
}

namespace Nscp9lsOSgt0olxU5O98
{
    /// <summary>
    /// The handler's hidden text: the obfuscator's string, not decoded here.
    /// </summary>
    internal static class GsDtvFG9AsT
    {
        internal static readonly string zzp0WbMNzmCuOCevOU1a;
    }
}

namespace uMES2psnLIZiBtEPaSpT { }
namespace ucKeOVsaRrh6yu097bYN { }
namespace wT24AJsaGsobj2iEpJeh { }
