// Stand-in for the browser component plug-in's browser (111, CefSharp not served): a read-only text box that
// loads the page over HTTP and shows its text without the tags. Scripts, cookies and history stand nowhere:
// their calls do nothing and their queries come back empty.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.BrowserComponent
{
    public sealed class TextBrowser : AlroniaBaseUserControl, IBrowserComponent
    {
        private readonly BrowserComponentManager _manager;
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private string _html = string.Empty;

        public TextBrowser(BrowserComponentManager manager)
        {
            _manager = manager;
            Controls.Add(_text);
        }

        public IBrowserComponentManager Manager => _manager;
        public bool IsMuted { get; set; } = true;
        public bool CanGoForward => false;
        public bool CanGoBack => false;
        public bool IsLoading { get; private set; }
        public string Address => Uri?.ToString();
        public string Title { get; private set; }
        public string UserAgent => null;
        public bool DocumentLoaded { get; private set; }
        public Uri Uri { get; private set; }

        public event EventHandler<bool> CanGoForwardChanged;
        public event EventHandler<bool> CanGoBackChanged;
        public event EventHandler<Uri> DocumentCompleted;
        public event EventHandler<Uri> Navigating;
        public event EventHandler<Uri> Navigated;
        public event EventHandler<bool> MuteStateChanged;
        public event EventHandler<string> TitleChanged;
        public event EventHandler<string> LoadError;
        public event LinkClickedCancelEventHandler LinkClicked;
        public event LinkClickedCancelEventHandler BeforePopup;

        public Task<string> GetDocumentTextAsync() => Task.FromResult(_html);

        public void Navigate(string url) => Navigate(new Uri(url));

        public async void Navigate(Uri url)
        {
            Uri = url;
            IsLoading = true;
            DocumentLoaded = false;
            Navigating?.Invoke(this, url);
            try
            {
                using (var client = new WebClient())
                    Show(await client.DownloadStringTaskAsync(url));
                Navigated?.Invoke(this, url);
            }
            catch (WebException e)
            {
                _text.Text = e.Message;
                LoadError?.Invoke(this, e.Message);
            }
            IsLoading = false;
            DocumentLoaded = true;
            DocumentCompleted?.Invoke(this, url);
        }

        public void LoadHtml(string html)
        {
            Show(html);
            DocumentLoaded = true;
        }

        private void Show(string html)
        {
            _html = html;
            var title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value) : null;
            var body = Regex.Replace(html, "<(script|style|title)[^>]*>.*?</\\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            body = Regex.Replace(body, "<(br|p|li|h[1-6]|tr|div)\\b[^>]*>", Environment.NewLine, RegexOptions.IgnoreCase);
            _text.Text = WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", string.Empty)).Trim();
            TitleChanged?.Invoke(this, Title);
        }

        public void Reload()
        {
            if (Uri != null)
                Navigate(Uri);
        }

        public void Stop() { }
        public void GoBack() { }
        public void GoForward() { }
        public void ToggleMuteState() => MuteStateChanged?.Invoke(this, IsMuted = !IsMuted);
        public Task<IEnumerable<ValbeZa.Plugins.HtmlElement>> GetElementsByTagName(string tagName) => Task.FromResult<IEnumerable<ValbeZa.Plugins.HtmlElement>>(new ValbeZa.Plugins.HtmlElement[0]);
        public Task<ValbeZa.Plugins.HtmlElement> GetElementById(string id) => Task.FromResult<ValbeZa.Plugins.HtmlElement>(null);
        public void ExecuteJs(string script, string frameName = null) { }
        public void ExecuteJsInAllFrames(string script) { }
        public void RegisterJsBinder(JsBinder jsBinder) => jsBinder.Browser = this;
        public Task<string> EvaluateJsAsync(string script, string frameName = null) => Task.FromResult<string>(null);
        public Task<bool> WaitForInitializationAsync() => Task.FromResult(true);
        public Task SetCookieAsync(string url, CookieOptions cookie) => Task.CompletedTask;
        public Task<string> GetCookieValueAsync(string url, string name) => Task.FromResult<string>(null);
        public Task<IEnumerable<CookieOptions>> GetCookiesAsync(string url) => Task.FromResult<IEnumerable<CookieOptions>>(new CookieOptions[0]);
        public Task DeleteCookieAsync(string url, string name) => Task.CompletedTask;
        public Task DeleteCookieForHostAsync(string url) => Task.CompletedTask;
    }
}
