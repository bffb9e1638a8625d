using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.TrayNotifications
{
    /// <summary>
    /// Borderless pop-up form that stacks notifications in a flow panel near the tray.
    /// </summary>
    internal class NotificationsCanvas : NForm
    {
        private readonly ICore core;

        /// <summary>
        /// Counts ticks of the scale timer.
        /// </summary>
        private int scaleCounter;

        private IContainer components;
        private NotificationsCanvasCaption notificationsCanvasCaption;
        private AlroniaTimer alroniaTimerCheckNotifications;
        private AlroniaTimer alroniaTimerScale;
        private FlowLayoutPanel flPanelNotificationsContainer;

        public NotificationsCanvas(ICore core)
        {
            this.core = core;
        }

        [Browsable(false)]
        public string Caption
        {
            get { return null; }
            set
            {
            }
        }

        /// <summary>
        /// Overridden so that scaling is decided here rather than by the default Form handling.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
        }

        public void ShowNotification(ITrayNotification notification)
        {
        }

        /// <summary>
        /// Notifications are identified by a string id, the same key used by the tray manager's
        /// DismissNotification.
        /// </summary>
        public void DismissNotification(string notificationId)
        {
        }

        /// <summary>
        /// Runs from the check timer and removes the entries that ShouldRemoveNotification selects.
        /// </summary>
        private void CheckIdleNotifications()
        {
        }

        private void RemoveNotification(ITrayNotification notification)
        {
        }

        private bool ShouldRemoveNotification(ITrayNotification notification) => true;

        private void DecreaseHeight()
        {
        }

        /// <summary>
        /// Keeps the form's bottom edge fixed while its height changes for the given entry.
        /// </summary>
        private void AdjustBottom(NotificationInCanvas notification)
        {
        }

        private string FormatTitle(string title) => null;

        private static TelteNor.IServerMessage CreateDefaultMessage(NotificationInCanvas notification) => null;

        private NotificationInCanvas GetNotification(Control control) => null;

        private void NotificationControlMouseEnter(object sender, EventArgs e)
        {
        }

        private void NotificationControlMouseLeave(object sender, EventArgs e)
        {
        }

        private void NotificationControlMouseClick(object sender, EventArgs<object> e)
        {
        }

        private void RefreshLayout()
        {
        }

        private void RefreshPosition()
        {
        }

        private void TimerScaleTick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// kappa is passed through to pick the screen bounds used for placement.
        /// </summary>
        private Rectangle GetScreenBounds(int kappa) => default(Rectangle);

        /// <summary>
        /// Follows the designer pattern, in which the components container owns both timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
