// Stand-in for WebBrowserEx, the extended WinForms web browser control that the browser component (111,
// DefaultBrowserComponent) hosts. Its engine, the system's web browser control, does not run under Mono, so this
// control loads the page over HTTP and shows its text without the tags in a read-only text box. It raises the
// browser's navigation events, keeps the pages it showed for back and forward, and holds the scripting object;
// it has no DOM (Document stays null) and no links to click, so scripts, cookies, page elements and the page's own
// navigations stand nowhere.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class WebBrowserEx : TextBox
    {
        private readonly List<Uri> _history = new List<Uri>();
        private int _current = -1;
        private string _html = string.Empty;
        private WebClient _client;

        public WebBrowserEx()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public Uri Url { get; private set; }
        public string DocumentTitle { get; private set; } = string.Empty;
        public WebBrowserReadyState ReadyState { get; private set; } = WebBrowserReadyState.Uninitialized;
        public bool IsBusy => ReadyState == WebBrowserReadyState.Loading;
        public bool CanGoBack => _current > 0;
        public bool CanGoForward => _current < _history.Count - 1;
        public object ObjectForScripting { get; set; }

        /// <summary>
        /// The page's DOM; this stand-in builds none.
        /// </summary>
        public HtmlDocument Document => null;

        public string DocumentText
        {
            get { return _html; }
            set
            {
                var blank = new Uri("about:blank");
                Url = blank;
                Show(value ?? string.Empty);
                ReadyState = WebBrowserReadyState.Complete;
                DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(blank));
            }
        }

        /// <summary>
        /// Raised before a navigation that the page starts (a link, a frame), with its target and frame; setting
        /// Cancel stops it. The text view has no links to follow, so this stand-in never raises it.
        /// </summary>
        public event EventHandler<BrowserExtendedNavigatingEventArgs> ExtendedNavigating;
        public event WebBrowserNavigatingEventHandler Navigating;
        public event WebBrowserNavigatedEventHandler Navigated;
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        public event HtmlElementEventHandler DocumentTitleChanged;
        public event EventHandler CanGoBackChanged;
        public event EventHandler CanGoForwardChanged;

        public void Navigate(string urlString) => Navigate(new Uri(urlString));

        public void Navigate(Uri url)
        {
            if (Load(url))
            {
                _history.RemoveRange(_current + 1, _history.Count - _current - 1);
                _history.Add(url);
                _current++;
                RaiseHistoryChanged();
            }
        }

        public void GoBack() => Go(-1);

        public void GoForward() => Go(1);

        /// <summary>
        /// Loads the page again (the browser component's Reload). Hidden, not overridden: Mono's controls call
        /// Control.Refresh to repaint (each enable change, as a dialog over the window comes and goes).
        /// </summary>
        public new void Refresh()
        {
            base.Refresh();
            if (Url != null && Url.Scheme != "about")
                Load(Url);
        }

        public void Stop()
        {
            _client?.CancelAsync();
        }

        private void Go(int step)
        {
            var index = _current + step;
            if (index < 0 || index >= _history.Count || !Load(_history[index]))
                return;
            _current = index;
            RaiseHistoryChanged();
        }

        private void RaiseHistoryChanged()
        {
            CanGoBackChanged?.Invoke(this, EventArgs.Empty);
            CanGoForwardChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool Load(Uri url)
        {
            var navigating = new WebBrowserNavigatingEventArgs(url, null);
            Navigating?.Invoke(this, navigating);
            if (navigating.Cancel)
                return false;

            Stop();
            Url = url;
            ReadyState = WebBrowserReadyState.Loading;
            var client = _client = new WebClient();
            client.DownloadStringCompleted += (sender, e) =>
            {
                client.Dispose();
                if (client != _client || e.Cancelled)
                    return;
                if (e.Error == null)
                {
                    Show(e.Result);
                    Navigated?.Invoke(this, new WebBrowserNavigatedEventArgs(url));
                }
                else
                {
                    _html = string.Empty;
                    Text = e.Error.Message;
                }
                ReadyState = WebBrowserReadyState.Complete;
                DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(url));
            };
            client.DownloadStringAsync(url);
            return true;
        }

        private void Show(string html)
        {
            _html = html;
            var title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            DocumentTitle = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value) : string.Empty;
            var body = Regex.Replace(html, "<(script|style|title)[^>]*>.*?</\\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            body = Regex.Replace(body, "<(br|p|li|h[1-6]|tr|div)\\b[^>]*>", Environment.NewLine, RegexOptions.IgnoreCase);
            Text = WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", string.Empty)).Trim();
            DocumentTitleChanged?.Invoke(this, null);
        }
    }

    /// <summary>
    /// A navigation about to start: its target and the frame it opens in (null for the page itself).
    /// </summary>
    public class BrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        public BrowserExtendedNavigatingEventArgs(Uri url, string frame)
        {
            Url = url;
            Frame = frame;
        }

        public Uri Url { get; }
        public string Frame { get; }
    }
}
