/*
 * Shows one server message in a pane, with three buttons along the bottom. The message's web page
 * is shown when it has an http or https address, otherwise its HTML, in a browser borrowed from
 * the core. Construction gets the browser and hooks its link clicks. OnLoad then localizes,
 * themes, docks the browser, loads content, sets the caption and places the buttons, in that
 * order. Links never navigate inside the pane, and disposal unhooks and disposes the browser.
 */
#region Using directives

using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using Nevron.UI;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Core.AlroniaMessagesViewer
{
    internal class CtlMessage : AlroniaBaseUserControl
    {
        private readonly IBrowserComponent _browserComponent;
        // ReSharper disable once NotAccessedField.Local
        private readonly IServerMessage _message;

        private readonly ICore _core;

        private bool _browserInitialized;

        private IContainer components;
        private NButton nButton1;
        private NButton nButton2;
        private NButton nButton3;

        /// <summary>
        /// The browser manager may be absent or return null, so every later use of the browser
        /// first checks _browserComponent or _browserInitialized.
        /// </summary>
        public CtlMessage(ICore core, IServerMessage message)
        {
            _core = core;
            _message = message;
            InitializeComponent();

            // The browser is taken from the core's browser manager and given back in DisposeControl.
            _browserComponent = core.BrowserManager?.CreateBrowser();
            if (_browserComponent != null)
                _browserComponent.LinkClicked += _browserComponent_LinkClicked;
        }

        /// <summary>
        /// Handles link clicks raised by the browser; the event args can cancel the navigation.
        /// A link of the message opens in the user's browser, not in the message.
        /// </summary>
        private void _browserComponent_LinkClicked(object sender, LinkClickedCancelEventArgs e)
        {
            // Cancelling every click keeps the pane on the message. Only http or https links are
            // passed on to the system, so other schemes are dropped.
            e.Cancel = true;
            if (ValidateLink(e.Url))
                Process.Start(e.Url.AbsoluteUri);
        }

        private void UpdateCaption()
        {
            Text = _message.Name;
            if (ControlHost != null)
                ControlHost.Text = _message.Name;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LocalizeLabels();
            HandleThemes();
            // _browserInitialized must be set before ShowContent, which does nothing while it is
            // false.
            _browserInitialized = InitializeBrowserComponents();
            ShowContent();
            UpdateCaption();
            AdjustLayout();
        }

        private void LocalizeLabels()
        {
            nButton1.Text = "Mark as read";
            nButton2.Text = "Open in browser";
            nButton3.Text = "Close";
        }

        private void HandleThemes()
        {
            UpdateColors(this);
        }

        private bool InitializeBrowserComponents()
        {
            if (_browserComponent == null)
                return false;

            // The cast throws if the browser component is not a Control. Docked to fill, the
            // browser takes the area above the 36-pixel bottom padding.
            var browser = (Control)_browserComponent;
            browser.Dock = DockStyle.Fill;
            Controls.Add(browser);
            browser.BringToFront();
            return true;
        }

        /// <summary>
        /// The message's page when it has an address, else its own text.
        /// </summary>
        private void ShowContent()
        {
            if (!_browserInitialized)
                return;

            Uri uri;
            // An address that fails to parse or is not http or https falls back to HTML: a
            // MessageWrapper's body if it has one, else the message's own Html.
            if (Uri.TryCreate(_message.Url, UriKind.Absolute, out uri) && ValidateLink(uri))
                _browserComponent.Navigate(uri);
            else
                _browserComponent.LoadHtml((_message as AlroniaMainService.MessageWrapper)?.Body?.Html ?? _message.Html);
        }

        /// <summary>
        /// Null, relative and non-web URIs such as file or mailto give false.
        /// </summary>
        private static bool ValidateLink(Uri uri)
        {
            return uri != null && uri.IsAbsoluteUri && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public IServerMessage Message => _message;

        private void CtlMessage_SizeChanged(object sender, EventArgs e)
        {
            AdjustLayout();
        }

        /// <summary>
        /// The buttons stand in a row at the bottom right.
        /// </summary>
        private void AdjustLayout()
        {
            // Worked example at the initial 480x360 size: x starts at 472. Close (75 wide) goes to
            // 397, and x drops to 391. Open in browser (110) goes to 281, then 275. Mark as read
            // (100) goes to 175. All three sit at y 330, inside the bottom padding.
            var x = ClientSize.Width - 8;
            foreach (var button in new[] { nButton3, nButton2, nButton1 })
            {
                x -= button.Width;
                button.Location = new System.Drawing.Point(x, ClientSize.Height - button.Height - 6);
                x -= 6;
            }
            // Open in browser is visible only when the message address passes the same check
            // MiWeb_Click uses.
            nButton2.Visible = ValidateLink(Uri.TryCreate(_message.Url, UriKind.Absolute, out var uri) ? uri : null);
        }

        private void CtlMessage_Paint(object sender, EventArgs e)
        {
            // On any paint where the browser has neither a finished document nor a load in
            // progress, the content is loaded again, so a first load that did not finish is
            // retried.
            if (_browserInitialized && !_browserComponent.DocumentLoaded && !_browserComponent.IsLoading)
                RefreshContent();
        }

        private void RefreshContent()
        {
            ShowContent();
        }

        private void MiWeb_Click(object sender, EventArgs e)
        {
            Uri uri;
            if (Uri.TryCreate(_message.Url, UriKind.Absolute, out uri) && ValidateLink(uri))
                Process.Start(uri.AbsoluteUri);
        }

        public override void OnClosing(ref bool cancel)
        {
            base.OnClosing(ref cancel);
        }

        protected override void DisposeControl(bool disposing)
        {
            // Unhooking first stops the released browser from calling back into this control.
            if (disposing && _browserComponent != null)
            {
                _browserComponent.LinkClicked -= _browserComponent_LinkClicked;
                _browserComponent.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three buttons, anchored bottom-right, and wires them. Mark as read reports
        /// the message to the core's message handler and then closes the pane; Open in browser uses
        /// MiWeb_Click; Close only closes the pane.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            nButton1 = new NButton { Name = "nButton1", Size = new System.Drawing.Size(100, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            nButton2 = new NButton { Name = "nButton2", Size = new System.Drawing.Size(110, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            nButton3 = new NButton { Name = "nButton3", Size = new System.Drawing.Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            nButton1.Click += (s, e) => { _core.MessageHandler.MarkMessageAsReaded(_message); ClosePane(); };
            nButton2.Click += MiWeb_Click;
            nButton3.Click += (s, e) => ClosePane();

            Controls.AddRange(new Control[] { nButton1, nButton2, nButton3 });
            Padding = new Padding(0, 0, 0, 36);
            Name = "CtlMessage";
            Size = new System.Drawing.Size(480, 360);
            SizeChanged += CtlMessage_SizeChanged;
            Paint += CtlMessage_Paint;
        }

        /// <summary>
        /// Only direct children take the colors; controls nested deeper keep their own.
        /// </summary>
        private void UpdateColors(Control control)
        {
            foreach (Control child in control.Controls)
            {
                child.BackColor = control.BackColor;
                child.ForeColor = control.ForeColor;
            }
        }
    }
}
