/*
 * Hosts a shop web page inside a workspace tab. The browser component is created asynchronously on
 * first show, fills the control, and reports link clicks to a handler. Until that finishes, or if
 * creation returns null, _webBrowser stays null, and disposal checks for that. The saved workspace
 * state adds nothing beyond its plugin identifier.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.UserInterface.Controls;
using static ValbeZa.UserInterface.Controls.FormMessageBox;
using ValbeZa.Controls;
using System.Collections.Generic;
using ValbeZa.Helper;

namespace ValbeZa.zalveTro.Controls
{
    public sealed class CtlShop : AlroniaBaseUserControl, IWorkspaceItem, ICaptionImageProvider
    {
        #region Variables

        /// <summary>
        /// Set only by OnFirstTimeShow and reset to null by DisposeControl.
        /// </summary>
        private IBrowserComponent _webBrowser;

        public int ImageIndex { get; set; } = 0;
        /// <summary>
        /// Reference to the core.
        /// </summary>
        private readonly ICore _core;

        private int savedScrollPos = 0;

        #endregion

        private bool UseImageUrl
        {
            get { return true; }
        }

        #region Constructor, Destructor

        /// <summary>
        /// Only the components container and core are set up here; the browser is built later, on
        /// first show.
        /// </summary>
        public CtlShop(ICore core)
        {
            InitializeComponent();
            _core = core;
        }

        /// <summary>
        /// Yields nothing, so this item has no child workspace items.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { yield break; }
        }

        /// <summary>
        /// Workspace state to save and restore.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Returns a new state object each time without reading the states dictionary.
            return new ShopWorkspaceItemState();
        }


        /// <summary>
        /// The base handling runs before the first await; everything after it continues once the
        /// browser component is ready.
        /// </summary>
        protected async override void OnFirstTimeShow(EventArgs e)
        {
            base.OnFirstTimeShow(e);

            var zalveTroOptions = new string[] { };

            var browserComponent = await BrowserComponentManager.NewBrowserComponent("zalveTro", "http://localhost:5150/shop/google-login-redirect?open_external=shop", FormQuestion.ButtonChoices.Cancel, customOptions: zalveTroOptions);
            // A null result leaves the control empty with no link handler attached.
            if (browserComponent == null)
            {
                return;
            }
            _webBrowser = browserComponent;
            _webBrowser.Dock = DockStyle.Fill;

            _webBrowser.LinkClicked += _webBrowser_LinkClicked;

            // The cast throws if the component is not a Control.
            Controls.Add((Control)_webBrowser);
            savedScrollPos = 1;

        }

        void _webBrowser_LinkClicked(object sender, LinkClickedCancelEventArgs e)
        {
            // The start address opened in OnFirstTimeShow begins with this prefix, so its clicks
            // return here with e.Cancel untouched.
            if (e.Url.AbsoluteUri.StartsWith(zalveTroConstants.LocalSchemeAndAuthority))
            {
                return;
            }

            // The redirect service passes only when IsWhiteLabel is true; the chat site passes in
            // every case. Other addresses keep the Cancel value they arrived with.
            if ((this.IsWhiteLabel() && e.Url.AbsoluteUri.StartsWith("https://api.redirect-service.example/redirect/api")) || e.Url.AbsoluteUri.StartsWith("https://discord.com"))
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// A fixed address that does not depend on ImageIndex.
        /// </summary>
        public Uri GetImageURl()
        {
            return new Uri("http://shop.example/wp-content/uploads/2023/03/horse-se.png");
        }

        /// <summary>
        /// Exceptions are logged, not thrown. The field is nulled, so a repeat call skips the
        /// release.
        /// </summary>
        protected override void DisposeControl(bool disposing)
        {
            try
            {
                if (_webBrowser != null && _webBrowser is Control)
                {
                    ((Control)_webBrowser).Dispose();

                    if (_webBrowser is IDisposable)
                    {
                        ((IDisposable)_webBrowser).Dispose();
                    }
                    _webBrowser = null;
                }


            }
            catch (Exception ex)
            {
                Log.Warn("Error disposing WebBrowser", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Design generated Code
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
