using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class MessageStatusPanel : NStatusBarPanel
    {
        #region events

        /// <summary>
        /// Only one handler is kept per notification: StartNotify replaces it and StopNotify clears
        /// it after calling it.
        /// </summary>
        internal event EventHandler NotificationStoped
        {
            add { currentNotificationStopedHandler += value; }
            remove { currentNotificationStopedHandler -= value; }
        }
        #endregion events

        #region member
        TimeSpan duration = TimeSpan.FromSeconds(5);
        Color fontColor = Color.Empty;
        Action notificationCallback;
        DateTime notificationStartsOn = DateTime.MinValue;
        bool currentlyNotificating = false;
        EventHandler currentNotificationStopedHandler = null;
        private System.ComponentModel.IContainer components;
        private ValbeZa.Controls.AlroniaTimer alroniaTimer;
        #endregion member

        #region properties
        /// <summary>
        /// Returns of the control is currently displaying a blinking message
        /// </summary>
        public bool IsBlinking { get { return currentlyNotificating; } }
        #endregion properties

        #region constructor
        public MessageStatusPanel()
        {
            InitializeComponent();
        }
        #endregion constructor

        #region public methods
        public void StartNotify(StatusBarStartNotifyParams p)
        {
            if (p == null)
                return;


            // A zero blink period means the notification never times out and only stops through
            // StopNotify or a double click.
            if (p.BlinkPeriod <= TimeSpan.Zero)
                duration = TimeSpan.MaxValue;
            else
                duration = p.BlinkPeriod;

            // The duration is stored before this check, so an empty message still changes it
            // without starting a notification.
            if (string.IsNullOrEmpty(p.Caption))
                return;



            if (p.Callback != null)
                notificationCallback = p.Callback;

            // store color
            fontColor = p.BackColor;
            messageLabel.Text = p.Caption;
            ToolTipText = p.Description;

            notificationStartsOn = DateTime.Now;

            // start blinking
            currentlyNotificating = true;
            this.ResetBlinking();
            // Removing before adding keeps exactly one Tick subscription when notifications are
            // started repeatedly.
            alroniaTimer.Tick -= AlroniaTimer_Tick;
            alroniaTimer.Tick += AlroniaTimer_Tick;
        }
        /// <summary>
        /// Stops the notification
        /// </summary>
        public void StopNotify()
        {
            currentlyNotificating = false;

            // restore standard label
            ResetBlinking();

            alroniaTimer.Tick -= AlroniaTimer_Tick;

            // The callback and stop handler run once and are then cleared, so a second StopNotify
            // does not call them again.
            if (notificationCallback != null)
            {
                notificationCallback();
                notificationCallback = null;
            }

            if (this.currentNotificationStopedHandler != null)
            {
                this.currentNotificationStopedHandler(this, EventArgs.Empty);
                this.currentNotificationStopedHandler = null;
            }
        }
        #endregion public methods

        #region event listeners

        /// <summary>
        /// Handles the Tick event of the alroniaTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AlroniaTimer_Tick(object sender, EventArgs e)
        {
            // Stop after duration resp. Timout
            if (currentlyNotificating && notificationStartsOn != DateTime.MinValue)
            {
                // The timeout is checked on every tick, so a notification ends up to one timer
                // interval after its duration.
                if ((DateTime.Now - notificationStartsOn) >= duration)
                    StopNotify();
            }


            if (this.IsDisposed)
                return;

            // When called off the UI thread the tick is re-posted to it and runs again with null
            // arguments.
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)delegate { AlroniaTimer_Tick(null, null); });
            else
            {
                this.ResetBlinking();
            }
        }
        #endregion event listeners

        #region internal methods
        public void ProcessMouseDoubleClick()
        {
            if (currentlyNotificating)
                StopNotify();
            else
                ResetBlinking();
        }
        #endregion internal methods

        #region general private methods
        void ResetBlinking()
        {
            if (!currentlyNotificating)
            {
                messageLabel.Text = string.Empty;
                messageLabel.ForeColor = ForeColor;
                return;
            }

            // Each tick swaps the caption between the notification colour and the standard one.
            messageLabel.ForeColor = messageLabel.ForeColor == fontColor ? ForeColor : fontColor;
        }
        #endregion general private methods

        #region OnClosing
        /// <summary>
        /// Cleans any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion OnClosing
    }
}
