using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.BrowserComponent
{
    /// <summary>
    /// The browser component plug-in: the core creates it at the start like any main plug-in, and it hands out the
    /// DefaultBrowserComponent browsers and keeps the ones still open.
    /// </summary>
    public sealed class BrowserComponentManager : PluginBaseImpl, IBrowserComponentManager
    {
        private readonly List<IBrowserComponent> _browsers = new List<IBrowserComponent>();

        public override Guid Id
        {
            get { return new Guid("9E2B7C41-5D3A-4F86-B0C2-7A1D6E4F3B58"); }
        }

        public override string Name
        {
            get { return "Browser Component"; }
        }

        public IEnumerable<IBrowserComponent> OpenBrowsers
        {
            get { return _browsers.ToArray(); }
        }

        public IBrowserComponent CreateBrowser(Uri uri = null)
        {
            return Track(uri == null ? new DefaultBrowserComponent(this) : new DefaultBrowserComponent(this, uri));
        }

        public IBrowserComponent CreateDefaultBrowser()
        {
            return CreateBrowser();
        }

        public IBrowserComponent CreateBrowserWithHtml(string htmlString)
        {
            return Track(new DefaultBrowserComponent(this, htmlString));
        }

        private IBrowserComponent Track(DefaultBrowserComponent browser)
        {
            _browsers.Add(browser);
            browser.Disposed += (sender, e) => _browsers.Remove(browser);
            return browser;
        }
    }
}
