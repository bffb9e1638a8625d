/*
 * Shows the network's latest ping result in the status bar: "-" before any answer, "offline" with
 * the error as tooltip, or the round trip in milliseconds. The constructor subscribes to the
 * core's network status, copies each answer and hands it to the handler on the UI thread when a
 * handle exists. The handler keeps the last answer and redraws only while the control is shown; a
 * timer redraws the same answer repeatedly, and ShowNetworkStatus redraws at once, so answers that
 * arrive while hidden are not lost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Plugins.ValbeZaEnvironment;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class NetworkStatusControl : StatusBarControlBase
    {
        #region members
        private readonly Color defaltBackColor;
        private readonly AlroniaStatusBar parent;
        private PingStatusEventArgs lastPingStatus;
        /// <summary>
        /// Set only by Show/HideNetworkStatus and checked before every redraw; separate from the
        /// control's Visible property.
        /// </summary>
        private bool visible;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label durationLabel;
        private System.Windows.Forms.Timer networkStatusCheckTimer;
        private System.Windows.Forms.FlowLayoutPanel statusBarLayout;
        private System.Windows.Forms.ToolTip statusToolTip;
        private System.Windows.Forms.Label captionLabel;
        #endregion members

        #region constructor
        public NetworkStatusControl(AlroniaStatusBar statusBar)
        {
            this.parent = statusBar;
            InitializeComponent();
            // Read after InitializeComponent, so the designer's back colour is what an empty or
            // fast result restores.
            defaltBackColor = BackColor;
            // The core's environment description pings the network and reports each answer.
            var networkStatus = statusBar.Core?.EnvDesc?.NetworkStatus;
            if (networkStatus != null)
                networkStatus.PingStatusChanged += (sender, e) =>
                {
                    // The core's interface carries its own copy of the ping answer.
                    var status = e.Error != null ? new PingStatusEventArgs(e.Error) : new PingStatusEventArgs(e.RoundtripTime);
                    // BeginInvoke needs a window handle; before one exists the handler runs
                    // directly on the raising thread.
                    if (IsHandleCreated && InvokeRequired)
                        BeginInvoke(new EventHandler<PingStatusEventArgs>(ValbeZaEnvironment_IPv4NetworkStatusChanged), sender, status);
                    else
                        ValbeZaEnvironment_IPv4NetworkStatusChanged(sender, status);
                };
            networkStatusCheckTimer.Start();
        }
        #endregion constructor

        #region public methods

        /// <summary>
        /// Displays the Network Status Controls (Label and Timer)
        /// </summary>
        public void ShowNetworkStatus()
        {
            statusBarLayout.Visible = true;
            this.visible = true;

            // Draws the answer received while hidden, or "-" if none has arrived yet.
            UpdateNetworkStatusState(lastPingStatus);
        }

        /// <summary>
        /// Hides the Network Status Controls (Label and Timer)
        /// </summary>
        public void HideNetworkStatus()
        {
            statusBarLayout.Visible = false;
            this.visible = false;
        }


        #endregion public methods

        #region event listeners

        private void ValbeZaEnvironment_IPv4NetworkStatusChanged(object sender, PingStatusEventArgs e)
        {
            // Store the last state (in case the control is currently invisible and show it later)
            lastPingStatus = e;


            if (this.visible)
                UpdateNetworkStatusState(lastPingStatus);
        }

        /// <summary>
        /// Redraws the stored answer; UpdateNetworkStatusState returns early while hidden.
        /// </summary>
        private void networkStatusCheckTimer_Tick(object sender, EventArgs e)
        {
            UpdateNetworkStatusState(lastPingStatus);
        }

        #endregion event listeners

        private void UpdateNetworkStatusState(PingStatusEventArgs pingStatus)
        {
            if (!visible)
                return;

            if (pingStatus == null)
            {
                durationLabel.Text = "-";
                BackColor = defaltBackColor;
                statusToolTip.SetToolTip(durationLabel, null);
            }
            else if (pingStatus.Error != null)
            {
                durationLabel.Text = "offline";
                BackColor = Color.LightCoral;
                statusToolTip.SetToolTip(durationLabel, pingStatus.Error.Message);
            }
            else
            {
                // The cast truncates: a round trip of 123.7 ms shows as "123 ms".
                durationLabel.Text = (int)pingStatus.RoundtripTime.TotalMilliseconds + " ms";
                // A round trip of half a second or more is shown as a slow network.
                BackColor = pingStatus.RoundtripTime.TotalMilliseconds >= 500 ? Color.Khaki : defaltBackColor;
                // Clearing the tooltip here drops an error message left from an earlier offline
                // state.
                statusToolTip.SetToolTip(durationLabel, null);
            }
        }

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
