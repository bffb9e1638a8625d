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
				linkClicked += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				linkClicked -= value;
			}
		}

		/// <summary>
		/// A link the user follows goes to the LinkClicked subscribers; returning true cancels the
		/// navigation when one of them cancels it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
		{
			if (!userGesture || isRedirect)
				return false;
			var e = new LinkClickedCancelEventArgs(new System.Uri(request.Url));
			linkClicked?.Invoke(this, e);
			return e.Cancel;
		}
	}
}
