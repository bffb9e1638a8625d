using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.BrowserComponent
{
    /// <summary>
    /// Hosts a WebBrowser-based IBrowserComponent.
    /// </summary>
    public sealed class DefaultBrowserComponent : AlroniaBaseUserControl, IBrowserComponent
    {
        /// <summary>
        /// The hosted WinForms browser control that this component wraps and reports events for.
        /// </summary>
        private WebBrowserEx _browserCore;
        /// <summary>
        /// Kept as the concrete manager type; the Manager property exposes the same instance only
        /// through its interface.
        /// </summary>
        private BrowserComponentManager _manager;
        private IContainer components;

        #region Construction/Destruction

        /// <summary>
        /// The manager is the common base of every overload; the Uri and HTML overloads chain here
        /// first.
        /// </summary>
        public DefaultBrowserComponent(BrowserComponentManager manager)
        {
        }

        public DefaultBrowserComponent(BrowserComponentManager manager, Uri uri)
            : this(manager)
        {
        }

        public DefaultBrowserComponent(BrowserComponentManager manager, String htmlString)
            : this(manager)
        {
        }

        #endregion

        #region Properties

        public bool CanGoForward => true;

        public bool CanGoBack => true;

        public bool IsLoading => true;

        public string Address => null;

        public string UserAgent => null;

        public bool DocumentLoaded => true;

        public Uri Uri => null;

        public string Title => null;

        /// <summary>
        /// Returns the manager passed at construction, typed as the plugin interface.
        /// </summary>
        public IBrowserComponentManager Manager => _manager;

        #endregion

        #region Events

        /// <summary>
        /// The bool argument carries the new CanGoForward value.
        /// </summary>
        public event EventHandler<bool> CanGoForwardChanged;

        /// <summary>
        /// The bool argument carries the new CanGoBack value.
        /// </summary>
        public event EventHandler<bool> CanGoBackChanged;

        public event EventHandler<Uri> DocumentCompleted;

        public event EventHandler<Uri> Navigating;

        public event EventHandler<Uri> Navigated;

        /// <summary>
        /// The bool argument carries the new mute state.
        /// </summary>
        public event EventHandler<bool> MuteStateChanged;

        public event EventHandler<string> TitleChanged;

        /// <summary>
        /// The string argument carries the error text.
        /// </summary>
        public event EventHandler<string> LoadError;

        /// <summary>
        /// Subscribers can cancel the link navigation through the event arguments.
        /// </summary>
        public event LinkClickedCancelEventHandler LinkClicked;

        /// <summary>
        /// Subscribers can cancel the popup through the event arguments.
        /// </summary>
        public event LinkClickedCancelEventHandler BeforePopup;

        /// <summary>
        /// Subscribers can set Cancel to keep the browser open.
        /// </summary>
        public event CancelEventHandler BrowserClosing;

        #endregion

        #region Protected Methods

        #region WebBrowser Event Handlers

        protected override void OnLoad(EventArgs e)
        {
        }

        private void InitializeComponent()
        {
        }

        private void _browser_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void _browser_Navigating(object sender, BrowserExtendedNavigatingEventArgs e)
        {
        }

        private void _browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void AttachDocumentEvents()
        {
        }

        private void Browser_CanGoBackChanged(object sender, EventArgs e)
        {
        }

        private void _browserCore_DocumentTitleChanged(object sender, HtmlElementEventArgs e)
        {
        }

        private void _browserCore_CanGoForwardChanged(Object sender, EventArgs e)
        {
        }

        private void _browserCore_CanGoBackChanged(Object sender, EventArgs e)
        {
        }

        private void _browserCore_Navigating(Object sender, WebBrowserNavigatingEventArgs e)
        {

        }

        private void _browserCore_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {

        }

        #endregion

        #endregion

        #region IBrowserComponent

        public Task<String> GetDocumentTextAsync()
        {
            return null;
        }

        public void RegisterJsBinder(JsBinder jsBinder)
        {
        }

        private void UpdateBinder()
        {
        }

        public void Reload()
        {
        }

        public Task<bool> WaitForInitializationAsync()
        {
            return null;
        }

        public void Stop()
        {
        }

        public void GoBack()
        {
        }

        public void GoForward()
        {
        }

        public void LoadHtml(string html)
        {
        }

        public void LoadHtml(string html, Uri uri)
        {
        }

        public Task<IEnumerable<ValbeZa.Plugins.HtmlElement>> GetElementsByTagName(string tagName)
        {
            return null;
        }

        public Task<ValbeZa.Plugins.HtmlElement> GetElementById(string id)
        {
            return null;
        }

        public void Navigate(string url)
        {
        }

        public void Navigate(Uri url)
        {
        }

        private void HandleError(Exception ex, string errorMessage)
        {
        }

        #region Audio

        /// <summary>
        /// The component starts out muted until SetMuteState or ToggleMuteState changes it.
        /// </summary>
        public bool IsMuted { get; set; } = true;

        public void ToggleMuteState()
        {
        }

        public void SetMuteState(bool isMuted)
        {
        }

        private void SetMuteStateInternal(bool isMuted)
        {
        }

        #endregion

        #region Script execution

        /// <summary>
        /// When frameName is left at its default, no particular frame is named;
        /// ExecuteJsInAllFrames is the variant that targets every frame.
        /// </summary>
        public void ExecuteJs(string script, string frameName = "")
        {
        }

        public void ExecuteJsInAllFrames(string script)
        {
        }

        public Task<string> EvaluateJsAsync(string script, string frameName = "")
        {
            return null;
        }

        private dynamic GetFrameElementById(HtmlDocument htmlDocument, string frameName)
        {
            return null;
        }

        #endregion

        #region Cookies

        /// <summary>
        /// The url picks which site's cookie store the cookie is written to.
        /// </summary>
        public Task SetCookieAsync(string url, CookieOptions cookie)
        {
            return null;
        }

        public Task<IEnumerable<CookieOptions>> GetCookiesAsync(string url)
        {
            return null;
        }

        public Task DeleteCookieAsync(string url, string name)
        {
            return null;
        }

        public Task DeleteCookieForHostAsync(string url)
        {
            return null;
        }

        public Task<String> GetCookieValueAsync(string url, string name)
        {
            return null;
        }

        private static IEnumerable<System.Net.Cookie> GetDocumentCookies(string htmlString)
        {
            return null;
        }

        private static Uri GetCorrectUri(string url)
        {
            return null;
        }

        #endregion

        #endregion

        #region Public Methods

        protected override void Dispose(bool disposing)
        {
        }

        private void DetachBrowserEvents()
        {
        }

        /// <summary>
        /// Plain auto-property, so this setting persists across navigations until a caller changes
        /// it.
        /// </summary>
        public bool IsFileDownloadAllowed { get; set; }

        private ValbeZa.Plugins.HtmlElement Convert(System.Windows.Forms.HtmlElement element)
        {
            return null;
        }

        #endregion
    }
}
