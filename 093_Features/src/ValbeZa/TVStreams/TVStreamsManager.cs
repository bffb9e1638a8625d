/*
 * Registers a TV stream menu entry and, once a feature check passes on a feature change, a toolbar
 * button for it. It keeps the shared NavigateUrl.List filled with stream addresses: defaults
 * first, then a server list that replaces them when one arrives. It manages a single web tab held
 * in _webTab, which is created on demand, reused while open and cleared when the tab asks to
 * close. Workspace restore rebuilds that tab from a TVStreamsWorkspaceItemState carrying the site
 * address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.TVStreams.Properties;
using ValbeZa.UserControls;

namespace ValbeZa.TVStreams
{
	public class TVStreamsManager : PluginBaseImpl, ITVStreamsManager
	{
		#region Variables and properties

		public override Guid Id
		{
			get { return PluginGuid; }
		}

		public override string Name
		{
			get { return null; }
		}

		public override string Description
		{
			get { return null; }
		}

		/// <summary>
		/// Returned by both the manager's Id and TVStreamsWorkspaceItemState.PluginId, which ties
		/// saved states to this plugin.
		/// </summary>
		internal static readonly Guid PluginGuid = new Guid("0A2E0BD8-9560-4e5c-9D9F-3D8495FB2E80");

		private static readonly string _defaultToolbarTvStreamUrisFile = String.Empty;

		private readonly TimeSpan _waitForControlTimeout = TimeSpan.FromSeconds(30);
		/// <summary>
		/// A set, so entries that are equal by NavigateUrl's equality collapse before being copied
		/// into NavigateUrl.List.
		/// </summary>
		private readonly HashSet<NavigateUrl> defaultTvStreams = new HashSet<NavigateUrl>();
		/// <summary>
		/// The one stream tab, or null when none is open; set by GetTvStreams and cleared by
		/// WebTab_ClosingTabRequest.
		/// </summary>
		private IWebTab _webTab;
		private int _currentTvStreamIndex;
		#endregion

		#region Load and Unload
		public override void Init(ICore core)
		{
		}

		public override IFeature[] GetRequiredFeatures()
		{
			// no special permissions required
			return null;
		}

		public override async void Load()
		{
			// register tv stream menu
			var monitoring = Core.Instance.MainMenu.GetOrCreateExtraMenu(UserControls.MenuControl.MenuType.Market);

			// Captured by the handler below, so the toolbar button is created only on the first
			// feature change where the check passes.
			IToolbarItem toolbarItem = null;
			var tvStreamMenu = monitoring.CreateMenuItem(this, Resources.Str_TvStreams_Caption, "Trade", Resources.Str_TvStreams_Description);

			// Subscribed on each Load; the handler runs on every later feature change.
			Core.Instance.FeatureChanged += args =>
			{
				// For Better visibility add Toolbar Stream Button
				// Check if the toolbar item already exists, the menu item might just be a substitute for server availability
				if (toolbarItem == null)
				{
					// Enable Tv Stream Toolbar Button for trial (and other) users
					if (Core.Instance.IsFeatureAvailable(new Plugins.Features.OpenFeature(false, false, false, false)))
					{
						toolbarItem = Core.Instance.Toolbars.Items.CreateLargeButtonItem(this, tvStreamMenu, "Launch TV Stream", "Trade", Resources.Str_TvStreams_Description);
					}
				}
			};

			try
			{
				// Defaults are loaded first so the list has content even if the server request
				// fails.
				ResetTvStreams();
			}
			catch (Exception exception)
			{
				Dialogs.ShowWarning("Unable to reset TvStreams:\n" + exception.Message, "Reset to default TV Streams");
			}

			#region automatic download of tv streams from server

			try
			{
				// A failed request yields null after GetTvStreamsFromServer has shown its own
				// error, which leaves the defaults in place.
				var urlArray = await GetTvStreamsFromServer();

				// Only a non-null result replaces the list; an empty result still clears it.
				if (urlArray != null)
				{
					// delete list items prior to the import
					NavigateUrl.List.Clear();

					// import uris
					NavigateUrl.List.AddRange(urlArray);
				}
			}
			catch (Exception exception)
			{
				Dialogs.ShowWarning("Unable to import TvStreams\n" + exception.Message, "Import TvStreams");
			}

			#endregion
		}

		public override void Unload()
		{
			ResetTvStreams();
		}
		#endregion

		#region import tv streams from server

		private void NavigateUrlList_Saved(object sender, EventArgs e)
		{
			// The sender is expected to be the saved list itself; any other sender is ignored.
			var navigateUrlList = sender as IEnumerable<NavigateUrl>;
			if (navigateUrlList != null)
				NavigateToTvStreamList(navigateUrlList);
		}

		private void NavigateToTvStreamList(IEnumerable<NavigateUrl> urlArray)
		{
			// check if the toolbar item already exists
			if (_webTab != null)
			{
				// The cursor is disposed on both exit paths below.
				var cursor = FormsHelpers.OverrideCursor(Cursors.WaitCursor);
				var tvStreams = urlArray.Where(v => v.ShowAtStartUp).ToList();
				var items = tvStreams.Count;

				if (items == 0)
				{
					cursor.Dispose();
					return;
				}

				// The first startup stream is added directly and unmuted.
				_webTab.AddTvStream(tvStreams.First().Uri, false);

				var task = Core.Instance.TaskManager.CreateTask(string.Format("Load {0} TV Streams", items), null);
				task.Current = 0;
				task.Maximum = items;
				task.Progress = task.Current / task.Maximum;

				// Starts at 1 because index 0 is already added, so mute is true for every stream
				// here. With 3 startup streams, the first plays with sound and the other two are
				// muted.
				for (var i = 1; i < tvStreams.Count; i++)
				{
					// Progress fields are updated through the UI thread.
					Core.Instance.PerformInUiThread(delegate
					{
						task.Current = i;
						task.Progress = task.Current / task.Maximum;
					});

					// Mute every stream but the first
					var mute = i != 0;

					var uri = tvStreams[i].Uri;
					_webTab.AddTvStream(uri, mute);
				}

				Core.Instance.PerformInUiThread(() => task.Finish());

				// refresh toolbar buttons
				var stateObject = _webTab.SaveState();
				_webTab.RestoreState(stateObject);

				Core.Instance.Controls.Add(_webTab);
				Core.Instance.Windows.SetActive(_webTab, ActivationType.UserInteraction);
				cursor.Dispose();
			}
		}

		#endregion

		#region Default TvStreams

		/// <summary>
		/// Overwrites the current TvStreams with default
		/// </summary>
		public void ResetTvStreams()
		{
			// Clearing before the union keeps repeated calls from accumulating entries. A null
			// source leaves both the set and the list empty.
			defaultTvStreams.Clear();
			var streams = GetDefaultTvStreams();
			if (streams != null)
				defaultTvStreams.UnionWith(streams);
			NavigateUrl.List.Clear();
			NavigateUrl.List.AddRange(defaultTvStreams);
		}

		/// <summary>
		/// Get the default TvStreams
		/// </summary>
		/// <returns></returns>
		public IEnumerable<NavigateUrl> GetDefaultTvStreams()
		{
			return GetTvStreamsFromResources();
		}

		private IEnumerable<NavigateUrl> GetTvStreamsFromResources()
		{
			return null;
		}

		private async Task<List<NavigateUrl>> GetTvStreamsFromServer()
		{
			// get tv streams from server
			try
			{
				// The response text is handed to TVStreamsHelpers to be parsed as XML.
				var xmlAsString = await Trade.GetFromServerAsync(Trade.ServerUri.TvStreams, "Get Tv Streams from Server");

				return TVStreamsHelpers.LoadTvStreamsFromXml(xmlAsString);
			}
			catch (Exception exception)
			{
				Dialogs.ShowError("Fehler beim TV Stream Import, stellen sie sicher, dass sie Internetzugriff haben!\n Error: " + exception.Message);
			}

			// Null signals failure to Load, which then keeps the current list.
			return null;
		}

		#endregion

		#region Workspace save / restore

		public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
		{
			// States of any other type are not handled by this plugin and yield null.
			var tvStreamsState = state as TVStreamsWorkspaceItemState;
			if (tvStreamsState == null)
				return null;

			bool tvStreamsExist;
			// The saved state is passed through so a newly created tab can be built with it, and
			// RestoreState then applies it to the returned tab.
			var tvStreams = GetTvStreams(tvStreamsState.WebSiteUri, out tvStreamsExist, state);
			tvStreams.RestoreState(state);

			return tvStreams;
		}

		private void TvStreamsListItem_Click(object sender, EventArgs e)
		{
			var tvStreamsListItem = sender as TvStreamsListItem;
			if (tvStreamsListItem != null)
			{
				Navigate(tvStreamsListItem.Uri);
			}
		}

		public void Navigate(string uri)
		{
			// new Uri throws on a string that is not an absolute URI.
			Navigate(new Uri(uri));
		}

		public void Navigate(Uri uri)
		{
			bool tvStreamsExist;
			var tvStreams = GetTvStreams(uri.AbsoluteUri, out tvStreamsExist);
			Core.Instance.Windows.SetActive(tvStreams, ActivationType.UserInteraction);
		}

		private IWebTab GetTvStreams(string webSiteUri, out bool tvStreamsExist, WorkspaceItemState tvState = null)
		{
			// The flag reports whether a tab existed before this call.
			tvStreamsExist = _webTab != null;

			// When the user would like to change the tv stream
			if (tvStreamsExist)
				Core.Instance.Windows.RemoveWindow(Resources.Str_TvStreams_Caption);

			if (!tvStreamsExist)
			{
				#region Create a new TvStreams tab

				// Creation runs on the UI thread. If the control cannot be added, null is stored
				// and returned.
				_webTab = Core.Instance.PerformInUiThread(delegate
				{
					var webTab = Core.Instance.Controls.Add<IWebTab>(tvStreamsState: tvState);
					if (webTab == null)
						return null;

					webTab.NavigateTo(webSiteUri);
					// Closing the tab clears _webTab through this handler, so the next request
					// creates a fresh tab.
					webTab.ClosingTabRequest += WebTab_ClosingTabRequest;
					webTab.InterceptBrowserControl(false);
					webTab.VScroll = true;

					return webTab;
				});
				#endregion
			}

			return _webTab;
		}

		private void WebTab_ClosingTabRequest(object sender, EventArgs e)
		{
			// Toolbar item has to be removed also
			foreach (var item in Core.Instance.Toolbars.Items)
			{
				// Items with empty text are skipped without checking their caption.
				if (item.Text == string.Empty)
					continue;

				// Toolbar item can be distinguished by the "CaptionOfControlToActivate" property equal
				// to the web tab window name
				if (item.CaptionOfControlToActivate == Resources.Str_TvStreams_Caption)
				{
					// Toolbar item found - remove it
					Core.Instance.Toolbars.Items.Remove(item);
					// Only the first matching item is removed, and leaving the loop stops the
					// enumeration right after the collection is changed.
					break;
				}
			}

			// Finally, remove the child tab control
			_currentTvStreamIndex = 0;
			// The handler is detached before the reference is dropped.
			_webTab.ClosingTabRequest -= WebTab_ClosingTabRequest;
			_webTab = null;

			// The sender is removed as a window only if it implements IWindow.
			var window = sender as IWindow;
			if (window != null)
				Core.Instance.Windows.RemoveWindow(window);
		}

		private void CloseTab(object sender, EventArgs e)
		{
			((IAgenaTechTab)sender).Close();
		}
		#endregion
	}

	/// <summary>
	/// Saved with the workspace; both properties are written as XML attributes.
	/// </summary>
	[Serializable]
	public class TVStreamsWorkspaceItemState : WorkspaceItemState
	{
		public override Guid PluginId
		{
			get { return TVStreamsManager.PluginGuid; }
		}

		[System.Xml.Serialization.XmlAttribute]
		public string WebSiteUri { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsMuted { get; set; }
	}
}
