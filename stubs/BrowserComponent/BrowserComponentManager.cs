// Stand-in for the browser component plug-in (111, ValbeZa.BrowserComponent), whose engine (CefSharp) no
// registry serves. The core creates it at the start like any main plug-in; its browsers are TextBrowser
// controls: they load the page over HTTP and show its text, with no rendering, scripts or cookies.
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.BrowserComponent
{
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
            var browser = new TextBrowser(this);
            _browsers.Add(browser);
            browser.Disposed += (sender, e) => _browsers.Remove(browser);
            if (uri != null)
                browser.Navigate(uri);
            return browser;
        }

        public IBrowserComponent CreateDefaultBrowser()
        {
            return CreateBrowser();
        }

        public IBrowserComponent CreateBrowserWithHtml(string htmlString)
        {
            var browser = CreateBrowser();
            browser.LoadHtml(htmlString);
            return browser;
        }
    }
}
