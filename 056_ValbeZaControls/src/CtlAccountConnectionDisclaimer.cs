/*
 * A user control that shows disclaimer text for connecting an account in a rich text box, with
 * Agreed and Cancel buttons that start hidden. The constructor sets the text and hooks link
 * clicks, which open only absolute http or https addresses. OnLoad then appends the provider's
 * further terms from resources and follows the application theme for its back colour. With the
 * buttons shown, Agreed and Cancel call EndDialog with OK or Cancel.
 */
#region Using

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Controls.Properties;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ValbeZa.Controls
{
	public sealed class CtlAccountConnectionDisclaimer : AlroniaBaseUserControl
	{
        private IContainer components;
        private AlroniaRichTextBox txtText;
        private NButton butYes;
        private NButton butNo;
        private Panel pnlDisclaimer;

        private bool _showButtons;

        /// <summary>
        /// Whether the control shows its own Agreed and Cancel buttons, which then close the dialog it stands in.
        /// </summary>
        public bool ShowButtons
        {
            get { return _showButtons; }
            // The chained assignment gives the field and both buttons the same value.
            set { _showButtons = butYes.Visible = butNo.Visible = value; }
        }
        /// <summary>
        /// standard constructor
        /// </summary>
        /// <param name="text"></param>
        public CtlAccountConnectionDisclaimer([Localizable(true)] string text)
        {
            InitializeComponent();
            txtText.Text = text;

            txtText.LinkClicked += BtnDisclaimerInfo_OnLinkClicked;
        }

        private void BtnDisclaimerInfo_OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            // Link text that is not an absolute URI is ignored, and so are other schemes such as
            // file or mailto, so only web addresses reach Process.Start.
            if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri))
                return;
            if (uri.Scheme == "http" || uri.Scheme == "https")
                Process.Start(uri.AbsoluteUri);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Held in a variable so it can be both subscribed and run once below, which sets the
            // first back colour before any theme change.
            var themeChanged = new EventHandler((sender, args) =>
            {
                BackColor = ValbeZa.UserCode.Core.Instance.Theme.GetColor(ENColorTypes.ColBackground);

                this.Invalidate();
            });
            ValbeZa.UserCode.Core.Instance.ThemeChanged += themeChanged;

            // Runs after the constructor has set the text, so the extra terms come after that
            // text.
            this.SetText(Resources.DialogAccountProviderDisclaimerExtra);

            themeChanged(this, EventArgs.Empty);
        }

        #region Events

        private void ButYes_OnClick(object sender, EventArgs e)
        {
            // The picture box is hidden even when ShowButtons is false; only closing the dialog
            // depends on it.
            ApplicationWindow.Instance.AbsoluteMiddleCenterPictureBox.Visible = false;

            if (this.ShowButtons)
            {
                OnOK();
            }
        }

        private void ButNo_OnClick(object sender, EventArgs e)
        {
            if (this.ShowButtons)
            {
                OnCancel();
            }
        }

        private void OnOK()
        {
            EndDialog(DialogResult.OK);
        }

        private void OnCancel()
        {
            EndDialog(DialogResult.Cancel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Methods
        /// <summary>
        /// Puts the account provider's further terms below the text the control was made with.
        /// </summary>
        private void SetText(string extra)
        {
            // For example, "A" with extra "B" gives "A", a blank line, then "B"; with no text yet,
            // the extra stands alone.
            txtText.Text = string.IsNullOrEmpty(txtText.Text) ? extra : txtText.Text + Environment.NewLine + Environment.NewLine + extra;
        }

        /// <summary>
        /// Both buttons start hidden and carry DialogResult.None, so closing goes only through
        /// their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlDisclaimer = new System.Windows.Forms.Panel();
            butNo = new NButton();
            butYes = new NButton();
            txtText = new AlroniaRichTextBox(components);
            pnlDisclaimer.SuspendLayout();
            SuspendLayout();
            // 
            // pnlDisclaimer
            // 
            pnlDisclaimer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pnlDisclaimer.Controls.Add(butNo);
            pnlDisclaimer.Controls.Add(butYes);
            pnlDisclaimer.Controls.Add(txtText);
            pnlDisclaimer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlDisclaimer.Location = new System.Drawing.Point(0, 0);
            pnlDisclaimer.Name = "pnlDisclaimer";
            pnlDisclaimer.Size = new System.Drawing.Size(475, 126);
            pnlDisclaimer.TabIndex = 0;
            // 
            // butNo
            // 
            butNo.BusyCursor = false;
            butNo.ControlBackgroundColor = System.Drawing.Color.Transparent;
            butNo.DialogResult = System.Windows.Forms.DialogResult.None;
            butNo.Image = null;
            butNo.Location = new System.Drawing.Point(357, 85);
            butNo.MinimumSize = new System.Drawing.Size(100, 24);
            butNo.Name = "butNo";
            butNo.Size = new System.Drawing.Size(90, 22);
            butNo.TabIndex = 2;
            butNo.Text = "Cancel";
            butNo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            butNo.VisualStyle = Nevron.UI.WinForm.Controls.ENVisualStyle.LiveTile;
            butNo.XPFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            butNo.Visible = false;
            butNo.Click += ButNo_OnClick;
            // 
            // butYes
            // 
            butYes.BusyCursor = false;
            butYes.ControlBackgroundColor = System.Drawing.Color.Transparent;
            butYes.DialogResult = System.Windows.Forms.DialogResult.None;
            butYes.Image = null;
            butYes.Location = new System.Drawing.Point(264, 85);
            butYes.MinimumSize = new System.Drawing.Size(100, 24);
            butYes.Name = "butYes";
            butYes.Size = new System.Drawing.Size(90, 22);
            butYes.TabIndex = 1;
            butYes.Text = "Agreed";
            butYes.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            butYes.VisualStyle = Nevron.UI.WinForm.Controls.ENVisualStyle.LiveTile;
            butYes.XPFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            butYes.Visible = false;
            butYes.Click += ButYes_OnClick;
            // 
            // txtText
            // 
            txtText.BackColor = System.Drawing.Color.Transparent;
            txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtText.DetectUrls = false;
            txtText.Dock = System.Windows.Forms.DockStyle.Top;
            txtText.Location = new System.Drawing.Point(0, 0);
            txtText.Name = "txtText";
            txtText.Size = new System.Drawing.Size(475, 85);
            txtText.TabIndex = 5;
            txtText.Text = "";
            // 
            // CtlAccountConnectionDisclaimer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlDisclaimer);
            Name = "CtlAccountConnectionDisclaimer";
            Size = new System.Drawing.Size(475, 126);
            pnlDisclaimer.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
	}
}
