using System;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Extensions
{
    public static class BrowserExtensions
    {
        /// <summary>
        /// Completes true on the first loading-state change and false on a load error; whichever
        /// fires first detaches both handlers.
        /// </summary>
        public static Task<bool> NavigateAsync(this IBrowserComponent browser, Uri uri)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            EventHandler<string> onLoadingStateChanged = null;
            EventHandler<Uri> onLoadError = null;

            onLoadingStateChanged = (sender, e) =>
            {
                browser.LoadingStateChanged -= onLoadingStateChanged;
                browser.LoadError -= onLoadError;

                // TrySetResult ignores a second completion if both events fire.
                taskCompletionSource.TrySetResult(true);
            };

            onLoadError = (sender, e) =>
            {
                browser.LoadingStateChanged -= onLoadingStateChanged;
                browser.LoadError -= onLoadError;

                taskCompletionSource.TrySetResult(false);
            };

            // Handlers are attached before GoTo so an event raised during navigation is not
            // missed.
            browser.LoadingStateChanged += onLoadingStateChanged;
            browser.LoadError += onLoadError;

            browser.GoTo(uri);

            return taskCompletionSource.Task;
        }
    }
}
