/*
 * Plugin that navigates to a string or Uri address, and adds web tabs or creates them from saved
 * workspace state.
 */
namespace ValbeZa.Plugins
{
	using System;

	public interface IWebTabManager : IPlugin
	{
		void Navigate(string uri);
		void Navigate(Uri uri);

		IWebTab AddWebTab(CreateBrowserOptions createOptions);
        IWebTab CreateWebTab(CreateBrowserOptions createOptions, WorkspaceItemState state);
	}
}
