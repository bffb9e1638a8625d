using ValbeZa.Plugins;
using CefSharp;
using CefSharp.WinForms.Internals;
using System.Runtime.CompilerServices;

namespace FocusHandling
{
	internal class PermissiveFocusHandler : DefaultFocusHandler
	{
		/// <summary>
		/// In CefSharp, returning true cancels the focus change; this handler lets every focus
		/// source take the focus.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool OnSetFocus(IWebBrowser userControl, IBrowser browser, CefFocusSource source)
		{
			return false;
		}

		/// <summary>
		/// Returns true for any control, null included, since source is never read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AllowControl(ValbeZa.Plugins.IControl source)
		{
			return true;
		}
	}
}
