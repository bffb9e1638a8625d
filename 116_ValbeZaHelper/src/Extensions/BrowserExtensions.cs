/*
 * Wraps IBrowserComponent navigation in a Task by attaching one-shot handlers to DocumentCompleted
 * and LoadError before calling Navigate, so callers can await the load result.
 */
using System;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Extensions
{
    public static class BrowserExtensions
    {
        /// <summary>
        /// Completes true when the document has loaded and false on a load error; whichever
        /// fires first detaches both handlers.
        /// </summary>
        public static Task<bool> NavigateAsync(this IBrowserComponent browser, Uri uri)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // Both delegates are declared as null first so each lambda can refer to the other when
            // detaching.
            EventHandler<Uri> onLoadingStateChanged = null;
            EventHandler<string> onLoadError = null;

            onLoadingStateChanged = (sender, e) =>
            {
                browser.DocumentCompleted -= onLoadingStateChanged;
                browser.LoadError -= onLoadError;

                // TrySetResult ignores a second completion if both events fire.
                taskCompletionSource.TrySetResult(true);
            };

            onLoadError = (sender, e) =>
            {
                browser.DocumentCompleted -= onLoadingStateChanged;
                browser.LoadError -= onLoadError;

                taskCompletionSource.TrySetResult(false);
            };

            // Handlers are attached before Navigate, so a load that finishes during the call is
            // still seen.
            browser.DocumentCompleted += onLoadingStateChanged;
            browser.LoadError += onLoadError;

            browser.Navigate(uri);

            return taskCompletionSource.Task;
        }
    }
}
