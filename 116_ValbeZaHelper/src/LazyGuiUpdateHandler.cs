using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins.Tasks;
using System;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Sealed, so Dispose needs no virtual Dispose(bool) pattern.
    /// </summary>
    public sealed class LazyGuiUpdateHandler : IDisposable
    {
        private readonly Control control;
        /// <summary>
        /// Returns a Task so the refresh can run asynchronously without blocking the UI thread.
        /// </summary>
        private readonly Func<Task> refreshAction;
        private readonly bool isSingleActionInstanceRun;
        
        private SingleTaskExecutePattern<object> executePattern;
        private bool isDisposed;
        private bool isRefreshNeeded;

        public bool IsRefreshNeeded
        {
            get { return default(bool); }
            private set
            {
            }
        }

        /// <summary>
        /// isSingleActionInstanceRun defaults to false when callers omit it.
        /// </summary>
        public LazyGuiUpdateHandler(Control control, Func<Task> refreshAction, bool isSingleActionInstanceRun = false)
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// force defaults to false.
        /// </summary>
        public void RequestRefresh(bool force = false)
        {
        }

        private void OnControlStateChanged(object sender, EventArgs e)
        {
        }

        private void RefreshIfNeeded()
        {
        }

        private Task RunRefreshAsync()
        {
            return null;
        }

        private async Task<object> ExecuteRefreshAsync()
        {
            return null;
        }
    }
}
