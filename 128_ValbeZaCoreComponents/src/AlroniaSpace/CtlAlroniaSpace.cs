using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AlroniaSpace
{
    /// <summary>
    /// The space's page in a browser of the core's browser manager, with back and forward buttons.
    /// </summary>
    internal sealed class CtlAlroniaSpace : AlroniaBaseUserControl, IWorkspaceItem
    {
        private readonly IBrowserComponent browser;
        private readonly Button backButton = new Button { Text = "<", Width = 30 };
        private readonly Button forwardButton = new Button { Text = ">", Width = 30 };

        public CtlAlroniaSpace(AlroniaSpace plugin)
        {
            this.Text = plugin.Name;
            this.browser = plugin.Core.BrowserManager.CreateBrowser();
            var browserControl = (Control)this.browser;
            browserControl.Dock = DockStyle.Fill;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            bar.Controls.Add(this.backButton);
            bar.Controls.Add(this.forwardButton);
            this.Controls.Add(browserControl);
            this.Controls.Add(bar);
            this.backButton.Click += (sender, e) => this.BackClick?.Invoke(sender, e);
            this.forwardButton.Click += (sender, e) => this.ForwardClick?.Invoke(sender, e);
        }

        public event EventHandler BackClick;

        public event EventHandler ForwardClick;

        public bool? CanGoBack => this.browser.CanGoBack;

        public bool? CanGoForward => this.browser.CanGoForward;

        /// <summary>
        /// The page shown now.
        /// </summary>
        public string Url => this.browser.Address;

        public IEnumerable<IWorkspaceItem> SubItems => Enumerable.Empty<IWorkspaceItem>();

        /// <summary>
        /// The workspace keeps the page shown, so the next start opens it again.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new AlroniaSpaceWorkspaceItemState { IsDefaultCaption = true, Url = this.Url };
        }

        public Task NavigateToAsync(string url)
        {
            var completed = new TaskCompletionSource<bool>();
            EventHandler<Uri> onCompleted = null;
            onCompleted = (sender, uri) =>
            {
                this.browser.DocumentCompleted -= onCompleted;
                completed.TrySetResult(true);
            };
            this.browser.DocumentCompleted += onCompleted;
            this.browser.Navigate(url);
            return completed.Task;
        }

        public void GoBack()
        {
            this.browser.GoBack();
        }

        public void GoForward()
        {
            this.browser.GoForward();
        }
    }
}
