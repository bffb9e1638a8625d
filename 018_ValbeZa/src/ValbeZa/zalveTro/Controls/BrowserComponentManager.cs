using System;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using static ValbeZa.UserInterface.Controls.FormMessageBox;

namespace ValbeZa.zalveTro.Controls
{
    /// <summary>
    /// Creates the shop's browsers through the core's browser plug-in.
    /// </summary>
    internal static class BrowserComponentManager
    {
        /// <summary>
        /// A browser showing the url, or null (logged) when no browser plug-in is loaded.
        /// </summary>
        public static Task<IBrowserComponent> NewBrowserComponent(string owner, string url, FormQuestion.ButtonChoices choices, string[] customOptions = null)
        {
            var manager = Core.Instance?.BrowserManager;
            if (manager == null)
            {
                Log.Warn(owner + ": no browser to show " + url, null);
                return Task.FromResult<IBrowserComponent>(null);
            }
            return Task.FromResult(manager.CreateBrowser(new Uri(url)));
        }
    }
}
