// Stand-in for CefSharp (the Chromium engine for .NET), not served for Mono on Linux: the handler interfaces and
// the types that 111's handlers (life span, request, script dialogs, downloads, drag, focus, cookies) implement and
// call. No engine stands behind them: nothing here loads or shows a page.
using System;
using System.Collections.Generic;
using CefSharp.Enums;

namespace CefSharp
{
    public interface IWebBrowser { }
    public interface IBrowser { }
    public interface IFrame { }
    public interface IRequest
    {
        string Url { get; }
    }
    public interface IPopupFeatures { }
    public interface IWindowInfo { }
    public interface IBrowserSettings { }
    public interface IJsDialogCallback
    {
        void Continue(bool success, string userInput = "");
    }
    public interface IBeforeDownloadCallback
    {
        void Continue(string downloadPath, bool showDialog);
    }
    public interface IDownloadItemCallback { }
    public interface IDragData { }

    public enum WindowOpenDisposition { Unknown, CurrentTab, SingletonTab, NewForegroundTab, NewBackgroundTab, NewPopup, NewWindow, SaveToDisk, OffTheRecord, IgnoreAction }
    public enum CefJsDialogType { Alert, Confirm, Prompt }
    public enum CefFocusSource { FocusSourceNavigation, FocusSourceSystem }

    public class DraggableRegion { }
    public class DownloadItem
    {
        public string SuggestedFileName { get; set; }
    }

    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
        public bool Secure { get; set; }
        public bool HttpOnly { get; set; }
        public DateTime? Expires { get; set; }
    }

    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
        void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser);
        bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
        void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
    }

    public interface IJsDialogHandler
    {
        bool OnBeforeUnloadDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string messageText, bool isReload, IJsDialogCallback callback);
        void OnDialogClosed(IWebBrowser chromiumWebBrowser, IBrowser browser);
        bool OnJSDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage);
        void OnResetDialogState(IWebBrowser chromiumWebBrowser, IBrowser browser);
    }

    public interface IDownloadHandler
    {
        bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod);
        bool OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public interface IDragHandler
    {
        bool OnDragEnter(IWebBrowser webBrowser, IBrowser browser, IDragData dragData, DragOperationsMask mask);
        void OnDraggableRegionsChanged(IWebBrowser webBrowser, IBrowser browser, IFrame frame, IList<DraggableRegion> regions);
    }
}

namespace CefSharp.Enums
{
    [Flags]
    public enum DragOperationsMask : uint { None = 0, Copy = 1, Link = 2, Generic = 4, Private = 8, Move = 16, Delete = 32, Every = uint.MaxValue }
}

namespace CefSharp.Handler
{
    public class RequestHandler
    {
        protected virtual bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            return false;
        }
    }
}

namespace CefSharp.WinForms.Internals
{
    public class DefaultFocusHandler
    {
        public virtual bool OnSetFocus(IWebBrowser chromiumWebBrowser, IBrowser browser, CefFocusSource source)
        {
            return false;
        }
    }
}
