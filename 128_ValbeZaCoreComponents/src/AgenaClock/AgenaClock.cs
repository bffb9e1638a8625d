/*
 * Registers the worldwide clock plugin. On load it creates the time-zone window, adds a toolbar
 * item that reopens it, shows it, and marks the AgenaTimeZone settings active. Changes to those
 * settings, and completed pulls from an IAgenaStateClient, make it register or unregister a named
 * timer with the core's ThreadsManager. Each tick of that timer refreshes the window while it is
 * open.
 */
using ValbeZa.Plugins;
using System;


using ValbeZa.CoreComponents.BackupRestore;

namespace ValbeZa.CoreComponents.AgenaClock
{
    public sealed class AgenaClock : PluginBaseImpl
    {
        /// <summary>
        /// Fixed identity of the plugin, set in the static constructor.
        /// </summary>
        private static readonly Guid PluginId;

        private CtlTimeZones timeZonesControl;

        public override Guid Id
        {
            get
            {
                return AgenaClock.PluginId;
            }
        }

        public override string Name
        {
            get
            {
                return "Agena Clock";
            }
        }

        public override String Description
        {
            get
            {
                return "This Plugin provides the multiple time zones feature";
            }
        }

        /// <summary>
        /// The window is created first because the toolbar click handler and ShowTimeZones both
        /// dereference it. The handlers are attached only after Active is set to true.
        /// </summary>
        public override void Loaded()
        {
            this.timeZonesControl = new CtlTimeZones(base.Core);
            this.AttachToolbarItem(base.Core.ToolbarManager.AddManagedDropDownItem(null, "Worldwide Clock", "Displays multiple time zones", global::ValbeZa.CoreComponents.Properties.Resources._105_16x16_32, null, null, true));
            this.ShowTimeZones();
            base.Core.Settings.PluginProperties.AgenaTimeZone.Active = true;
            base.Core.Settings.PluginProperties.AgenaTimeZone.CurrentTimeChanged += new EventHandler(this.OnTimeZoneSettingsChanged);
            IAgenaStateClient service = base.Core.Services.GetService<IAgenaStateClient>();
            if (service != null)
            {
                service.PullCompleted += new EventHandler(this.OnTimeZoneSettingsChanged);
            }
        }

        /// <summary>
        /// Closes the window and drops the reference; ShowTimeZones needs a control to check, so it
        /// must not run after this.
        /// </summary>
        public override void Unload()
        {
            this.timeZonesControl.Close();
            this.timeZonesControl = null;
        }

        private void AttachToolbarItem(IToolbarItem item)
        {
            item.Click += delegate { this.ShowTimeZones(); };
        }

        /// <summary>
        /// A closed window cannot be reused, so a fresh one replaces it. The first Show tries a
        /// tabbed document in the current workspace; if the control still reports that it is not
        /// shown, it is allowed to float and is shown again.
        /// </summary>
        private void ShowTimeZones()
        {
            if (this.timeZonesControl.IsClosed)
            {
                this.timeZonesControl = new CtlTimeZones(base.Core);
            }
            this.timeZonesControl.Show(base.Core.ToolkitLoader.CurrentWorkspace, default(AgenaTabbedDocumentConfiguration));
            if (!this.timeZonesControl.IsShown)
            {
                this.timeZonesControl.AllowFloating = true;
                this.timeZonesControl.Show(base.Core.ToolkitLoader.CurrentWorkspace);
            }
        }

        private void OnTimerElapsed(ITimerService timerService, int interval, object state)
        {
            this.RefreshTimeZones();
        }

        /// <summary>
        /// Does nothing once the window is dropped or closed, so a late timer tick is harmless.
        /// </summary>
        private void RefreshTimeZones()
        {
            if (this.timeZonesControl != null && !this.timeZonesControl.IsClosed)
            {
                this.timeZonesControl.Refresh();
            }
        }

        /// <summary>
        /// Reads the Active flag on every call. True registers the refresh under the name
        /// AgenaClock with the configured TimerInterval, and false unregisters it; CtlTimeZones
        /// sets the flag to false when it closes.
        /// </summary>
        private void OnTimeZoneSettingsChanged(object sender, EventArgs e)
        {
            if (base.Core.Settings.PluginProperties.AgenaTimeZone.Active)
            {
                base.Core.ThreadsManager.Register(nameof(AgenaClock), base.Core.Settings.PluginProperties.AgenaTimeZone.TimerInterval, this.OnTimerElapsed, false);
            }
            else
            {
                base.Core.ThreadsManager.UnRegister(nameof(AgenaClock), this.OnTimerElapsed);
            }
        }

        static AgenaClock()
        {
            AgenaClock.PluginId = new Guid("1F4D433B-A1EE-4BEC-9426-B5601CFABB6E");
        }
    }
}
