using ValbeZa.Plugins;
using CefSharp;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValbeZa.BrowserComponent.Handlers
{
	public class CefLifeSpanHandler : ILifeSpanHandler
	{
		private LinkClickedCancelEventHandler beforePopup;

		private CancelEventHandler requestClose;

		public event LinkClickedCancelEventHandler BeforePopup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				beforePopup += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				beforePopup -= value;
			}
		}

		public event CancelEventHandler RequestClose
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				requestClose += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				requestClose -= value;
			}
		}

		/// <summary>
		/// The popup's address goes to the BeforePopup subscribers, who may open it themselves;
		/// returning true cancels the popup, so newBrowser stays null and no second browser window
		/// is created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
		{
			newBrowser = null;
			beforePopup?.Invoke(this, new LinkClickedCancelEventArgs(new System.Uri(targetUrl)));
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser)
		{
		}

		/// <summary>
		/// The RequestClose subscribers may cancel the close; returning true tells CEF the close is
		/// handled here, so the default close sequence does not proceed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser)
		{
			var e = new CancelEventArgs();
			requestClose?.Invoke(this, e);
			return e.Cancel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser)
		{
		}
	}
}
