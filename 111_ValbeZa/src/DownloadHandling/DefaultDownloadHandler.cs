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
		/// Returns true as handled, and the callback is never invoked here, so no save path is
		/// chosen in this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
		{
		}
	}
}
