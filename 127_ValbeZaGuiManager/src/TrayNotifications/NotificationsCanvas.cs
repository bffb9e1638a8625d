/*
 * Borderless, topmost window near the bottom-right corner of the primary screen's working area,
 * listing tray notifications as labels in a top-down flow panel. Each label holds a
 * NotificationInCanvas in its Tag, and every lookup, dismissal and expiry check finds
 * notifications through that Tag. A one-second timer calls CheckIdleNotifications, which removes
 * the labels whose notification reports expiry. Removing a label disposes it and shrinks the
 * window, which hides and stops the timer once no labels remain. Showing and removing both end in
 * RefreshLayout, which sets the height and then the position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.TrayNotifications
{
    internal class NotificationsCanvas : NForm
    {
        private readonly ICore core;

        /// <summary>
        /// Incremented on each tick of the 50 ms scale timer.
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
            InitializeComponent();
        }

        [Browsable(false)]
        public string Caption
        {
            get { return notificationsCanvasCaption.Caption; }
            set
            {
                notificationsCanvasCaption.Caption = FormatTitle(value);
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }

        public void ShowNotification(ITrayNotification notification)
        {
            // Dismissing by Id first means showing the same Id again replaces the old label
            // instead of adding a duplicate.
            DismissNotification(notification.Id);

            // A maximum width of the client width minus 12, with height 0, lets AutoSize wrap the
            // text inside the window while the height grows freely.
            var label = new Label
            {
                AutoSize = true,
                MaximumSize = new Size(ClientSize.Width - 12, 0),
                Margin = new Padding(4, 4, 4, 4),
                Padding = new Padding(4),
                Text = System.Text.RegularExpressions.Regex.Replace(notification.Content ?? string.Empty, "<.+?>", string.Empty),
                Tag = new NotificationInCanvas(notification, DateTime.Now),
                Cursor = Cursors.Hand
            };
            label.MouseEnter += NotificationControlMouseEnter;
            label.MouseLeave += NotificationControlMouseLeave;
            // The lambda captures the notification itself, so the click handler does not need to
            // read the Tag.
            label.DoubleClick += (sender, e) => NotificationControlMouseClick(sender, new EventArgs<object>(notification));
            flPanelNotificationsContainer.Controls.Add(label);

            RefreshLayout();
            // Owned by the main window, the canvas closes with it.
            if (!Visible)
                Show(core?.GuiManager?.MainWindow);
            // The timer is started on every show; DecreaseHeight stops it when the last label is
            // removed.
            alroniaTimerCheckNotifications.Start();
        }

        public void DismissNotification(string notificationId)
        {
            // ToList materialises the matches first, because RemoveNotification changes the
            // Controls collection being enumerated.
            foreach (var notification in flPanelNotificationsContainer.Controls.Cast<Control>().Select(GetNotification).Where(n => n != null && n.Notification.Id == notificationId).ToList())
                RemoveNotification(notification.Notification);
        }

        private void CheckIdleNotifications()
        {
            foreach (var notification in flPanelNotificationsContainer.Controls.Cast<Control>().Select(GetNotification).Where(n => n != null).ToList())
            {
                if (ShouldRemoveNotification(notification.Notification))
                    RemoveNotification(notification.Notification);
            }
        }

        private void RemoveNotification(ITrayNotification notification)
        {
            // Matching is by reference to the notification object, not by Id.
            var control = flPanelNotificationsContainer.Controls.Cast<Control>().FirstOrDefault(c => GetNotification(c)?.Notification == notification);
            if (control == null)
                return;

            flPanelNotificationsContainer.Controls.Remove(control);
            control.Dispose();
            DecreaseHeight();
        }

        private bool ShouldRemoveNotification(ITrayNotification notification)
        {
            var shown = flPanelNotificationsContainer.Controls.Cast<Control>().Select(GetNotification).FirstOrDefault(n => n != null && n.Notification == notification);
            // A notification with no label counts as removable; otherwise the notification decides
            // from its show time and the current time.
            return shown == null || notification.Expiry(shown.ShowTime, DateTime.Now);
        }

        private void DecreaseHeight()
        {
            // With no labels left, the window hides and the timer stops; the next ShowNotification
            // shows the window and starts the timer again.
            if (flPanelNotificationsContainer.Controls.Count == 0)
            {
                alroniaTimerCheckNotifications.Stop();
                Hide();
                return;
            }

            RefreshLayout();
        }

        private void AdjustBottom(NotificationInCanvas notification)
        {
            RefreshPosition();
        }

        private string FormatTitle(string title) => string.IsNullOrEmpty(title) ? core?.Description : title;

        private static Plugins.TelteNor.IServerMessage CreateDefaultMessage(NotificationInCanvas notification) => null;

        private NotificationInCanvas GetNotification(Control control) => control?.Tag as NotificationInCanvas;

        private void NotificationControlMouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Highlight;
            ((Control)sender).ForeColor = SystemColors.HighlightText;
        }

        private void NotificationControlMouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.Transparent;
            ((Control)sender).ForeColor = ForeColor;
        }

        private void NotificationControlMouseClick(object sender, EventArgs<object> e)
        {
            var notification = e.Value as ITrayNotification;
            // Only when Click returns true is the label removed; false keeps it on screen.
            if (notification != null && notification.Click())
                RemoveNotification(notification);
        }

        private void RefreshLayout()
        {
            // Each label adds its height plus its vertical margins of 4 + 4. Two 30 px labels give
            // 76, plus 8 is 84; that is capped at half the working-area height, and then the
            // caption height is added.
            var contentHeight = flPanelNotificationsContainer.Controls.Cast<Control>().Sum(c => c.Height + c.Margin.Vertical);
            Height = notificationsCanvasCaption.Height + Math.Min(contentHeight + 8, GetScreenBounds(0).Height / 2);
            RefreshPosition();
        }

        private void RefreshPosition()
        {
            var screen = GetScreenBounds(0);
            // Keeps an 8 px gap from the right and bottom edges of the working area.
            Location = new Point(screen.Right - Width - 8, screen.Bottom - Height - 8);
        }

        private void TimerScaleTick(object sender, EventArgs e)
        {
            scaleCounter++;
            RefreshLayout();
        }

        /// <summary>
        /// A negative Inflate shrinks every side by kappa, so 0 leaves the working area unchanged;
        /// the first screen is used if PrimaryScreen is null.
        /// </summary>
        private Rectangle GetScreenBounds(int kappa) => Rectangle.Inflate((Screen.PrimaryScreen ?? Screen.AllScreens[0]).WorkingArea, -kappa, -kappa);

        protected override void Dispose(bool disposing)
        {
            // Both timers are constructed with components as their container, so disposing it
            // releases them.
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            notificationsCanvasCaption = new NotificationsCanvasCaption();
            alroniaTimerCheckNotifications = new AlroniaTimer(components) { Interval = 1000 };
            alroniaTimerScale = new AlroniaTimer(components) { Interval = 50 };
            flPanelNotificationsContainer = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            alroniaTimerCheckNotifications.Tick += (sender, e) => CheckIdleNotifications();
            alroniaTimerScale.Tick += TimerScaleTick;
            notificationsCanvasCaption.CloseClick += (sender, e) =>
            {
                foreach (var notification in flPanelNotificationsContainer.Controls.Cast<Control>().Select(GetNotification).Where(n => n != null).ToList())
                    RemoveNotification(notification.Notification);
            };
            Controls.Add(flPanelNotificationsContainer);
            Controls.Add(notificationsCanvasCaption);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(300, 120);
            Caption = null;
        }
    }
}
