namespace ValbeZa.CoreComponents.Help
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.TelteNor;
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using ValbeZa.CoreComponents.LogViewer;
    using ValbeZa.CoreComponents.Properties;

    /// <summary>
    /// Help plugin for the trading application. The plugin host identifies it through Id, so the
    /// GUID behind it must stay the same from one build to the next.
    /// </summary>
    public sealed class HelpManager : PluginBaseImpl
    {
        /// <summary>
        /// Set once by the static constructor and read through Id. Being internal, it lets other
        /// types in this assembly refer to the plugin without an instance.
        /// </summary>
        internal static readonly Guid PluginId;

        /// <summary>
        /// Where support tickets go: the exe's SupportTicketUrl app setting, read once when the first help plug-in
        /// is created.
        /// </summary>
        internal static readonly string SupportTicketUrl = System.Configuration.ConfigurationManager.AppSettings["SupportTicketUrl"];
        //
        // Fields
        //
        private CtlSupportData supportDataControl;

        //
        // Constructors
        //

        static HelpManager()
        {
            // This fixed value is the plugin's identity. Changing it makes the plugin appear to
            // the host as a different plugin.
            HelpManager.PluginId = new Guid("D37DE51D-8A2C-4f9a-A65C-9FCA7BB583B3");
        }

        //
        // Properties
        //
        public override Guid Id
        {
            get
            {
                // Every instance returns the same static value, so the Id does not depend on which
                // instance is asked.
                return PluginId;
            }
        }
        public override string Name
        {
            get
            {
                // The name the core's log and plug-in lists show: the menu it fills.
                return "Help";
            }
        }
        public override string Description
        {
            get
            {
                return null;
            }
        }

        //
        // Methods
        //
        public override void Load()
        {
            this.InitializeMenu();
        }
        private void InitializeMenu()
        {
            // The strings name the private handlers below and must match them exactly.
            Hlp.HlpControl.AddMenuItem(Resources.Str_HelpManager_CreateSaleOrSupportTicket, "ShowSupportData", CliXMentu.Help);
            Hlp.HlpControl.AddMenuItem("Log Folder", "OpenLogFolder", CliXMentu.Help);
            Hlp.HlpControl.AddMenuItem(Resources.Str_HelpManager_VisitForumTitle, "OpenForum", CliXMentu.Help);
            Hlp.HlpControl.AddMenuItem(Resources.Str_Help_ReleaseNotes, "ShowReleaseNotes", CliXMentu.Help);
            Hlp.HlpControl.AddMenuItem(Resources.Str_HelpManager_CheckForUpdates, "CheckForUpdates", CliXMentu.Help);
            Hlp.HlpControl.AddMenuItem(Resources.Str_Help_AboutWindowTitle, "ShowAbout", CliXMentu.Help);
        }
        private void RegisterCommands()
        {
        }
        private void ShowHelp()
        {
        }
        private void ShowAbout()
        {
            base.Core.GuiManager?.OpenAboutWindow();
        }
        /// <summary>
        /// One support dialog at a time: a second call brings the open one forward.
        /// </summary>
        private void ShowSupportData()
        {
            if (this.supportDataControl != null)
            {
                this.supportDataControl.FindForm()?.Activate();
                return;
            }
            this.supportDataControl = new CtlSupportData(base.Core);
            this.supportDataControl.Closed += this.OnSupportDataClosed;
            var window = base.Core.GuiManager.CreateWindow(this.supportDataControl, Resources.Str_HelpManager_CreateSaleOrSupportTicket, new CreateWindowSettings { WindowTitle = Resources.Str_HelpManager_CreateSaleOrSupportTicket, BringToFront = true });
            window.Closed += (sender, e) => this.supportDataControl?.OnClosed();
            window.Show();
        }
        private void OpenManual()
        {
        }
        /// <summary>
        /// The forum's page in the user's language, from the help resources of the client configuration.
        /// </summary>
        private void OpenForum()
        {
            this.OpenAddress(this.HelpResources?.Forum?.GetLink(base.Core)?.Url);
        }
        private void OpenWebsite()
        {
        }
        /// <summary>
        /// Asks the version checker; it offers a newer version in its update dialog and says nothing when there is none.
        /// </summary>
        private void CheckForUpdates()
        {
            base.Core.VersionChecker?.CheckAlroniaUpdates();
        }
        /// <summary>
        /// The help pages' addresses: the client configuration's help resources (none before a configuration is had).
        /// </summary>
        private ValbeZa.Plugins.Configuration.HelpResourcesConfiguration HelpResources => base.Core.ConfigurationManager?.GetConfiguration()?.HelpResources;

        private void OpenAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                return;
            try
            {
                Process.Start(address);
            }
            catch (Exception ex)
            {
                base.Core.Log?.InfoException("Help", ex);
            }
        }
        private void ShowReleaseNotes()
        {
            this.OpenAddress(this.HelpResources?.ReleaseNotes?.GetLink(base.Core)?.Url);
        }
        private void ShowLicense()
        {
        }
        private void ShowShortcuts()
        {
        }
        private void OpenTutorials()
        {
        }
        private void ShowSystemInfo()
        {
        }
        private void OpenLogFolder()
        {
            this.OpenAddress(base.Core.GetLogsDirectory());
        }
        private void SubscribeServerMessages()
        {
        }
        private void OnServerMessage(object sender, EventArgs<IServerMessage> e)
        {
        }
        private void UnsubscribeServerMessages()
        {
        }
        private void OnSupportDataClosed(object sender, EventArgs e)
        {
            this.supportDataControl = null;
        }
    }
}
