/*
 * Shows the ZendaRia connection state as a small colored box beside a text label, and passes on
 * clicks on the webinar label. The constructor builds the controls and starts in the Disconnected
 * state. The status bar reaches this control through the IZendaRiaStatusBarPanel interface to send
 * it later updates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Control that is displayed inside the ZendaRiaStatusPanel.
    /// </summary>
    internal sealed partial class ZendaRiaStatusControl : StatusBarControlBase, IZendaRiaStatusBarPanel
    {
        /// <summary>
        /// Overrides the base GreenYellow, so the Connecting state paints the box dark khaki
        /// instead.
        /// </summary>
        protected override Color ColorMedium => Color.DarkKhaki;

        public ZendaRiaStatusControl()
        {
            InitializeComponent();

            // Must come after InitializeComponent, because it writes to the box and the label that
            // InitializeComponent creates; the control thus opens gray, reading "disconnected".
            UpdateConnectionStatus(ZendaRiaConnectionStatus.Disconnected);
        }

        /// <summary>
        /// Maps each state to a box color and a label text; for example, Reconnecting gives yellow
        /// and "connection lost".
        /// </summary>
        public void UpdateConnectionStatus(ZendaRiaConnectionStatus connectionStatus)
        {
            switch (connectionStatus)
            {
                case ZendaRiaConnectionStatus.Connecting:
                    pbZendaRiaStatus.BackColor = ColorMedium;
                    lbZendaRiaStatus.Text = @"ZendaRia: connecting...";
                    break;
                case ZendaRiaConnectionStatus.Connected:
                    pbZendaRiaStatus.BackColor = ColorLowOrGood;
                    lbZendaRiaStatus.Text = @"ZendaRia";

                    break;
                case ZendaRiaConnectionStatus.Reconnecting:
                    pbZendaRiaStatus.BackColor = ColorMediumHigh;
                    lbZendaRiaStatus.Text = @"ZendaRia: connection lost";
                    break;
                case ZendaRiaConnectionStatus.Disconnecting:
                    pbZendaRiaStatus.BackColor = ColorHighOrError;
                    lbZendaRiaStatus.Text = @"ZendaRia: connection failed";
                    break;
                case ZendaRiaConnectionStatus.Disconnected:
                    pbZendaRiaStatus.BackColor = ColorUnknown;
                    lbZendaRiaStatus.Text = @"ZendaRia: disconnected";
                    break;
                // Any value outside the five handled states throws before anything is written, so
                // the box and label keep their previous state.
                default:
                    throw new ArgumentOutOfRangeException(nameof(connectionStatus), connectionStatus, null);
            }
        }

        public void UpdateStreamingStatus(bool streaming, string description)
        {
        }

        public void UpdateWebinarStatus(bool? streaming, string description)
        {
           
        }

        /// <summary>
        /// Hands subscriptions straight to the webinar label's MouseClick, so handlers run only on
        /// clicks on that label, which starts hidden.
        /// </summary>
        public event MouseEventHandler WebinarClick
        {
            add { lbWebinarStatus.MouseClick += value; }
            remove { lbWebinarStatus.MouseClick -= value; }
        }
    }
}
