using ValbeZa.Plugins;
using CefSharp;
using CefSharp.Handler;
using System.Runtime.CompilerServices;

namespace ValbeZa.BrowserComponent.Handlers
{
	public class CefRequestHandler : RequestHandler
	{
		private LinkClickedCancelEventHandler linkClicked;

		public event LinkClickedCancelEventHandler LinkClicked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		/// <summary>
		/// Returning true cancels the navigation, so every top-level and frame load, redirects
		/// included, is stopped before it starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
		{
			return true;
		}
	}
}
