using ValbeZa.Plugins;
using CefSharp;
using System.Runtime.CompilerServices;

namespace ValbeZa.BrowserComponent.Handlers
{
	public class JsDialogHandler : IJsDialogHandler
	{
		/// <summary>
		/// Returning true marks the unload prompt as handled, so CEF shows no default dialog; the
		/// callback is continued here so the unload proceeds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OnBeforeUnloadDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string messageText, bool isReload, IJsDialogCallback callback)
		{
			callback.Continue(true);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDialogClosed(IWebBrowser chromiumWebBrowser, IBrowser browser)
		{
		}

		/// <summary>
		/// Alerts, confirms and prompts all return true, so no default dialog is shown, and
		/// suppressMessage is left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OnJSDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
		{
			callback.Continue(true, defaultPromptText);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnResetDialogState(IWebBrowser chromiumWebBrowser, IBrowser browser)
		{
		}
	}
}
