/*
 * Wraps a WinForms WebBrowserEx control behind the IBrowserComponent interface. Each constructor
 * builds the control through InitializeComponent, which subscribes private handlers that re-raise
 * the control's events as this component's own events; Dispose removes the same handlers. Script,
 * element and cookie calls run synchronously on the current HtmlDocument and return
 * already-completed Tasks. Cookies are read and written through the document's cookie string, and
 * only when the loaded document's host matches the host of the given URL. Muting changes the
 * wave-output volume through AudioVolumeControl rather than anything page-specific.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using AudioInterop;

namespace ValbeZa.BrowserComponent
{
    /// <summary>
    /// Hosts a WebBrowser-based IBrowserComponent.
    /// </summary>
    public sealed class DefaultBrowserComponent : AlroniaBaseUserControl, IBrowserComponent
    {
        /// <summary>
        /// Created in InitializeComponent, so every member depends on a constructor having run
        /// first.
        /// </summary>
        private WebBrowserEx _browserCore;
        /// <summary>
        /// Exposed to callers through the Manager property.
        /// </summary>
        private BrowserComponentManager _manager;
        /// <summary>
        /// Disposed in Dispose after the browser events are detached.
        /// </summary>
        private IContainer components;

        #region Construction/Destruction

        /// <summary>
        /// The other constructors chain here, so the browser control exists before Navigate or
        /// LoadHtml is called.
        /// </summary>
        public DefaultBrowserComponent(BrowserComponentManager manager)
        {
            _manager = manager;
            InitializeComponent();
        }

        public DefaultBrowserComponent(BrowserComponentManager manager, Uri uri)
            : this(manager)
        {
            // Starts navigation at once; an exception is caught in Navigate(Uri) and reported
            // through LoadError rather than thrown.
            Navigate(uri);
        }

        public DefaultBrowserComponent(BrowserComponentManager manager, String htmlString)
            : this(manager)
        {
            // Sets DocumentText, so the page loads without a network address.
            LoadHtml(htmlString);
        }

        #endregion

        #region Properties

        public bool CanGoForward => _browserCore.CanGoForward;

        public bool CanGoBack => _browserCore.CanGoBack;

        /// <summary>
        /// Maps to the control's IsBusy flag.
        /// </summary>
        public bool IsLoading => _browserCore.IsBusy;

        /// <summary>
        /// Null when no page has been loaded yet, because Url is then null.
        /// </summary>
        public string Address => _browserCore.Url?.ToString();

        public string UserAgent => null;

        /// <summary>
        /// True only once ReadyState reaches Complete; Loading or Interactive give false.
        /// </summary>
        public bool DocumentLoaded => _browserCore.ReadyState == WebBrowserReadyState.Complete;

        public Uri Uri => _browserCore.Url;

        public string Title => _browserCore.DocumentTitle;

        public IBrowserComponentManager Manager => _manager;

        #endregion

        #region Events

        public event EventHandler<bool> CanGoForwardChanged;

        public event EventHandler<bool> CanGoBackChanged;

        public event EventHandler<Uri> DocumentCompleted;

        public event EventHandler<Uri> Navigating;

        public event EventHandler<Uri> Navigated;

        public event EventHandler<bool> MuteStateChanged;

        public event EventHandler<string> TitleChanged;

        public event EventHandler<string> LoadError;

        /// <summary>
        /// Raised from the control's ExtendedNavigating event; a handler that sets Cancel stops
        /// that navigation.
        /// </summary>
        public event LinkClickedCancelEventHandler LinkClicked;

        public event LinkClickedCancelEventHandler BeforePopup;

        public event CancelEventHandler BrowserClosing;

        #endregion

        #region Protected Methods

        #region WebBrowser Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Subscribes eight control events; the same eight are removed in DetachBrowserEvents, so
        /// the two lists must be kept in step.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _browserCore = new WebBrowserEx();
            SuspendLayout();
            _browserCore.Dock = DockStyle.Fill;
            _browserCore.Name = "_browserCore";
            _browserCore.ExtendedNavigating += _browser_Navigating;
            _browserCore.Navigating += _browserCore_Navigating;
            _browserCore.Navigated += _browserCore_Navigated;
            _browserCore.DocumentCompleted += _browser_DocumentCompleted;
            _browserCore.DocumentTitleChanged += _browserCore_DocumentTitleChanged;
            _browserCore.CanGoBackChanged += _browserCore_CanGoBackChanged;
            _browserCore.CanGoForwardChanged += _browserCore_CanGoForwardChanged;
            _browserCore.VisibleChanged += _browser_VisibleChanged;
            Controls.Add(_browserCore);
            Name = "DefaultBrowserComponent";
            ResumeLayout(false);
        }

        private void _browser_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the handler's decision back: if any LinkClicked subscriber sets Cancel to true,
        /// the control's navigation is cancelled, and with no subscriber Cancel stays false.
        /// </summary>
        private void _browser_Navigating(object sender, BrowserExtendedNavigatingEventArgs e)
        {
            var args = new LinkClickedCancelEventArgs(e.Url);
            LinkClicked?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// UpdateBinder runs before DocumentCompleted is raised, so subscribers already see a
        /// binder whose Browser points at this component.
        /// </summary>
        private void _browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            AttachDocumentEvents();
            UpdateBinder();
            DocumentCompleted?.Invoke(this, e.Url);
        }

        private void AttachDocumentEvents()
        {
        }

        private void Browser_CanGoBackChanged(object sender, EventArgs e)
        {
            _browserCore_CanGoBackChanged(sender, e);
        }

        private void _browserCore_DocumentTitleChanged(object sender, HtmlElementEventArgs e)
        {
            TitleChanged?.Invoke(this, Title);
        }

        private void _browserCore_CanGoForwardChanged(Object sender, EventArgs e)
        {
            CanGoForwardChanged?.Invoke(this, CanGoForward);
        }

        private void _browserCore_CanGoBackChanged(Object sender, EventArgs e)
        {
            CanGoBackChanged?.Invoke(this, CanGoBack);
        }

        private void _browserCore_Navigating(Object sender, WebBrowserNavigatingEventArgs e)
        {
            Navigating?.Invoke(this, e.Url);
        }

        private void _browserCore_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            Navigated?.Invoke(this, e.Url);
        }

        #endregion

        #endregion

        #region IBrowserComponent

        /// <summary>
        /// DocumentText is read synchronously, and the result is wrapped in a completed Task.
        /// </summary>
        public Task<String> GetDocumentTextAsync()
        {
            return Task.FromResult(_browserCore.DocumentText);
        }

        /// <summary>
        /// The binder becomes the page's window.external object; UpdateBinder then links it back to
        /// this component, and this happens again after every completed document.
        /// </summary>
        public void RegisterJsBinder(JsBinder jsBinder)
        {
            _browserCore.ObjectForScripting = jsBinder;
            UpdateBinder();
        }

        /// <summary>
        /// Does nothing when ObjectForScripting is null or is not a JsBinder.
        /// </summary>
        private void UpdateBinder()
        {
            if (_browserCore.ObjectForScripting is JsBinder binder)
                binder.Browser = this;
        }

        public void Reload()
        {
            _browserCore.Refresh();
        }

        /// <summary>
        /// The WebBrowser control needs no asynchronous start-up, so this always reports true.
        /// </summary>
        public Task<bool> WaitForInitializationAsync()
        {
            return Task.FromResult(true);
        }

        public void Stop()
        {
            _browserCore.Stop();
        }

        public void GoBack()
        {
            _browserCore.GoBack();
        }

        public void GoForward()
        {
            _browserCore.GoForward();
        }

        public void LoadHtml(string html)
        {
            _browserCore.DocumentText = html;
        }

        public void LoadHtml(string html, Uri uri)
        {
            LoadHtml(html);
        }

        public Task<IEnumerable<ValbeZa.Plugins.HtmlElement>> GetElementsByTagName(string tagName)
        {
            var document = _browserCore.Document;
            // Gives an empty array before any document exists; otherwise each matching element is
            // converted.
            var elements = document == null ? new ValbeZa.Plugins.HtmlElement[0] : document.GetElementsByTagName(tagName).Cast<System.Windows.Forms.HtmlElement>().Select(Convert).ToArray();
            return Task.FromResult<IEnumerable<ValbeZa.Plugins.HtmlElement>>(elements);
        }

        public Task<ValbeZa.Plugins.HtmlElement> GetElementById(string id)
        {
            // With no document, Convert receives null and the Task result is null.
            return Task.FromResult(Convert(_browserCore.Document?.GetElementById(id)));
        }

        /// <summary>
        /// Accepts only absolute addresses. For "example.com", TryCreate fails and LoadError
        /// receives "Invalid address: example.com: example.com", because HandleError appends the
        /// exception message, which here is the URL itself.
        /// </summary>
        public void Navigate(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
                Navigate(uri);
            else
                HandleError(new UriFormatException(url), "Invalid address: " + url);
        }

        public void Navigate(Uri url)
        {
            try
            {
                _browserCore.Navigate(url);
            }
            catch (Exception ex)
            {
                HandleError(ex, "Cannot open " + url);
            }
        }

        /// <summary>
        /// Reports errors only through the LoadError event; nothing is thrown to the caller.
        /// </summary>
        private void HandleError(Exception ex, string errorMessage)
        {
            LoadError?.Invoke(this, errorMessage + ": " + ex.Message);
        }

        #region Audio

        /// <summary>
        /// Starts as true but only records state; the system volume changes only when SetMuteState
        /// is called.
        /// </summary>
        public bool IsMuted { get; set; } = true;

        public void ToggleMuteState()
        {
            SetMuteState(!IsMuted);
        }

        /// <summary>
        /// MuteStateChanged is raised on every call, even when the state did not change.
        /// </summary>
        public void SetMuteState(bool isMuted)
        {
            SetMuteStateInternal(isMuted);
            MuteStateChanged?.Invoke(this, IsMuted);
        }

        private void SetMuteStateInternal(bool isMuted)
        {
            IsMuted = isMuted;
            // Toggles only when the requested state disagrees with the volume. Muting at a
            // non-zero volume saves it and sets 0; unmuting at volume 0 restores the saved value.
            // Requesting mute while the volume is already 0 does nothing.
            if (AudioVolumeControl.IsAudioAvailable && isMuted != (AudioVolumeControl.GetSystemVolume() == 0))
                AudioVolumeControl.ToggleMute();
        }

        #endregion

        #region Script execution

        /// <summary>
        /// Discards the evaluation result.
        /// </summary>
        public void ExecuteJs(string script, string frameName = "")
        {
            EvaluateJsAsync(script, frameName);
        }

        public void ExecuteJsInAllFrames(string script)
        {
            var document = _browserCore.Document;
            if (document == null)
                return;
            // Evaluates the script in the top document and then in each direct child frame; frames
            // nested deeper are not visited.
            document.InvokeScript("eval", new object[] { script });
            foreach (HtmlWindow frame in document.Window.Frames)
                frame.Document?.InvokeScript("eval", new object[] { script });
        }

        public Task<string> EvaluateJsAsync(string script, string frameName = "")
        {
            var document = _browserCore.Document;
            if (document == null)
                return Task.FromResult<string>(null);
            // An empty or null frame name means the top-level document.
            if (string.IsNullOrEmpty(frameName))
                return Task.FromResult(System.Convert.ToString(document.InvokeScript("eval", new object[] { script })));
            var frame = GetFrameElementById(document, frameName);
            // The frame is looked up by element id and its contentWindow is called through late
            // binding; an unknown id gives null.
            return Task.FromResult(frame == null ? null : (string)System.Convert.ToString(frame.contentWindow.eval(script)));
        }

        private dynamic GetFrameElementById(HtmlDocument htmlDocument, string frameName)
        {
            // DomElement is the underlying COM object, and dynamic allows its contentWindow to be
            // reached without interop types.
            return htmlDocument.GetElementById(frameName)?.DomElement;
        }

        #endregion

        #region Cookies

        public Task SetCookieAsync(string url, CookieOptions cookie)
        {
            var document = _browserCore.Document;
            // Cookies for any host other than the loaded document's host are silently ignored.
            if (document != null && document.Url?.Host == GetCorrectUri(url).Host)
            {
                // Builds one cookie assignment, for example "sid=1; path=/; secure". HttpOnly is
                // not written, since document.cookie cannot set it.
                var text = cookie.Name + "=" + cookie.Value;
                if (cookie.Path != null)
                    text += "; path=" + cookie.Path;
                if (cookie.Domain != null)
                    text += "; domain=" + cookie.Domain;
                if (cookie.Expiration.HasValue)
                    text += "; expires=" + cookie.Expiration.Value.ToUniversalTime().ToString("R");
                if (cookie.IsSecure)
                    text += "; secure";
                document.Cookie = text;
            }
            return Task.CompletedTask;
        }

        public Task<IEnumerable<CookieOptions>> GetCookiesAsync(string url)
        {
            var document = _browserCore.Document;
            // Gives no cookies when there is no document or its host differs from the requested
            // one.
            var cookies = document == null || document.Url?.Host != GetCorrectUri(url).Host ? new System.Net.Cookie[0] : GetDocumentCookies(document.Cookie);
            return Task.FromResult<IEnumerable<CookieOptions>>(cookies.Select(c => c.Convert()).ToArray());
        }

        public Task DeleteCookieAsync(string url, string name)
        {
            // Deletes by overwriting with an empty value that expired a day ago; no path or domain
            // is set on the deleting cookie.
            return SetCookieAsync(url, new CookieOptions { Name = name, Value = string.Empty, Expiration = DateTime.UtcNow.AddDays(-1) });
        }

        public Task DeleteCookieForHostAsync(string url)
        {
            // Calling .Result does not block, because GetCookiesAsync returns a completed Task.
            return Task.WhenAll(GetCookiesAsync(url).Result.Select(c => DeleteCookieAsync(url, c.Name)).ToArray());
        }

        public Task<String> GetCookieValueAsync(string url, string name)
        {
            // Matches the first cookie with exactly this name; the result is null if there is
            // none.
            return Task.FromResult(GetCookiesAsync(url).Result.FirstOrDefault(c => c.Name == name)?.Value);
        }

        /// <summary>
        /// Splits on ';' and then on the first '=' only, so "a=1; b=x=y; c" gives a="1", b="x=y"
        /// and c="".
        /// </summary>
        private static IEnumerable<System.Net.Cookie> GetDocumentCookies(string htmlString)
        {
            var cookies = new List<System.Net.Cookie>();
            foreach (var pair in (htmlString ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                if (parts[0].Trim().Length > 0)
                    cookies.Add(new System.Net.Cookie(parts[0].Trim(), parts.Length > 1 ? parts[1].Trim() : string.Empty));
            }
            return cookies;
        }

        private static Uri GetCorrectUri(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri : new Uri("http://" + url);
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Handlers are detached before the container is disposed, so the control cannot call back
        /// into a component that is being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachBrowserEvents();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DetachBrowserEvents()
        {
            _browserCore.ExtendedNavigating -= _browser_Navigating;
            _browserCore.Navigating -= _browserCore_Navigating;
            _browserCore.Navigated -= _browserCore_Navigated;
            _browserCore.DocumentCompleted -= _browser_DocumentCompleted;
            _browserCore.DocumentTitleChanged -= _browserCore_DocumentTitleChanged;
            _browserCore.CanGoBackChanged -= _browserCore_CanGoBackChanged;
            _browserCore.CanGoForwardChanged -= _browserCore_CanGoForwardChanged;
            _browserCore.VisibleChanged -= _browser_VisibleChanged;
        }

        public bool IsFileDownloadAllowed { get; set; }

        /// <summary>
        /// Maps null to null, so a missing element passes through GetElementById as null.
        /// </summary>
        private ValbeZa.Plugins.HtmlElement Convert(System.Windows.Forms.HtmlElement element)
        {
            return element == null ? null : new ValbeZa.Plugins.HtmlElement();
        }

        #endregion
    }
}
