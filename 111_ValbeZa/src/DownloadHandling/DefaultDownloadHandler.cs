using CefSharp;
using CefSharp.Handler;
using System.Runtime.CompilerServices;

namespace DownloadHandling
{
	internal class DefaultDownloadHandler : IDownloadHandler
	{
		/// <summary>
		/// Returning true lets every URL and request method start a download.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod)
		{
			return true;
		}

		/// <summary>
		/// Returns true as handled: the download goes on with the suggested file name, the user
		/// choosing where to save it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
		{
			callback.Continue(downloadItem.SuggestedFileName, true);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
		{
		}
	}
}
