/*
 * Defers a control's refresh until the control has a handle and is visible. RequestRefresh sets a
 * pending flag, and the control's HandleCreated and VisibleChanged events retry it. Once both
 * conditions hold, the flag clears and the refresh action runs on the control's thread. With
 * isSingleActionInstanceRun set, each run goes through a SingleTaskExecutePattern. Dispose unhooks
 * the events and turns later requests into no-ops.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins.Tasks;
using System;

namespace ValbeZa.Helper
{
    public sealed class LazyGuiUpdateHandler : IDisposable
    {
        private readonly Control control;
        private readonly Func<Task> refreshAction;
        private readonly bool isSingleActionInstanceRun;
        
        /// <summary>
        /// Created only when isSingleActionInstanceRun is true; otherwise it stays null, and
        /// RunRefreshAsync never touches it.
        /// </summary>
        private SingleTaskExecutePattern<object> executePattern;
        private bool isDisposed;
        private bool isRefreshNeeded;

        public bool IsRefreshNeeded
        {
            get { return isRefreshNeeded; }
            private set
            {
                isRefreshNeeded = value;
            }
        }

        public LazyGuiUpdateHandler(Control control, Func<Task> refreshAction, bool isSingleActionInstanceRun = false)
        {
            this.control = control;
            this.refreshAction = refreshAction;
            this.isSingleActionInstanceRun = isSingleActionInstanceRun;
            if (isSingleActionInstanceRun)
                executePattern = new SingleTaskExecutePattern<object>();
            // These subscriptions let a refresh requested while the control was hidden, or before
            // its handle existed, run as soon as the control is ready.
            control.HandleCreated += OnControlStateChanged;
            control.VisibleChanged += OnControlStateChanged;
        }

        public void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;
            // The control's events hold delegates to this handler, so removing them ends the
            // control's calls into it.
            control.HandleCreated -= OnControlStateChanged;
            control.VisibleChanged -= OnControlStateChanged;
        }

        /// <summary>
        /// force defaults to false.
        /// </summary>
        /// <summary>
        /// Marks the control for a refresh, which runs now when the control is shown (or when forced) and
        /// otherwise once it is.
        /// </summary>
        public void RequestRefresh(bool force = false)
        {
            if (isDisposed)
                return;
            IsRefreshNeeded = true;
            // Forcing skips the handle and visibility checks in RefreshIfNeeded.
            if (force)
                RunRefreshAsync();
            else
                RefreshIfNeeded();
        }

        private void OnControlStateChanged(object sender, EventArgs e)
        {
            RefreshIfNeeded();
        }

        private void RefreshIfNeeded()
        {
            if (!isDisposed && IsRefreshNeeded && control.IsHandleCreated && control.Visible)
                RunRefreshAsync();
        }

        private Task RunRefreshAsync()
        {
            // The flag is cleared before the run, so a request that arrives while the refresh is
            // running sets it again rather than being lost.
            IsRefreshNeeded = false;
            // Callers in this class ignore the returned task.
            return isSingleActionInstanceRun ? executePattern.ExecuteAsync(ExecuteRefreshAsync) : ExecuteRefreshAsync();
        }

        /// <summary>
        /// Runs the refresh on the control's thread: at once from it, posted from any other.
        /// </summary>
        private async Task<object> ExecuteRefreshAsync()
        {
            if (control.InvokeRequired)
            {
                // The refresh is posted only when the handle exists and the control is not
                // disposed; otherwise it is dropped, and because the flag is already cleared it
                // will not run again until someone requests it. BeginInvoke returns at once, so
                // this task finishes before refreshAction runs.
                if (control.IsHandleCreated && !control.IsDisposed)
                    control.BeginInvoke(new Func<Task>(refreshAction));
                return null;
            }

            await refreshAction();
            return null;
        }
    }
}
