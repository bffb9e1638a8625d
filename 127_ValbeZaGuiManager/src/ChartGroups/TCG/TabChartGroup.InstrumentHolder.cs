#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Controls.Splitter;
// These namespaces stand nowhere (the other generation's chart groups, commands and menus).
#if UNRESOLVED_API
using ValbeZa.GuiManager.ChartGroups.CCG;
using ValbeZa.GuiManager.Commands;
using ValbeZa.GuiManager.Menu.Commands;
#endif
using ValbeZa.Helper;
using ValbeZa.Plugins;
#if UNRESOLVED_API
using ValbeZa.Plugins.Menu;
using ValbeZa.SupportClasses;
#endif
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;
#if UNRESOLVED_API
using ValbeZa.GuiManager.Menu;
using ValbeZa.Controls.UserInputWindows;
#endif

#endregion

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
	// The group's base (ChartGroupBase, a form) is the built CaptionUpdaterBaseImpl, declared in TabChartGroup.cs.
	public partial class TabChartGroup : ITabChartGroup, IChartGroupSynchronizer, IWorkspaceItem, ITemplatable, IInstrumentHolder
	{
		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public bool HasTabForSyncTemplate => true;
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		private IEnumerable<TabChartGroupTab> Tabs => tabControl1?.Tabs?.OfType<TabChartGroupTab>().Where(t => t.IsDisposed == false);
#endif

		// Not built: it calls Utils.ContentArea, which the build does not hold.
#if UNRESOLVED_API
		private IEnumerable<TabChartGroupTab> TabChartGroupTabs() =>
			this.Controls.OfType<Utils.ContentArea>().SelectMany(ca => ca.Controls.OfType<TabChartGroupTab>());
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public bool IsSingleChartGroup => true;
#endif

		// Not built: it calls TabChartGroupTab.LastActivated, which the build does not hold.
#if UNRESOLVED_API
		private IInstrument LastActivatedInstrument
		{
			get
			{
				var lastActivatedTab = Tabs.OrderByDescending(t => t.LastActivated).FirstOrDefault();
				return lastActivatedTab == null ? null : lastActivatedTab.Instrument;
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public event EventHandler<IInstrument> ChartAdded;
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		private TabChartGroup(ICore core, bool isGalleryMode, bool isSingleInstrument)
			: base(core)
		{
			IsGalleryMode = isGalleryMode;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public TabChartGroup(ICore core, bool isGalleryMode, bool isSingleInstrument, IEnumerable<Instrument> instrumentsList,
			IEnumerable<DatafeedHistoryRequest> initHistoryRequests)
			: this(core, isGalleryMode, isSingleInstrument)
		{
			InitItems(instrumentsList, initHistoryRequests);
		}
#endif

		// Not built: it calls InitItems with a template and bar type, which the build does not hold.
#if UNRESOLVED_API
		public TabChartGroup(ICore core, bool isGalleryMode, bool isSingleInstrument, IEnumerable<Instrument> instrumentsList,
			IEnumerable<DatafeedHistoryRequest> initHistoryRequests, string selectedTemplate, string barType)
			: this(core, isGalleryMode, isSingleInstrument)
		{
			InitItems(instrumentsList, initHistoryRequests, selectedTemplate, barType);
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs; it reads another saved workspace format.
#if UNRESOLVED_API
		public TabChartGroup(ICore core, TabChartGroupWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
			: this(core, false, state.AutoSynchronize == false)
		{
			WindowState = state.WindowState;
			StartPosition = state.StartPosition;
			Size = state.Size;
			Left = state.LocationX;
			Top = state.LocationY;
			WatermarkText.Text = state.WatermarkText;
			WatermarkText.Font = state.WatermarkFont;
			WatermarkText.ForeColor = state.WatermarkColor;
			WatermarkText.Visible = state.ShowWatermarkText;
			Text = state.Text;

			AutoSynchronizeMenuItem.Checked = state.AutoSynchronize;
			SplitterOrientation = state.Orientation;

			SetType(state.Type);
		}
#endif

		// Not built: it calls ListOfChartsBase.Items, TabChartGroup.Close, which the build does not hold.
#if UNRESOLVED_API
		internal void RemoveChart(int index, ListOfChartsBase listOfCharts)
		{
			// Removing the last chart closes the whole group instead of leaving an empty list.
			if (listOfCharts.Items.Count > 1)
			{
				listOfCharts.RemoveChart(index);
			}
			else
			{
				this.Close();
			}
		}
#endif


		// Not built: it calls SetType(SplitterParams, ListOfChartsBase), which is not built.
#if UNRESOLVED_API
		internal void SetType(SplitterParams tabParams)
		{
			SetType(tabParams, null);
		}
#endif

		// Not built: it calls SplitterParams.WidthCounts, SetTabCount, TabChartGroupTab.Instruments, NTabControl.SelectedPage, ListOfCharts (as a member), ..., which the build does not hold.
#if UNRESOLVED_API
		internal void SetType(SplitterParams tabParams, ListOfChartsBase sender)
		{
			SetTabCount(tabParams.WidthCounts.Count);
			for (int i = 0; i < tabParams.WidthCounts.Count; i++)
			{
				// SetTabCount has already run, so Tabs holds at least WidthCounts.Count live tabs;
				// index i lines up with the i-th entry of the splitter parameters.
				Tabs.ToList()[i].Instruments.SetType(tabParams.WidthCounts[i]);
			}

			var tab = Tabs.Where(t => t.Instruments.HasChartWithInstrument(Instrument)).FirstOrDefault();
			if (tab != null) tabControl1.SelectedPage = tab;

			// Instrument is only backfilled outside gallery mode, and only when the group has none
			// yet or the change came from a list of charts other than the active one.
			if ((IsGalleryMode == false && Instrument == null)
				|| (IsGalleryMode == false
					&& sender != null
					&& Instrument != null
					&& (ListOfCharts == sender) == false))
			{
				if (tabParams.WidthCounts.Count > 0)
				{
					tabParams.WidthCounts.ForEach(c =>
					{
						ListOfChartsBase listOfCharts = Controls.Find(c.Name,
							true).FirstOrDefault() as ListOfChartsBase;
						if (listOfCharts == null) return;
						var tabGroup = listOfCharts.Parent as TabChartGroupTab;
						var instrument = tabGroup?.Instrument;
						// Only the first tab with an instrument fills an empty Instrument; later
						// tabs never overwrite it.
						if (Instrument == null && instrument != null)
						{
							Instrument = instrument;
						}
					});
				}

				SwitchTabSynchroLabelText();
			}
		}
#endif

		private ListOfChartsBase DefaultListOfCharts { get; set; }

		// Not built: it calls TabChartGroupTab.LastActivated, which the build does not hold.
#if UNRESOLVED_API
		private TabChartGroupTab DefaultTab => Tabs.OrderByDescending(t => t.LastActivated).FirstOrDefault();
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public IEnumerable<IInstrument> Instruments => this.Tabs.
			Where(t => t.Instruments != null && t.Instrument != null).
			Select(t => t.Instrument);
#endif

		// Not built: it calls TabChartGroupTab.IsSingleInstrument, InstrumentBase, which the build does not hold.
#if UNRESOLVED_API
		private bool IsCurrentTabAlreadyOpened(IInstrument instrument, bool checkIsSingleInstrumnet)
		{
			if (instrument == null)
				return false;
			return Tabs.
				Where(t => checkIsSingleInstrumnet == false || t.IsSingleInstrument).
				Any(t => InstrumentBase.HaveEqualValueId(instrument, t.Instrument));
		}
#endif

		private IEnumerable<TabChartGroupTab> OpenedTabs
		{
			get { return Tabs.Where(t => t.Instrument != null); }
		}

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void AddInstrumentTab(Instrument instrument)
		{
			if (instrument == null)
				return;

			// An instrument already charted in an opened tab is not added twice.
			if (OpenedTabs.Any(tab => tab.HasChartWithInstrument(instrument)))
				return;

			// The last tab without an instrument is reused; otherwise a new tab is created through
			// the duplicate-template toolbar command.
			var nextTab = Tabs.LastOrDefault(t => t.Instrument == null) ??
						  (TabChartGroupTab) Core.MenuManager.ClickButton(this, StandardToolbar.DuplicateTemplate);
			if (nextTab != null)
			{
				nextTab.Instrument = instrument;
				if (DefaultListOfCharts != null)
				{
					DefaultListOfCharts.DontSyncChartGroups = false;
				}
				nextTab.LastActivated = DateTime.UtcNow;
				// History is refreshed for every chart of the new tab before auto synchronize
				// runs.
				foreach (var chart in nextTab.Instruments.Items)
				{
					Core.RefreshHistoryRequest(instrument, chart.Request.InstrumentIdentifier, chart.Request.BarType,
						chart.Request.BarsPeriod).Forward();
				}
				nextTab.Instruments.ProcessAutoSynchronize();
				this.Instrument = instrument;

				ReFillNewsFilter();
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void RemoveInstrumentTab(Instrument instrument)
		{
			if (instrument == null)
				return;

			var tabForRemove = OpenedTabs.FirstOrDefault(t => t.HasChartWithInstrument(instrument));
			if (tabForRemove == null)
				return;

			// Its request is cloned before the tab is cleared, so the removal and the re-request
			// work on a detached copy.
			var lastActivated =
				tabForRemove.Instruments.DefaultOrLastActive as ChartPanel ??
				tabForRemove.Instruments.DefaultListOfCharts;
			var request = lastActivated.Request.Clone();
			Core.RemoveHistoryRequest(request).Backward();
			if (tabForRemove != null)
			{
				// The first tab is never removed: it is reset to an empty list and re-requested
				// with the old request.
				if (tabForRemove.TabIndex == 0)
				{
					tabForRemove.Instrument = null;
					if (tabForRemove.Instruments.DefaultListOfCharts is ListOfChartCompareGroups == false)
					{
						tabForRemove.Instruments.DefaultListOfCharts = new ListOfCharts(Core, this);
					}
					((ListOfChartsBase)tabForRemove.Instruments.DefaultListOfCharts).Items.Clear();
					tabForRemove.Instruments.RequestHistoryCreatePanelsAndRefresh(request, true);
					tabForRemove.Instruments.TitleText = tabForRemove.Instrument == null
						? ""
						: tabForRemove.Instrument.GetDisplayName();
				}
				else
				{
					// The instrument is only cleared from the tab when no tab still holds that
					// same instrument reference.
					if (Tabs.Any(t => t.Instrument == instrument) == false)
					{
						tabForRemove.Instruments.TitleText = "";
						tabForRemove.Instrument = null;
					}

					if (IsGalleryMode && DefaultTab != null)
					{
						this.Instrument = DefaultTab.Instrument;
						if (this.ChartGroupSynchronizerCallback != null)
						{
							this.ChartGroupSynchronizerCallback.SynchronizeInstrument(this.Instrument, null, false);
						}
					}
					else
					{
						this.RemoveChart(tabForRemove.Instruments.DefaultOrLastActive.Index,
							tabForRemove.Instruments);
					}
				}

				ReFillNewsFilter();
			}
		}
#endif

		#region UI

		// Not built: TabRange and FlatButton stand nowhere.
#if UNRESOLVED_API
		private TabRange tabRange;
#endif

		// Not built: TabRange and FlatButton stand nowhere.
#if UNRESOLVED_API
		public FlatButton LinkTabBtn;
#endif

		// Not built: it calls TabRange, tabRange, FlatButton, LinkTabBtn, which the build does not hold.
#if UNRESOLVED_API
		private void InitUI()
		{
			tabRange = new TabRange();
			LinkTabBtn = new FlatButton();
		}
#endif

		#endregion UI

		//=========================================================================================

		#region Event Handlers

		// Not built: it calls TabChartGroup.FormClosing, TabChartGroup.ValbeZa, TabChartGroup.ChartRequestAdded, TabChartGroup.StandardToolbar, CommandRequestTimeFrames_CommandRequestTimeFrame, ..., which the build does not hold.
#if UNRESOLVED_API
		private void InitEventHandlers()
		{
			this.FormClosing += new FormClosingEventHandler(TabChartGroup_FormClosing);
			this.ControlAdded += new ControlEventHandler(TabChatrGroup_ControlAdded);
			this.GotFocus += new EventHandler(TabChatrGroup_GotFocus);

			this.ValbeZa.controlPanel.InstrumentMasterList.InstrumentAddedToBuildList +=
				new Action<IInstrumentsList>(InstrumentMasterList_InstrumentAddedToBuildList);

			this.ChartRequestAdded += new EventHandler<EventArgs<string>>(TabChatrGroup_ChartRequestAdded);

			this.StandardToolbar.CommandRequestTimeFrames.CommandRequestTimeFrame +=
				new EventHandler<EventArgs<string>>(CommandRequestTimeFrames_CommandRequestTimeFrame);
			this.tabControl1.SelectedPageChanged += TabControl1_SelectedPageChanged;
			this.tabControl1.SelectedPageChanging += TabControl1_SelectedPageChanging;
			this.addTabWithInstrumentToolStripMenuItem.GetCurrentParent().ParentChanged += ContentAreaForm_ParentChanged;
			this.tabControl1.SelectedPageChanged += TabControl1_SelectedPageChanged1;
		}
#endif

		// Not built: it calls NTabControl.SelectedPage, the Instrument setter, which the build does not hold.
#if UNRESOLVED_API
		private void TabControl1_SelectedPageChanged(object sender, EventArgs e)
		{
			var page = tabControl1.SelectedPage as TabChartGroupTab;
			if (page == null) return;
			this.Instrument = page.Instrument;
		}
#endif

		// Not built: it calls NTabControl.SelectedPage, TabChartGroupTab.LastActivated, which the build does not hold.
#if UNRESOLVED_API
		private void TabControl1_SelectedPageChanging(object sender, CancelEventArgs e)
		{
			var page = tabControl1.SelectedPage as TabChartGroupTab;
			if (page == null) return;
			// Stamps the page being left before the selection moves, so LastActivated ordering
			// marks it as the previous tab.
			page.LastActivated = DateTime.UtcNow;
		}
#endif

		// Not built: it calls ListOfCharts.IsSelected, ListOfCharts (as a member), GetAddInstrumentToActiveTabGroupName, StandardToolbar, ADD_INSTRUMENT_TO_ACTIVE_TAB, ..., which the build does not hold.
#if UNRESOLVED_API
		private void InstrumentMasterList_InstrumentAddedToBuildList(IInstrumentsList iL)
		{
			if (ListOfCharts.IsSelected)
			{
				if (DefaultListOfCharts == null || ListOfCharts == DefaultListOfCharts)
				{
					string groupName = GetAddInstrumentToActiveTabGroupName(iL);
					// The add-to-active-tab group is ignored while that toolbar option is
					// disabled.
					if (StandardToolbar.AddIOToTabEnabled == false && groupName == ADD_INSTRUMENT_TO_ACTIVE_TAB) return;
					var instrument = Instruments.FirstOrDefault(i => iL.Instruments.Contains(i));
					if (groupName == ADD_INSTRUMENT_TO_ACTIVE_TAB && instrument == null)
					{
						// Takes the first instrument of the list; the list must not be empty.
						Instrument = iL.Instruments.Select(i => (Instrument)i).First();
					}
				}
			}
		}
#endif

		// Not built: it calls ListOfCharts.IsSelected, controlPanel1, which the build does not hold.
#if UNRESOLVED_API
		private void TabChatrGroup_ChartRequestAdded(object sender, EventArgs<string> e)
		{
			if (ListOfCharts.IsSelected)
			{
				if (ValbeZa.controlPanel1 == null || ((ValbeZa.controlPanel1 != null) && (ValbeZa.controlPanel1.Rendered == true)))
				{
					switch (e.Value)
					{
						case "1":
							// Keyboard mode
							break;

						case "2":
							// Linked tabs
							AddInstrumentTab(Instrument);
							break;
						case "3":
							// Standard tabs
							break;
						default:
							break;
					}

				}
			}
		}
#endif

		// Not built: it calls IsModified, which the build does not hold.
#if UNRESOLVED_API
		private void TabChatrGroup_ControlAdded(object sender, ControlEventArgs e)
		{
			IsModified = true;
		}
#endif

		// Not built: it calls TabChartGroup.ChartGroupSynchronizerCallback, ChartGroupSynchronizerCallback, the Instrument setter, TabChartGroup.NewsPanel, which the build does not hold.
#if UNRESOLVED_API
		private void TabChatrGroup_GotFocus(object sender, EventArgs e)
		{
			// When the current instrument has no tab, the last activated tab's instrument, or else
			// the synchronizer's initiator instrument, is taken; the group is then synchronized in
			// both cases.
			if (IsCurrentTabAlreadyOpened(Instrument, false) == false)
			{
				IInstrument instrument = LastActivatedInstrument;
				bool isTabInstrumentEqual = false;
				Func<bool> isTabInstrumentEqualFunc = () => isTabInstrumentEqual;
				if (IsCurrentTabAlreadyOpened(instrument, false) == false &&
					this.ChartGroupSynchronizerCallback != null &&
					ChartGroupSynchronizerCallback.TryGetInitiatorInstrument(this, out instrument, isTabInstrumentEqualFunc))
				{
					Instrument = instrument;
					this.NewsPanel.Instrument = instrument;
				}
			}

			if (this.ChartGroupSynchronizerCallback != null)
				this.ChartGroupSynchronizerCallback.SynchronizeInstrument(this.Instrument, null, IsGalleryMode);
		}
#endif

		// Not built: it calls TabChartGroup.SaveUserPreferences, AutosaveTimer, TabChartGroup.ParentContentArea, which the build does not hold.
#if UNRESOLVED_API
		private void TabChartGroup_FormClosing(object sender, CancelEventArgs e)
		{
			this.SaveUserPreferences();
			AutosaveTimer.Dispose();
			this.ParentContentArea = null;
		}
#endif

		// Not built: it calls TabChartGroup.ParentContentArea, TabChartGroup.AttachedInstrumentSynchronizerModeChanged, TabChartGroup.ChartGroupSynchronizerCallback, ChartGroupSynchronizerMode, InstrumentSynchronizerMode, ..., which the build does not hold.
#if UNRESOLVED_API
		private void ContentAreaForm_ParentChanged(object sender, EventArgs e)
		{
			if (this.ParentContentArea != null &&
				this.AttachedInstrumentSynchronizerModeChanged == false &&
				this.ChartGroupSynchronizerCallback == null &&
				this.IsGalleryMode == false)
			{
				// The flag is raised only while both synchronizer modes are set, then lowered
				// again; see the comment below.
				this.AttachedInstrumentSynchronizerModeChanged = true;

				//if we attach the tab chart group to the space area, we don't want to automatically
				//unsubscribe when a tab chart group is about to be attached to instrument or template synchronizer
				//this AttachedInstrumentSynchronizerModeChanged provide the hackish possibility to distinguish
				//between the "we want a new window" or "we want to link our tab chart group to a instrument synchronizer" scenario
				InstrumentSynchronizerMode = ChartGroupSynchronizerMode.Synchronizes;
				TemplateSynchronizerMode = ChartGroupSynchronizerMode.Synchronizes;
				this.AttachedInstrumentSynchronizerModeChanged = false;
			}

			// The instrument submenu is emptied on every reparent, so the drop-down handlers
			// refill it the next time it opens.
			this.addTabWithInstrumentToolStripMenuItem.DropDownItems.Clear();
			this.Workspace.ToggleRibbonMenuBasedOnEntitlements(this.StandardToolbar);
		}
#endif

		// Not built: it calls GetLookupAddInstrumentToActiveTabGroupName, which the build does not hold.
#if UNRESOLVED_API
		private void SetInstrumentToolStripMenu_DropDownOpening(object sender, EventArgs e)
		{
			var toolItem = sender as ToolStripMenuItem;
			if (toolItem == null) return;
			var lookup = GetLookupAddInstrumentToActiveTabGroupName();
			toolItem.DropDownItems.Clear();
			AddListInInstrumentsListTreeMenuItem(toolItem, lookup);
		}
#endif

		// Not built: it calls CreateToolStripMenuItem, IInstrumentsList.GroupPath, GetName, which the build does not hold.
#if UNRESOLVED_API
		private void AddListInInstrumentsListTreeMenuItem(ToolStripMenuItem parentMenuItem,
			ILookup<string, IInstrumentsList> lookUps)
		{
			foreach (var lookUp in lookUps)
			{
				var childMenuItem = CreateToolStripMenuItem(lookUp.Key);
				// Gathers the lists whose key is a longer extension of this key, so deeper paths
				// fall under this menu item.
				var childLookUp = lookUps.Where(
					l => l.Key != null && l.Key.StartsWith(lookUp.Key) && l.Key.Length > lookUp.Key.Length)
					.SelectMany(l => l).ToLookup(o =>
					{
						// Removes the group path prefix and any leading backslash, then cuts the
						// remainder at its first backslash. For example "Group\A\B" with group
						// path "Group" gives "A".
						var name = o.Name.Remove(0, o.GroupPath.Length);
						if (name.StartsWith(@"\"))
						{
							name = name.Remove(0, 1);
						}
						char[] delimiterChars = { '\\' };
						var strList = name.Split(delimiterChars).Where(s => string.IsNullOrEmpty(s) == false).ToList();
						if (strList.Count > 1)
						{
							for (int i = 1; i < strList.Count; i++)
							{
								int index = name.IndexOf(@"\", StringComparison.Ordinal);
								if (index < 0) break;
								name = name.Remove(index, name.Length - index);
							}
						}

						return name;
					});
				childLookUp.SelectMany(l => l).Concat(lookUp).ToList().ForEach(childMenuItem.AddItem);
				// A key equal to the list's own group path marks the list as a clickable group
				// entry; the handler is removed before it is added so it is never attached twice.
				if (lookUp.Key == lookUp.First().GroupPath)
				{
					childMenuItem.Text = GetName(lookUp.First());
					childMenuItem.Click -= AddInstrumentToActiveTabGroupToolStripMenuItem_Click;
					childMenuItem.Click += AddInstrumentToActiveTabGroupToolStripMenuItem_Click;
				}
				parentMenuItem.DropDownItems.Add(childMenuItem);
			}
		}
#endif

		// Not built: it calls ValbeZa.Plugins.Instruments (as the instrument lists), TabChartGroup.ChartGroupSynchronizerCallback, TabStrip, which the build does not hold.
#if UNRESOLVED_API
		private void AddInstrumentToActiveTabGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var toolStripMenuItem = sender as ToolStripMenuItemEx;
			if (toolStripMenuItem == null) return;
			var menu = toolStripMenuItem.ToolTipValue;
			var instrumentsList =
				ValbeZa.Plugins.Instruments.Find(l => l.Name == menu && l.GroupPath == menu + "\\");
			if (instrumentsList == null) return;
			var activeTabInstrument = Tabs.LastOrDefault();
			if (this.ChartGroupSynchronizerCallback != null)
			{
				var controlsWindow = this.ChartGroupSynchronizerCallback;
				var tabIndex = Tabs.Where(t => t.Instrument == activeTabInstrument.Instrument).FirstOrDefault().TabIndex;

				if (tabIndex != -1)
				{
					var hasBothTemplates = controlsWindow.Strategy != null && controlsWindow.ActionBarSettings != null;
					instrumentsList.Instruments.ForEach(i => controlsWindow.AddNewInstrument(i, hasBothTemplates));
					foreach (var i in instrumentsList.Instruments)
					{
						controlsWindow.SynchronizeInstrument(i, this, this.IsGalleryMode);
					}

					if (controlsWindow.Controls.OfType<TabStrip>().FirstOrDefault() != null)
						controlsWindow.Controls.OfType<TabStrip>().FirstOrDefault().SelectedTabIndex = tabIndex;
				}

				RefreshInstrumentsMenu();
			}
		}
#endif

		private void ShowNewFormToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var tsmi = sender as ToolStripMenuItem;
			if (tsmi == null) return;
			var instrument = (Instrument)tsmi.Tag;
			this.AddInstrumentTab(instrument);
			this.tabControl1.SelectedIndex = this.tabControl1.Controls.Count - 2;
		}

		// Not built: it calls ValbeZa.Plugins.Instruments (as the instrument lists), DynamicInstrumentsList, CreateNewInstrumentMenuItem, CreateNewGroupItem, AddInstrumentInGroup, ..., which the build does not hold.
#if UNRESOLVED_API
		private void AddTabWithInstrumentToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			var toolItem = sender as ToolStripMenuItem;
			if (toolItem == null) return;
			toolItem.DropDownItems.Clear();
			ToolStripMenuItem toolStripMenuItem = null;

			// The first instruments list is skipped.
			var instrumentsLists = ValbeZa.Plugins.Instruments.Where(i=> i != Plugins.Instruments.First());
			foreach (var instrumentsList in instrumentsLists)
			{
				if (instrumentsList is DynamicInstrumentsList == true)
				{
					if (toolStripMenuItem == null)
						toolStripMenuItem = CreateNewInstrumentMenuItem();
					var key = instrumentsList.Name;
					char[] delimiterChars = { '\\' };
					string[] groupNames = key.Split(delimiterChars);

					// Names with more than two backslash-separated parts are nested under the
					// group named by the second part.
					if (groupNames.Length > 2)
					{
						var findGroup =
							toolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>()
								.Where(t => (string)t.Tag == groupNames[1])
								.FirstOrDefault();
						if (findGroup?.DropDownItems.Find(instrumentsList.Name, true).FirstOrDefault() == null)
						{
							var group = CreateNewGroupItem(groupNames[1] + @"\");
							AddInstrumentInGroup(group, instrumentsList);
							findGroup?.DropDownItems.Add(group);
						}
					}
					else
					{
						AddInstrumentInGroup(toolStripMenuItem, instrumentsList);
					}

					continue;
				}
				var groupName = instrumentsList.Name;

				char[] delimiterChar = { '\\' };
				string[] groupsNames = groupName.Split(delimiterChar);

				if (groupsNames.Length > 2)
				{
					var attachIntegrument = new List<IInstrument>();
					attachIntegrument.AddRange(instrumentsList.Instruments);
					toolItem.DropDownItems.Add(CreateInstrumentMenuItem(groupsNames[1], attachIntegrument, groupName));
					toolItem.DropDownItems.OfType<NewFormToolStripMenuItem>().Where(t => (string)t.Tag == groupsNames[1])
						.Select(c => c)
						.FirstOrDefault()
						?.DropDownItems.Add(CreateMenuItem(instrumentsList));
				}
				else
				{
					toolItem.DropDownItems.Add(CreateMenuItem(instrumentsList));
				}
			}
		}
#endif

		// Not built: it calls ReFillNewsFilter, which the build does not hold.
#if UNRESOLVED_API
		private void TabControl1_SelectedPageChanged1(object sender, EventArgs e)
		{
			ReFillNewsFilter();
		}
#endif

		// Not built: it calls NewInstrumentSearchField, IInstrumentsList.GroupPath, which the build does not hold.
#if UNRESOLVED_API
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter)
			{
				IInstrumentsList instrumentsList = NewInstrumentSearchField.instrumentsList.FirstOrDefault();
				var item = new ToolStripMenuItemEx();
				if (instrumentsList == null) return true;
				item.ToolTipValue = instrumentsList.GroupPath;
				AddInstrumentToActiveTabGroupToolStripMenuItem_Click(item, new EventArgs());
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
#endif

		// Not built: it calls AccountChanged, Accounts_AccountChanged, Accounts (as a member), TradingManagerOnTradingDatafeedChanged, IInstrument.PropertyChanged, ..., which the build does not hold.
#if UNRESOLVED_API
		private void TabChartGroupTab_MouseDown(object sender, MouseEventArgs e)
		{
			var tab = sender as TabChartGroupTab;

			if (e.Button == MouseButtons.Right)
			{
				var groupName = GetGroupNameForTab(tab);

				// Handlers are detached from the old instrument, orders and positions before the
				// instrument changes, then attached to the new ones, so no object ends up with two
				// subscriptions.
				if (Accounts != null) Accounts.AccountChanged -= Accounts_AccountChanged;
				if (Core.TradingManager != null) Core.TradingManager.TradingDatafeedChanged -= TradingManagerOnTradingDatafeedChanged;

				if (this.Instrument != null)
				{
					this.Instrument.PropertyChanged -= Instrument_PropertyChanged;
				}

				if (tab != null)
				{
					var orders = Core.TradingManager.GetOpenOrders(tab.Instrument);
					if (orders != null)
						((List<ITradingOrder>)orders)
							.Where(o => o.Account != null && o.Account == Workspace.Core.TradingManager.Account)
							.ToList()
							.ForEach(o => o.PropertyChanged -= S4CHANGED);

					var trdpos = Core.TradingManager.GetOpenPositions(tab.Instrument);
					if (trdpos != null) trdpos.ForEach(o => o.PropertyChanged -= S4CHANGED);
				}

				if (Equals(DefaultTab, tab))
				{
					Instrument = tab.Instrument;
				}

				this.Instrument = tab.Instrument;

				if (this.Instrument != null)
				{
					this.Instrument.PropertyChanged += Instrument_PropertyChanged;
				}

				if (tab != null)
				{
					var orders = Core.TradingManager.GetOpenOrders(tab.Instrument);
					if (orders != null)
						((List<ITradingOrder>)orders)
							.Where(o => o.Account != null && o.Account == Workspace.Core.TradingManager.Account)
							.ToList()
							.ForEach(o => o.PropertyChanged += S4CHANGED);
					var trdpos = Core.TradingManager.GetOpenPositions(tab.Instrument);
					if (trdpos != null) trdpos.ForEach(o => o.PropertyChanged += S4CHANGED);
				}

				Accounts.AccountChanged -= Accounts_AccountChanged;
				Accounts.AccountChanged += Accounts_AccountChanged;
				if (Core.TradingManager != null) Core.TradingManager.TradingDatafeedChanged -= TradingManagerOnTradingDatafeedChanged;
				if (Core.TradingManager != null) Core.TradingManager.TradingDatafeedChanged += TradingManagerOnTradingDatafeedChanged;
				ActivateTab(tab.TabIndex);

				if (DefaultListOfCharts != null)
				{
					DefaultListOfCharts.DontSyncChartGroups = false;
				}

				// The most recently activated tab uses its default list of charts; any other tab
				// uses its default or last active chart.
				var lastActivated =
					Tabs.OrderByDescending(t => t.LastActivated).ToList().IndexOf(tab) == 0
						? tab.Instruments.DefaultListOfCharts
						: tab.Instruments.DefaultOrLastActive;


				Workspace.ChartGroupSelectionChanged(
					this.Text,
					this.IsSingleChartGroup,
					this.IsGalleryMode,
					this.Instrument,
					this.ChartsMode,
					this.Extent,
					this.Type.Name == "Layout" ? lastActivated.ChartInstrumentAndBarsPeriodTypeSettings : lastActivated);
			}
		}
#endif

		// Not built: it calls ICore.PluginLoader, TabChartGroup.ValbeZa, which the build does not hold.
#if UNRESOLVED_API
		private void Instrument_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (Equals(this.Instrument, sender) == false) return;

			if (e.PropertyName == "IsSubscribed" || e.PropertyName == "LastUpdateMode")
			{
				if (Core?.PluginLoader != null && this.ValbeZa?.AtPlusDataFacade != null)
					this.ValbeZa.AtPlusDataFacade.PerformChange();
			}
		}
#endif

		// Not built: it calls IInstrument.LastUpdateMode, InstrumentUpdateMode, IInstrument.LivefeedConnectionState, FeedConnectionState, which the build does not hold.
#if UNRESOLVED_API
		private int GetInstrumentStatusLevel(IInstrument instrument)
		{
			return
				instrument.LastUpdateMode == InstrumentUpdateMode.Subscribed
				&& instrument.LivefeedConnectionState == FeedConnectionState.Connected
					? 4
					: instrument.LastUpdateMode == InstrumentUpdateMode.Subscribed
					  && instrument.LivefeedConnectionState == FeedConnectionState.Connected
						? 3
						: instrument.LastUpdateMode == InstrumentUpdateMode.Subscribed
						  && instrument.LivefeedConnectionState == FeedConnectionState.Connecting
							? 2
							: instrument.LastUpdateMode == InstrumentUpdateMode.Subscribed
							  && instrument.LivefeedConnectionState == FeedConnectionState.Disconnected
								? 1
								: instrument.LastUpdateMode == InstrumentUpdateMode.Subscribed
								  && instrument.LivefeedConnectionState == FeedConnectionState.Fault
									? 0
									: -1;
		}
#endif

		// Not built: it calls IInstrument.LastTick, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		private void Instrument_PropertyChanged(Instrument sender)
		{
			this.Extent.AtPlusDataQuote.LastPrice = Instrument.LastTick.Value;
		}
#endif

		// Not built: it calls Instrument.InstrumentIdentifier, IInstrument.InstrumentIdentifier, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		private void TradingManagerOnTradingPositionChanged(object sender, TradeEventArgs e)
		{
			if (Instrument != null && e.Trade.Instrument.InstrumentIdentifier == Instrument.InstrumentIdentifier)
				this.Extent.AtPlusDataPosition.TradePosition = e.Trade;
		}
#endif

		// Not built: it calls Instrument.InstrumentIdentifier, IInstrument.InstrumentIdentifier, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		private void TradingManagerOnTradingTradeAdded(object sender, TradeEventArgs e)
		{
			if (Instrument != null && e.Trade.Instrument.InstrumentIdentifier == Instrument.InstrumentIdentifier)
				this.Extent.AtPlusDataPosition.TradePosition = e.Trade;
		}
#endif

		// Not built: it calls Instrument.InstrumentIdentifier, IInstrument.InstrumentIdentifier, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		private void TradingManagerOnTradingTradeClosed(object sender, TradeEventArgs e)
		{
			if (Instrument != null && e.Trade.Instrument.InstrumentIdentifier == Instrument.InstrumentIdentifier)
				this.Extent.AtPlusDataPosition.TradePosition = e.Trade;
		}
#endif

		// Not built: it calls ITradingManager.Account, ITradingOrder.OrderState, GetActiveTabGroupChart, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		void S4CHANGED(ITradingOrder order)
		{
			if ((Instrument == null || order.Instrument != Instrument || order.Account != Core.TradingManager.Account) &&
				order.OrderState != OrderState.Working) return;
			this.Extent.AtPlusDataOrders = GetActiveTabGroupChart(this).Request.InstrumentAndBarsPeriodType.TradingOrders;
		}
#endif

		// Not built: it calls ITradingOrder.OrderState, GetActiveTabGroupChart, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		private void TradingManagerOnOrderUpdated(object sender, OrderEventArgs orderEventArgs)
		{
			if (Instrument != null && orderEventArgs.Order.OrderState != OrderState.Working) return;
			this.Extent.AtPlusDataOrders = GetActiveTabGroupChart(this).Request.InstrumentAndBarsPeriodType.TradingOrders;

		}
#endif

		// Not built: it calls ITradingOrder.OrderState, OrderState.Untriggered, GetActiveTabGroupChart, TabChartGroup.Extent, which the build does not hold.
#if UNRESOLVED_API
		private void TradingManagerOnOrderSubmitted(object sender, OrderEventArgs orderEventArgs)
		{
			if (Instrument != null && orderEventArgs.Order.OrderState != OrderState.Working && orderEventArgs.Order.OrderState != OrderState.Untriggered) return;
			this.Extent.AtPlusDataOrders = GetActiveTabGroupChart(this).Request.InstrumentAndBarsPeriodType.TradingOrders;
		}
#endif

		#endregion Event Handlers

		//=========================================================================================

		#region Private Methods

		// Not built: it calls Utils.ContentArea, TabChartGroupTab.Instruments, which the build does not hold.
#if UNRESOLVED_API
		private string GetGroupNameForTab(TabChartGroupTab tab)
		{
			string groupName = "";
			var tabIndex = tab.TabIndex;
			if (tabIndex > 0)
			{
				// A tab whose parent is not one of the content areas falls back to its title text.
				var num = tab.Parent.Parent.Controls.OfType<Utils.ContentArea>().ToList().IndexOf(tab.Parent as Utils.ContentArea);
				if (num < 0)
					groupName = tab.Instruments.TitleText;
				else
				{
					// Content areas are labelled from 'A' by their index (65 is 'A'), followed by
					// the tab index, for example area 1 and tab 3 give "B3". Tab index 0 gives an
					// empty name.
					var char1 = (char)(65 + num);
					groupName = char1 + (tabIndex).ToString();
				}
			}

			return groupName;
		}
#endif

		// Not built: it calls LinkTabBtn, ChartGroupSynchronizerCallback, tabRange, which the build does not hold.
#if UNRESOLVED_API
		private void SwitchTabSynchroLabelText()
		{
			if (AutoSynchronize)
			{
				if (LinkTabBtn != null)
					LinkTabBtn.Text = LinkTabBtn.Tag.ToString();
				if (ChartGroupSynchronizerCallback != null)
				{
					ChartGroupSynchronizerCallback.SynchronizeInstrument(Instrument, this, IsGalleryMode);
					foreach (var t in tabRange.MasterContainer.Controls.OfType<TabChartGroupTab>().Where(t => t.Instrument != null))
					{
						t.Instruments.ProcessAutoSynchronizeTemplate();
					}
				}
			}
			else 
			{
				if (LinkTabBtn != null)
					LinkTabBtn.Text = LinkTabBtn.Tag + " OFF";
			}

			AutoSynchronizeMenuItem.Checked = AutoSynchronize;
		}
#endif

		// Not built: it calls IChart.LastUpdateMode, InstrumentUpdateMode, IChart.ActiveExchange, which the build does not hold.
#if UNRESOLVED_API
		private int GetChartConnectionLevel(IChart chart)
		{
			return chart.LastUpdateMode == InstrumentUpdateMode.Subscribed && chart.ActiveExchange.Connections.Count > 0 ? 2 : chart.LastUpdateMode == InstrumentUpdateMode.NoUpdate && chart.ActiveExchange.Connections.Count == 0 ? 1 : 0;
		}
#endif

		// Not built: it calls RequestStatusChanged, which the build does not hold.
#if UNRESOLVED_API
		private void ListOfCharts_RequestStatusChanged(object sender, ChartEventArgs e)
		{
			RequestStatusChanged?.Invoke(this, EventArgs.Empty);
		}
#endif

		// Not built: it calls InitCommands, InitRibbonBar, which the build does not hold.
#if UNRESOLVED_API
		private void RebuildCommands()
		{
			InitCommands();

			InitRibbonBar();
		}
#endif

		// Not built: it calls TabChartGroup.MainForm, StandardToolbar, ChartTemplatePart.InstrumentTemplate, TabChartGroupTab.Instruments, which the build does not hold.
#if UNRESOLVED_API
		private void LoadTabChatrGroupTemplate()
		{
			if (this.MainForm != null)
			{
				this.MainForm.Workspace.Templates.CurrentCategory = TemplateCategory;
				this.MainForm.Workspace.Templates.SelectedTemplateName = SelectedTemplateName;
			}

			// The reload key is read first, because RemoveSelectedKeys clears it in the next step.
			bool reloaded = StandardToolbar.SelectedKeys.Contains(StandardToolbar.ReloadTemplateCommandKey);
			StandardToolbar.RemoveSelectedKeys(StandardToolbar.ReloadTemplateCommandKey, StandardToolbar.ReloadedMessageCommandKey);

			var tabs = TabChartGroupTabs().ToList();
			foreach (var tab in tabs)
			{
				tab.Instruments.LoadChartsTemplatePart(ChartTemplatePart.InstrumentTemplate);
			}

			// On a reload request the instrument template part is applied a second time to every
			// tab.
			if (reloaded)
			{
				foreach (var tab in tabs)
				{
					tab.Instruments.LoadChartsTemplatePart(ChartTemplatePart.InstrumentTemplate);
				}
			}
		}
#endif

		// Not built: it calls NewsPanel, IInstrument.LastUpdateMode, ListOfCharts.ActiveChart, InstrumentUpdateMode, IInstrument.LivefeedConnectionState, ..., which the build does not hold.
#if UNRESOLVED_API
		private void RefreshActiveChart()
		{
			IInstrument instrumentForLoadTemplate = Instrument;

			NewsPanel.Instrument = null;
			NewsPanel.Instrument = instrumentForLoadTemplate;
			IInstrument instrument = Instrument;
			var lastUpdateMode = instrument.LastUpdateMode;
			IChart chart;
			if ((lastUpdateMode != InstrumentUpdateMode.NoUpdate || instrument.LivefeedConnectionState != FeedConnectionState.NA) && ListOfCharts.ActiveChart.Request.BarType != "No Data")
			{
				chart = ListOfCharts.ActiveChart;
				chart.Calendar.Position = chart.Projection.EndPosition - 1;
			}
		}
#endif

		// Not built: it calls TabChartGroupTab.Instruments, ListOfChartCompareGroups, ChartTemplatePart.InstrumentTemplate, which the build does not hold.
#if UNRESOLVED_API
		private void LoadTabChatrGroupTemplate(string templateName)
		{
			// The previous Performing value is restored at the end, so nested calls do not clear
			// the flag early.
			bool performing = Performing;
			Performing = true;
			foreach (var tab in TabChartGroupTabs())
			{
				Control listOfCharts = tab.Instruments.DefaultOrLastActive.Parent;
				// Climbs the parent chain until a ListOfChartsBase is found.
				while (listOfCharts is ListOfChartsBase == false)
					listOfCharts = listOfCharts.Parent;
				// Only a chart in the tab's own default list, and outside a compare group, is
				// loaded through its chart panel; in every other case the whole list loads the
				// template.
				if (listOfCharts == tab.Instruments.DefaultListOfCharts && tab.Instruments is ListOfChartCompareGroups == false)
					tab.Instruments.DefaultOrLastActive.LoadChartsTemplate(templateName);
				else
					tab.Instruments.LoadChartsTemplate(templateName);
				tab.Instruments.LoadChartsTemplatePart(ChartTemplatePart.InstrumentTemplate);
				tab.Invalidate();
			}
			Performing = performing;
		}
#endif
		private bool Performing { get; set; }
		// Not built: it calls TabChartGroupTab.Instruments, LayoutTemplate, BarType, ChartPanel, which the build does not hold.
#if UNRESOLVED_API
		private void EnsureDistinctTabTemplates()
		{
			string selectedTemplateName = SelectedTemplateName;
			foreach (var tab in TabChartGroupTabs())
			{
				string text = tab.Instruments.SelectedTemplateName;
				int num = 2;
				int num2 = 0;
				// Reloads at most 10 times while the tab still shares the group's template; num
				// picks which entry of ChartPanel.ChartTemplates is loaded, 3 for the standard or
				// large standard template, otherwise 2.
				while (text == selectedTemplateName && num2++ < 10)
				{
					if (selectedTemplateName == LayoutTemplate.StandardTemplateName(Core, BarType))
					{
						num = ((selectedTemplateName == LayoutTemplate.LargeStandardTemplateName(Core, BarType)) ? 1 : 3);
					}
					else
					{
						if (selectedTemplateName == LayoutTemplate.LargeStandardTemplateName(Core, BarType))
						{
							num = 3;
						}
					}

					tab.Instruments.LoadChartsTemplate(ChartPanel.ChartTemplates.Skip(num).First());
					text = tab.Instruments.SelectedTemplateName;
				}
			}
		}
#endif

		private void HandleDisabledCommand(string keyForDisable)
		{
		}



		#endregion Private Methods

		//=========================================================================================

		#region Overrides

		public bool isold = false;

		// Not built: it calls WorkspaceOpenedInstrumentIdentifier, MessageBox, MessageBoxResult, which the build does not hold.
#if UNRESOLVED_API
		public override void OnClosing(ref bool cancel)
		{
			// Confirmation is only asked while the workspace-opened instrument identifier is
			// disabled, and only when there is at least one tab.
			if (WorkspaceOpenedInstrumentIdentifier.IsDisabled(Core))
			{
				var tabs = Tabs.ToList();
				if (tabs.Count < 1)
					return;

				if (MessageBoxResult.No == ValbeZa.UserControls.MessageBox.ShowYesNo(
						 "Layout '" + this.Text + "' is about to be closed!" +
						   (tabs.Count > 1 ?
						   "\n" + (tabs.Count - 1).ToString() + " chart group" + (tabs.Count > 2 ? "s are" : " is") + " also will be closed!" :
						   "") +
						   "\nDo you want continue to close it?"))
				{
					cancel = true; // do not close the chart group
				}
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public override void OnClosed()
		{
			this.Closable = true;
			tabRange.MasterContainer = null;
			this.SelectedNewsList.InstrumentsChanged -= SelectedNewsList_InstrumentsChanged;
			base.OnClosed();
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		private ChartMode chartsMode;
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public ChartMode ChartsMode
		{
			get
			{
				return chartsMode;
			}
			set
			{
				chartsMode = value;
				RefreshActiveChart();
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public bool AutoSynchronize => AutoSynchronizeMenuItem.Checked;
#endif

		public bool AutoSynchronizeTimeFrame
		{
			get { return true; }
		}

		public bool LazyChartCreation
		{
			get { return false; }
		}

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public IEnumerable<IChart> GetChartsByInstrument(Instrument instrument)
		{
			foreach (var tab in this.TabChartGroupTabs())
			{
				if (tab.Instrument != instrument)
				{
					continue;
				}
				var listOfCharts = tab.Instruments.DefaultListOfCharts;
				if (listOfCharts == null)
				{
					yield break;
				}
				foreach (var chart in listOfCharts.Charts)
				{
					if (!Equals(chart.Instrument, instrument))
					{
						continue;
					}
					yield return chart as Chart;
				}
			}
			yield break;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void SetInstrument(Instrument instrument, IChart initiator)
		{
			if (instrument == null)
			{
				return;
			}
			// An instrument already shown in a tab is left alone so it does not appear in two
			// tabs.
			if (IsCurrentTabAlreadyOpened(instrument, false))
			{
				return;
			}


			// Only the most recently activated tab that shows the group's current instrument is
			// changed.
			var tab = Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated).FirstOrDefault();
			if (tab == null)
			{
				return;
			}

			if (IsGalleryMode)
			{
				foreach (var chart in tab.Instruments.Charts)
				{
					chart.SetInstrument(instrument);
				}
			}
			else
			{
				tab.Instruments.DefaultOrLastActive.SetInstrument(instrument, initiator);
			}
			Instrument = instrument;
		}
#endif

		// Not built: it calls TabChartGroupTab.LastActivated, GetActiveTabGroupChart, the Instrument setter, ReFillNewsFilter, which the build does not hold.
#if UNRESOLVED_API
		public void SetInstrument(Instrument instrument, TimeFrame timeFrame, IChart initiator)
		{
			if (instrument == null)
			{
				return;
			}

			if (IsCurrentTabAlreadyOpened(instrument, false))
			{
				return;
			}

			var tab = Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated).FirstOrDefault();
			if (tab == null)
			{
				return;
			}

			var templatItem = (GetActiveTabGroupChart(this) as MenuItem).Template;
			if (IsGalleryMode)
			{
				foreach (var chart in tab.Instruments.Charts)
				{
					chart.SetInstrument(instrument, timeFrame);
					chart.ApplyTemplate(templatItem);
				}
			}
			else
			{
				var charts = tab.Instruments.GetChartsByPosition(initiator);
				var i = 0;
				foreach (var chart in charts)
				{
					if (i == 0)
					{
						chart.SetInstrument(instrument, timeFrame);
						chart.ApplyTemplate(templatItem);
					}
					else
					{
						chart.Request = chart.Request.ApplyNewTimeFrame(timeFrame);
					}
					// The counter only advances on charts of a different type from the initiator,
					// so every chart up to and including the first chart of another type gets the
					// new instrument and template; after that, charts only take the time frame.
					if (initiator.GetType().IsInstanceOfType(chart) == false) i++;
				}
			}
			Instrument = instrument;
			ReFillNewsFilter();
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void ChangeTimeFrame(TimeFrame newTimeFrame, IChart initiator)
		{
			if (newTimeFrame == null)
			{
				throw new ArgumentNullException("newTimeFrame");
			}
			if (initiator == null)
			{
				throw new ArgumentNullException("initiator");
			}
			var tab = Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated).FirstOrDefault();
			if (tab == null)
			{
				return;
			}
			var charts = IsGalleryMode
				? tab.Instruments.Charts.ToList()
				: this.GetChartsAtPosition(tab.Instruments.DefaultOrLastActive.Index, null).ToList();
			var chartPanel = charts.FirstOrDefault();
			if (chartPanel != null)
			{
				// Auto synchronize is switched off around the history load so the time frame
				// change on the first chart is not passed on to other groups; the previous value
				// is then restored.
				var autoSynchronize = this.AutoSynchronize;
				this.AutoSynchronizeMenuItem.Checked = false;
				chartPanel.Request = chartPanel.Request.ApplyNewTimeFrame(newTimeFrame);
				Instrument.PrepareLoadingHistoryBars();
				Core.RequestHistoryDataAndWait(chartPanel.Request, true);
				this.AutoSynchronizeMenuItem.Checked = autoSynchronize;
				foreach (var chart in charts)
				{
					// Charts of the same type as the initiator are skipped; the initiator has
					// already changed its own time frame.
					if (initiator.GetType().IsInstanceOfType(chart))
					{
						continue;
					}
					chart.Request = chart.Request.ApplyNewTimeFrame(newTimeFrame);
				}
			}
		}
#endif

		// Not built: it calls ListOfCharts (as a member), ChartPanel, which the build does not hold.
#if UNRESOLVED_API
		private IEnumerable<IChart> GetChartsAtPosition(int index, IChart skipChart)
		{
			foreach (var chartPanel in ListOfCharts.Charts)
			{
				var parent = chartPanel as Control;
				while (parent is ChartPanel == false && parent != null)
				{
					parent = parent.Parent;
				}
				var listOfChartsBase = parent as ChartPanel;
				if (listOfChartsBase == null)
				{
					continue;
				}
				if (listOfChartsBase.Index == index && chartPanel.Visible)
				{
					if (skipChart != chartPanel)
					{
						yield return chartPanel;
					}
				}
			}
			yield break;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void ApplyChartsTemplate(TemplateItem template, IChart initiator)
		{
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			var tabs = this.Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated).ToList();
			var tabsToApplyResult = new List<bool>();

			foreach (var tab in tabs)
			{
				var chartPanels = tab.Instruments.GetChartsByPosition(null).ToList();
				foreach (var chartPanel in chartPanels)
				{
					if (chartPanel != null)
					{
						tabsToApplyResult.Add(chartPanel.CanApplyTemplate(template));
					}
				}
			}
			// A single chart that cannot take the template asks the user to confirm before
			// anything is applied.
			if (tabsToApplyResult.Contains(false))
			{
				if (MessageBoxResult.OK != UserControls.MessageBox.Show(
					"Some of the charts in the other tab groups use price range that hasn't matching to chart template's price range.\r\nThis can cause problems with template"))
				{
					return;
				}
			}
			// A tab is loaded once for each of its charts other than the initiator, so a tab with
			// several charts loads the template several times.
			foreach (var tab2 in from tab in tabs
								 let chartPanels = tab.Instruments.GetChartsByPosition(null).ToList()
								 where chartPanels != null
								 from chartPanel in chartPanels
								 where chartPanel != initiator
								 select tab)
			{
				tab2.Instruments.LoadChartsTemplate(template);
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void ApplyChartsTemplatePart(TemplateItem template, ChartTemplatePart templatePart, IChart initiator)
		{
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			var list = (from tab in this.Tabs
						where tab.Instrument == this.Instrument
						orderby tab.LastActivated descending
						select tab).ToList<TabChartGroupTab>();

			// Window charts are loaded directly when they are selected, or when at most one tab
			// matches.
			list.Where(tab => tab.Instruments.DefaultOrLastActive.IsWindow &&
							  (tab.Instruments.DefaultOrLastActive.IsSelected || list.Count < 2))
				.ToList().ForEach(
				tab => tab.Instruments.DefaultOrLastActive.LoadChartsTemplatePart(templatePart, template));

			foreach (var tab2 in from tab in list
								 let chartPanels = tab.Instruments.GetChartsByPosition(null).ToList()
								 where chartPanels != null
								 from chartPanel in chartPanels
								 where chartPanel != initiator
								 select tab)
			{
				tab2.Instruments.LoadChartsTemplatePart(templatePart, template);
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void SynchronizeActionBar(object actionBarSettings, IChart initiator)
		{
			if (actionBarSettings == null)
			{
				return;
			}
			foreach (var tab in from tab in this.Tabs
								let chartPanels = tab.Instruments.GetChartsByPosition(null).ToList()
								where chartPanels != null
								from chartPanel in chartPanels
								where chartPanel != initiator && ((ActionBarSettings)actionBarSettings).ActionBar.CompareActionBar(chartPanel.ActionBar.ActionBarSettings.ActionBar)
								select tab)
			{
				tab.Instruments.LoadChartsStrategy(actionBarSettings as ActionBarSettings);
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void SynchronizeHistoryRequest(DatafeedHistoryRequest request, IChart initiator)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}
			if (IsCurrentTabAlreadyOpened(request.InstrumentAndBarsPeriodType.Instrument, false))
			{
				return;
			}
			var requests = new List<DatafeedHistoryRequest>();
			var tabs = this.Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated).ToList();
			var requestsEqual = new List<bool>();

			foreach (var t in tabs)
			{
				var charts = t.Instruments.GetChartsByPosition(null);
				foreach (var chart in charts)
				{
					var newRequest = request.CloneAndApplyNewSource(chart.Request.BarsPeriod.Type, chart.Request.MarketDataType);
					requestsEqual.Add(newRequest.IsBarsPeriodEqualTo(chart.Request));
					// The first chart of the least recently activated tab gets no switched
					// request; it is served by the RefreshHistoryRequest pass below.
					if (t.LastActivated == tabs.LastOrDefault().LastActivated &&
						charts.FirstOrDefault() == chart)
						continue;
					requests.Add(newRequest);
				}
			}
			if (requestsEqual.Contains(false))
			{
				// When any chart's bar period differs from the incoming request, the request falls
				// back to daily bars with the default market data type, provided the user
				// confirms.
				request = request.CloneAndApplyNewSource(BarType.Day, Core.PreferenceManager.Data.MarketData.DefaultType);
				if (MessageBoxResult.OK != UserControls.MessageBox.Show(
					"Some of the charts in the other tab groups use history request that hasn't matching to chart's requests.\r\nThis can cause problems with synchronizing and update of the CompareItem.\r\nDefault history request (Daily) is performing in this case"))
				{
					return;
				}
			}
			foreach (var t in tabs)
			{
				var charts2 = t.Instruments.GetChartsByPosition(null);
				foreach (var chart2 in charts2)
				{
					if (initiator.GetType().IsInstanceOfType(chart2) == false)
					{
						Core.RefreshHistoryRequest(chart2.Request, request).Forward();
					}
				}
			}
			// Duplicate requests are collapsed before switching, and SwitchHistoryRequestsAndWait
			// is called only when at least one request remains.
			if (requests.RemoveDuplicates((DateTime current) => request).ToList().Count > 0)
			{
				Core.SwitchHistoryRequestsAndWait(requests, null, false, null);
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void SetAtPlusPlusOptions(AtPlusPlusOptions options, IChart initiator)
		{
			if (options == null)
			{
				return;
			}
			foreach (var tab in this.Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated))
			{
				var charts = tab.Instruments.GetChartsByPosition(null);
				foreach (var chart in charts)
				{

					if (chart != initiator)
					{
						ApplyAtPlusPlusOptions(options, tab, chart.Index, chart);
					}
				}

			}
		}
#endif

		// Not built: it calls TabChartGroupTab.Instruments, ListOfChartsBase.Index, ListOfChartsBase.GetChartsByPosition, IChart.SetAtPlusPlusOptions, which the build does not hold.
#if UNRESOLVED_API
		private void ApplyAtPlusPlusOptions(AtPlusPlusOptions atPlusPlusOptions, TabChartGroupTab tab, int index, IChart initiator)
		{
			Control parent = tab.Instruments.DefaultOrLastActive.Parent;
			while (parent is ListOfChartsBase == false)
			{
				parent = parent.Parent;
			}
			var listOfChartsBase = parent as ListOfChartsBase;
			if (listOfChartsBase != null)
			{
				if (listOfChartsBase.Index != index)
				{
					listOfChartsBase = tab.Instruments;
				}
				// TakeWhile applies the options up to the first chart of the initiator's type;
				// ToList forces the lazy sequence to run.
				listOfChartsBase.GetChartsByPosition(initiator).TakeWhile(delegate (IChart chart)
				{
					if (initiator.GetType().IsInstanceOfType(chart))
					{
						return false;
					}
					chart.SetAtPlusPlusOptions(atPlusPlusOptions);
					return true;
				}).ToList();
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void SetStrategy(IStrategy strategy, IChart initiator, Func<IStrategy> strategyCreator = null)
		{
			var tabs = this.Tabs.Where(t => t.Instrument == this.Instrument).OrderByDescending(t => t.LastActivated).ToList();
			foreach (var t in tabs)
			{
				var charts = t.Instruments.GetChartsByPosition(null);
				foreach (var chart in charts)
				{
					if (chart != initiator)
					{
						this.ApplyStrategy(strategy, t, chart.Index, false);
					}
				}
			}
		}
#endif

		// Not built: it calls TabChartGroupTab.Instruments, ListOfChartsBase.Index, TabChartGroup.ActiveChart, DivisionInfo, ListOfChartsBase.SetStrategy, ..., which the build does not hold.
#if UNRESOLVED_API
		private void ApplyStrategy(IStrategy strategy, TabChartGroupTab tab, int index, bool aktiv)
		{
			Control parent = tab.Instruments.DefaultOrLastActive.Parent;
			while (parent is ListOfChartsBase == false)
			{
				parent = parent.Parent;
			}
			var listOfChartsBase = parent as ListOfChartsBase;
			if (listOfChartsBase != null)
			{
				if (listOfChartsBase.Index != index)
				{
					listOfChartsBase = tab.Instruments;
				}

				var chart = this.ActiveChart;
				if (aktiv)
				{
					if (chart != null)
					{
						DivisionInfo divisionInfo = (chart is Chart) ? ((Chart)chart).Projection.DivisionInfo : null;

						listOfChartsBase.SetStrategy(strategy, divisionInfo);
					}
				}
				else
				{
					// Strategies are applied up to the active chart; ToList forces the lazy
					// sequence to run.
					listOfChartsBase.GetChartsByPosition(null).TakeWhile(chart1 =>
					{
						if (Equals(chart, chart1))
						{
							return false;
						}
						DivisionInfo divisionInfo = (chart is Chart) ? ((Chart)chart).Projection.DivisionInfo : null;
						listOfChartsBase.SetStrategy(strategy, divisionInfo);
						return true;
					}).ToList();
				}
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void AddNewChart(DatafeedHistoryRequest request, IChart senderChart = null)
		{
			// Nothing happens unless both a request and a sender chart are given.
			if (request != null && senderChart != null)
			{
				IsModified = true;
				var index = 1;
				var flag = false;
				TabChartGroupTab tab = Tabs.Where(t => t.Instrument == this.Instrument).FirstOrDefault();
				if (tab == null)
				{
					tab = tabControl1.Controls.OfType<TabChartGroupTab>().Where(t => t.TabIndex == 0).First();
				}

				IEnumerable<IChart> enumerable = new List<IChart>();
				foreach (var t in tabRange.MasterContainer.Controls.OfType<TabChartGroupTab>())
				{
					var charts = t.Instruments.GetChartsByPosition(null);
					if (t.Instrument == this.Instrument)
					{
						foreach (var chart in charts)
						{
							// The request is reloaded when any chart of the current instrument
							// changed its start or end.
							if (((Chart)chart).Request.SyncStartAndEnd(((Chart)chart).Calendar, request, this.Core))
							{
								flag = true;
							}
						}
					}
					enumerable = enumerable.Concat(this.GetChartsAtPosition(tab.Instruments.Index, null));
				}
				if (flag)
				{
					Core.RequestHistoryData(request, false, true);
				}
				IChart lastChart = ListOfCharts.ActiveChart;
				if (lastChart != null)
				{
					ChartItem chart2 = ListOfCharts.Items.FirstOrDefault(c => c.Panel == ListOfCharts.ActiveChart && !ListOfCharts.IsDisposed);

					do
					{
						// IncreaseChart is called again until it returns a list whose
						// InitialChartsTemplatePart is not None, which resets index to 1 and ends
						// the loop; each None result raises index to at least 2 and repeats.
						index = (ListOfCharts.IncreaseChart(chart2).InitialChartsTemplatePart == ChartTemplatePart.None) ? (index + 1) : 1;
					}
					while (index > 1);
					if (ActiveChordsChart != null && senderChart is TemplateRib && ListOfCharts.IsSelected)
					{
						request.SplitAndMerge = ActiveChordsChart.Request.SplitAndMerge;
					}
					IChart chart3 = ListOfCharts.Charts.Where((IChart c) => c.Visible == false).TakeWhile((IChart c) => c.Instrument == null).FirstOrDefault<IChart>();
					if (chart3 != null && ((ChartPanel)chart3).TradeSettingsControlParent != null)
					{
						((ChartPanel)chart3).TradeSettingsControlParent.Invoke(new MethodInvoker(() =>
						{
							((ChartPanel)chart3).TradeSettingsControlParent.Controls.Clear();
						}));
					}
				}
				else
				{
					ListOfCharts.AddChart(request);
				}
				if (NewChartIndex == 2)
				{
					ListOfCharts.MaximizeChart();
				}
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void MaximizeChart(IChart initiator, bool bMaximize)
		{
			if (bMaximize == true)
			{
				var tabs = this.Tabs.ToList();
				foreach (var t in tabs)
				{
					var num = tabRange.MasterContainer.Controls.OfType<TabChartGroupTab>().ToList().IndexOf(t);
					var charts = t.Instruments.GetChartsByPosition(null);
					foreach (var c in charts)
					{
						if (AutoSynchronize || initiator == c)
						{
							int num2 = Tabs.OrderByDescending(tab => tab.LastActivated).ToList().IndexOf(tabRange.MasterContainer.Controls.OfType<TabChartGroupTab>().FirstOrDefault(tab => tab.TabIndex == num));
							t.Instruments.RestorePanelSize(initiator);
							t.Instruments.MaximizeChart(initiator);
							// Stops after the first matching chart of a tab when there is only one
							// tab, or when the tab at this position is both the most recently
							// activated and the first one.
							if (Tabs.Count() < 2 || num2 == 0 && t.TabIndex == 0)
							{
								break;
							}
						}
					}
				}
			}
			else
			{
				var tabs2 = this.Tabs.ToList();
				foreach (var t2 in tabs2)
				{
					var num = this.tabRange.MasterContainer.Controls.OfType<TabChartGroupTab>().ToList().IndexOf(t2);
					var charts2 = t2.Instruments.GetChartsByPosition(null);
					foreach (var chart in charts2)
					{
						if (this.AutoSynchronize || initiator == chart)
						{
							int num2 = this.Tabs.OrderByDescending(tab => tab.LastActivated).ToList().IndexOf(this.tabRange.MasterContainer.Controls.OfType<TabChartGroupTab>().FirstOrDefault(tab => tab.TabIndex == num));
							t2.Instruments.RestorePanelSize(initiator);
							if (this.Tabs.Count() < 2 || (num2 == 0 && t2.TabIndex == 0))
							{
								break;
							}
						}
					}
				}
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public IEnumerable<IChart> Charts
		{
			get
			{
				foreach (var tab in this.TabChartGroupTabs())
				{
					var listOfCharts = tab.Instruments.DefaultListOfCharts;
					if (listOfCharts == null)
					{
						continue;
					}
					foreach (var chartItem in listOfCharts.Items)
					{
						var chartInstrumentAndBarsPeriodTypeSettings = chartItem as ChartInstrumentAndBarsPeriodTypeSettings;
						if (chartInstrumentAndBarsPeriodTypeSettings != null)
						{
							foreach (var chartItem2 in chartInstrumentAndBarsPeriodTypeSettings.Items)
							{
								yield return chartItem2.Panel;
							}
						}
						else
						{
							yield return chartItem.Panel;
						}
					}
				}
				yield break;
			}
		}
#endif

		#endregion Overrides

		//=========================================================================================

		#region New Stuff

		private string tabChartGroupTemplateCategory;

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		private bool _isGalleryMode;
#endif

		private PrintPreviewDialog printPreviewDialog;

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public string TemplateCategory
		{
			get
			{
				return this.DefaultListOfCharts != null ? this.DefaultListOfCharts.TemplateCategory : this.tabChartGroupTemplateCategory;
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public string SelectedTemplateName
		{
			get
			{
				return this.DefaultListOfCharts != null ? this.DefaultListOfCharts.SelectedTemplateName : null;
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public bool IsGalleryMode
		{
			get
			{
				return this._isGalleryMode;
			}
			private set
			{
				this._isGalleryMode = value;
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public ToolStripMenuItem CreateChartGroupMenuItem(IChart chart)
		{
			if (this.TopToolStripMenuItem == null)
			{
				throw new Exception("Missing toolstrip, cannot create menu");
			}
			return this.TopToolStripMenuItem.SubMenu;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem)
		{
		}
#endif
		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public object CreateChartGroupToolbarItem(IChart chart, object cmd)
		{
			return new
			{
				Tag = string.Format("TICKER{0}", this.Instruments.ToList().IndexOf(chart.Instrument))
			};
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void ReleaseChartGroupMenuItem(object command)
		{
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void Print()
		{
			// The dialog and its print handler are created once and reused on every call.
			if (printPreviewDialog == null)
			{
				var printDocument = new PrintDocument
				{
					DefaultPageSettings =
					{
						Landscape = true
					}
				};
				printPreviewDialog = new PrintPreviewDialog();
				// A zero-sized window prints in portrait; otherwise portrait-shaped content keeps
				// landscape, which is the default set above.
				if (Width == 0 || Height == 0)
				{
					printDocument.DefaultPageSettings.Landscape = false;
				}
				else if ((float)Width / printDocument.DefaultPageSettings.PaperSize.Width < (float)Height / printDocument.DefaultPageSettings.PaperSize.Height)
				{
					printDocument.DefaultPageSettings.Landscape = true;
				}
				printPreviewDialog.Document = printDocument;
				printPreviewDialog.Document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					Image image = Draw2Image(false, false);
					e.Graphics.DrawImage(image, new RectangleF(0f, 0f, e.PageSettings.PrintableArea.Width, e.PageSettings.PrintableArea.Height));
					image.Dispose();
				};
			}
			printPreviewDialog.ShowDialog(Workspace.Core.MainForm);
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public Image Draw2Image(bool chartOnly, bool drawWatermark)
		{
			// Watermark visibility is switched for the render only and restored afterwards.
			var flag = WatermarkText.Visible;
			WatermarkText.Visible = drawWatermark;
			var result = RenderToImage();
			WatermarkText.Visible = flag;
			return result;
		}
#endif

		// Not built: it calls NR, Layout, Utils.ContentArea, Workspace (as a member), TabChartGroupTab.Instruments, ..., which the build does not hold.
#if UNRESOLVED_API
		private Image RenderToImage()
		{
			int width = Width;
			// The bitmap has the full height, but the layout is drawn only into the area above NR;
			// NR is then drawn onto the same bitmap.
			int num = Height - NR.Height;
			var layout = new Layout(Core);
			var contentArea = new Utils.ContentArea(Workspace) { BackColor = Color.Black };
			contentArea.SetBounds(0, 0, width, num);
			layout.Controls.Add(contentArea);
			var tabChartGroupTab = Tabs.FirstOrDefault();
			// The first tab's size handler is detached before the tabs are cloned into the
			// offscreen layout.
			if (tabChartGroupTab != null)
				tabChartGroupTab.Controls.Find(tabChartGroupTab.Instruments.Name, true).FirstOrDefault().ClientSizeChanged -=
					tabChartGroupTab.ClientTabGroupAreaSize;

			foreach (var c in this.Tabs)
			{
				contentArea.Controls.Add(c.DeepClone());
			}
			SplitterParams args = Extent.AtPlusPlusConfiguration.SplitterParams.DeepClone();
			if (args.WidthCounts.Count > 0)
			{
				args.WidthCounts.ForEach(c =>
				{
					if (contentArea.Controls.Find(c.Name, true).FirstOrDefault() is ListOfChartsBase listOfCharts)
					{
						var instrument = listOfCharts.Parent is TabChartGroupTab tabGroup ? tabGroup.Instrument : null;
						if (Instrument == null && instrument != null)
						{
							Instrument = instrument;
						}
					}
				});
			}
			layout.SetParams(args);
			layout.Location = new Point(0, 0);
			layout.Size = new Size(width, num);
			layout.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left);
			var bitmap = new Bitmap(width, Height);
			layout.DrawToBitmap(bitmap, new Rectangle(0, 0, width, num));
			var graphics = Graphics.FromImage(bitmap);
			NR.Draw(graphics);
			// The offscreen layout's controls are removed before the bitmap is returned.
			layout.Controls.Clear();
			return bitmap;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public bool CanActivate(IControl control)
		{
			return true;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void Activate(IControl control)
		{
		}
#endif

		private void OnIgnoredEvent(object sender, EventArgs e)
		{
		}

		// Not built: it calls ListOfCharts (as a member), ListOfChartsBase.ActiveChart, SelectionChanged, CurrentTemplateItem, which the build does not hold.
#if UNRESOLVED_API
		private void SetActiveListOfCharts(ListOfChartsBase listOfCharts)
		{
			if (ListOfCharts != listOfCharts)
			{
				ListOfCharts = listOfCharts;
			}
			SelectionChanged(listOfCharts.ActiveChart, CurrentTemplateItem);
		}
#endif

		// Not built: it calls Menu.SubMenu, IInstrument.GetDisplayName, ICore.Scheduler, which the build does not hold.
#if UNRESOLVED_API
		private void RefreshInstrumentsMenu()
		{
			// The menu is rebuilt on the core scheduler rather than the calling thread. Entries
			// are numbered from 1 with an access-key prefix, for example "&1: name".
			new Task(() =>
			{
				Menu.SubMenu.Clear();
				foreach (var instrument in Instruments.ToList())
				{
					var num = Instruments.ToList().IndexOf(instrument) + 1;
					Menu.SubMenu.Add(string.Format("&{0}: {1}", num, instrument.GetDisplayName()));
				}
			}).Start(Core.Scheduler);
		}
#endif

		// Not built: it calls Command (as a member), CommandRequestChartGroup, which the build does not hold.
#if UNRESOLVED_API
		private void InitCommandRequests()
		{
			Command = new CommandEventHandler(OnCommandRequest);
			CommandRequestChartGroup.CommandRequestBackwardLive += Command;
			CommandRequestChartGroup.CommandRequestFullscreen += Command;
			CommandRequestChartGroup.CommandRequestMaximizeChart += Command;
			CommandRequestChartGroup.CommandRequestMinimizeChart += Command;
		}
#endif

		// Not built: it calls Ribbon_RibbonCommandClicked, which the build does not hold.
#if UNRESOLVED_API
		private void OnCommandRequest(string command)
		{
			Ribbon_RibbonCommandClicked(this, new EventArgs<string>(command));
		}
#endif

		// Not built: it calls NewsPanel, SynchronizeInstrument, which the build does not hold.
#if UNRESOLVED_API
		private void NewsPanel_Changed(object sender, EventArgs e)
		{
			SynchronizeInstrument(Instrument, NewsPanel);
		}
#endif

		#endregion New Stuff

		//=========================================================================================

		#region IWorkspaceItem Implementation

		public bool IsWindow => false;

		// Not built: it calls InvokeHighlight, which the build does not hold.
#if UNRESOLVED_API
		public void Activate()
		{
			InvokeHighlight();
		}
#endif

		public static void RegisterWorkspaceItemsClass()
		{
			BaseWorkspaceItemState.RegisterType(typeof(TabChartGroupWorkspaceItemState));
		}

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public IEnumerable<IWorkspaceItem> SubItems
		{
			get
			{
				return Tabs.ToList();
			}
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs; its state would change the saved workspace format.
#if UNRESOLVED_API
		public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
		{
			TabChartGroupWorkspaceItemState tChartGrpState = new TabChartGroupWorkspaceItemState(this.Workspace, null,
				WindowState, StartPosition, Size, Left, Top, WatermarkText.Text, WatermarkText.Font,
				WatermarkText.ForeColor, WatermarkText.Visible, Text, Performing, IsGalleryMode,
				AutoSynchronizeMenuItem.Checked, SplitterOrientation,
				Extent.AtPlusPlusConfiguration.SplitterParams.DeepClone());

			foreach (TabChartGroupTab current in this.Tabs)
			{
				WorkspaceItemState value;
				if (states.TryGetValue(current, out value))
				{
					value.ParentWorkspaceItemKey = tChartGrpState.UniqueKey;
					states[current] = value;
				}
			}
			states[this] = tChartGrpState;

			return tChartGrpState;
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public void ApplyTemplate(TemplateItem template)
		{
			this.LoadTabChatrGroupTemplate(template.Name);
		}
#endif

		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		public TemplateItem GetTemplate()
		{
			return (GetActiveTabGroupChart(this) as MenuItem).Template;
		}
#endif

		public void SetInstrument(Instrument instrument)
		{
			// No chart of the group set itself (the initiator the built charts leave out): the selected tab's charts all take it.
			this.SetInstrument(instrument, (IChart)null);
		}

		public void SetInstrument(Instrument instrument, TimeFrame timeFrame)
		{
			// The group's SetInstrument with a time frame (not built, above) stands in the build as its tab's.
			if (instrument == null || IsCurrentTabAlreadyOpened(instrument))
				return;
			SelectedTab?.SetInstrument(instrument, timeFrame, null);
			Text = Instrument?.ToString();
		}

		// Not built: it calls TabChartGroup.InvokeHighlight, which the build does not hold.
#if UNRESOLVED_API
		public void Highlight()
		{
			this.InvokeHighlight();
		}
#endif

		#endregion
		#region WorkspaceItem

		// Not built: it calls IInstrument.PropertyChanged, IInstrument.GetDisplayName, Workspace.Core, ITradingManager.GetOpenPositions, Accounts_AccountChanged, ..., which the build does not hold.
#if UNRESOLVED_API
		private void SwitchToTab(TabChartGroupTab tab)
		{
			if (this.Instrument != null)
				this.Instrument.PropertyChanged -= Instrument_PropertyChanged;

			var tabTab =
				this.Tabs.LastOrDefault(
					chartTab =>
						chartTab.Instrument != null &&
						Equals(chartTab.Instrument.GetDisplayName(), tab.Instrument.GetDisplayName()));
			// Order and position handlers are moved from the tab showing the same instrument by
			// display name to the clicked tab.
			var orders = Core.TradingManager.GetOpenOrders(tabTab.Instrument);
			if (orders != null)
				((List<ITradingOrder>)orders)
					.Where(o => o.Account != null && o.Account == Workspace.Core.TradingManager.Account)
					.ToList()
					.ForEach(o => o.PropertyChanged -= S4CHANGED);
			var trpos = Core.TradingManager.GetOpenPositions(tabTab.Instrument);
			if (trpos != null) trpos.ForEach(o => o.PropertyChanged -= S4CHANGED);

			Accounts.AccountChanged -= Accounts_AccountChanged;
			Core.TradingManager.PositionChanged -= TradingManagerOnTradingPositionChanged;
			Core.TradingManager.TradingTradeAdded -= TradingManagerOnTradingTradeAdded;
			Core.TradingManager.TradingTradeClosed -= TradingManagerOnTradingTradeClosed;

			// Check, if instrument exist already
			var instrument = tab.Instrument;
			var b = IsCurrentTabAlreadyOpened(instrument, false);
			// An instrument already open in a tab selects that tab instead of changing the current
			// chart's instrument.
			if (b)
			{
				// Instrument already opened -> switch to the tab of the opened instrument
				this.tabControl1.SelectedIndex = this.Tabs.ToList().FindIndex(t => InstrumentBase.HaveEqualValueId(instrument, t.Instrument));
			}
			else
				// Switch the chart's instrument to the clicked one
				SetInstrument(instrument);

			this.Instrument = tab.Instrument;

			if (this.Instrument != null)
				this.Instrument.PropertyChanged += Instrument_PropertyChanged;

			if (tab != null)
			{
				var orders2 = Core.TradingManager.GetOpenOrders(tab.Instrument);
				if (orders2 != null)
					((List<ITradingOrder>)orders2)
						.Where(o => o.Account != null && o.Account == Workspace.Core.TradingManager.Account)
						.ToList()
						.ForEach(o => o.PropertyChanged += S4CHANGED);
				var trpos2 = Core.TradingManager.GetOpenPositions(tab.Instrument);
				if (trpos2 != null) trpos2.ForEach(o => o.PropertyChanged += S4CHANGED);
			}

			Accounts.AccountChanged -= Accounts_AccountChanged;
			Accounts.AccountChanged += Accounts_AccountChanged;
			Core.TradingManager.TradingDatafeedChanged -= TradingManagerOnTradingDatafeedChanged;
			Core.TradingManager.TradingDatafeedChanged += TradingManagerOnTradingDatafeedChanged;
			ActivateTab(tab.TabIndex);
		}
#endif

		#endregion
		#region Tab Settings

		// Not built: it calls tabRange, NewChartIndex, ListOfCharts.MaximizeChart, which the build does not hold.
#if UNRESOLVED_API
		private void AddTabButton_Click(object sender, EventArgs e)
		{
			tabRange.AddTab();
			if (NewChartIndex == 0)
				ListOfCharts.MaximizeChart();
		}
#endif

		// Not built: it calls TemplateItem.Load, GetActiveTabGroupChart, ListOfCharts.DoubleClickChart, ListOfCharts.InitialChartsTemplatePart, SelectionChanged, ..., which the build does not hold.
#if UNRESOLVED_API
		private void Tab_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetData(DataFormats.FileDrop) is string[] files)
			{
				var templateItem = TemplateItem.Load(Core, new FileInfo(files[0]));
				var activeTabGroup = GetActiveTabGroupChart(this);
				if (templateItem == null)
				{
					templateItem = TemplateItem.Load(Core, new FileInfo(files[0]), ((MenuItem)activeTabGroup).TemplateCategory, Instrument);
				}
				SelectionChanged(ListOfCharts.InitialChartsTemplatePart == ChartTemplatePart.None ? (IChart)activeTabGroup : (IChart)ListOfCharts.DoubleClickChart, templateItem);
				ActivateChord(templateItem, false);
				if (templateItem != null)
					this.ApplyChartsTemplatePart(templateItem, ChartTemplatePart.InstrumentTemplate,
						ListOfCharts.InitialChartsTemplatePart == ChartTemplatePart.InstrumentTemplate
							? (IChart)activeTabGroup
							: (IChart)ListOfCharts.DoubleClickChart);
				if (NewChartIndex == 0) ListOfCharts.MaximizeChart();
			}
		}
#endif

		// Not built: it calls GetActiveTabGroupChart, ListOfCharts.DoubleClickChart, TemplateItem.Load, ListOfCharts.InitialChartsTemplatePart, SelectionChanged, ..., which the build does not hold.
#if UNRESOLVED_API
		private void Chart_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetData(DataFormats.FileDrop) is string[] files)
			{
				string file = files[0];
				SelectionChanged(((ListOfCharts.InitialChartsTemplatePart == ChartTemplatePart.None) ? ((IChart)GetActiveTabGroupChart(this)) : ((IChart)ListOfCharts.DoubleClickChart)), TemplateItem.Load(Core, new FileInfo(file)));
			}
		}
#endif

		#endregion
		#region Synchronizer Events

		// Not built: it calls IPreferenceManager.PromptToSaveOnShutdown, IsModified, LayoutInfo, MessageBox, MessageBoxResult, ..., which the build does not hold.
#if UNRESOLVED_API
		private void TabChartGroup_Closing(object sender, CancelEventArgs e)
		{
			// Prompts only for a modified, non-gallery layout that has layout info and whose
			// closing is not already cancelled.
			if (Core.PreferenceManager.PromptToSaveOnShutdown && IsModified == true && !IsGalleryMode && LayoutInfo != null && e.Cancel == false)
			{
				var result = UserControls.MessageBox.ShowYesNoCancel("This Layout has changed. Do you want save the current layout?");
				if (result == MessageBoxResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				if (result == MessageBoxResult.Yes)
				{
					Save();
				}
			}
			NewsPanel.Core = null;
		}
#endif

		// Not built: it calls ChartGroupSynchronizerMode, TemplateSynchronizerMode, which the build does not hold.
#if UNRESOLVED_API
		private void TemplateSynchronizerMenuItem_Click(object sender, EventArgs e)
		{
			TemplateSynchronizerMode = ChartGroupSynchronizerMode.Synchronizes;
		}
#endif

		// Not built: it calls ChartGroupSynchronizerMode, InstrumentSynchronizerMode, ListOfCharts.ActiveChart, SynchronizeInstrument, which the build does not hold.
#if UNRESOLVED_API
		private void InstrumentSynchronizerMenuItem_Click(object sender, EventArgs e)
		{
			InstrumentSynchronizerMode = ChartGroupSynchronizerMode.Synchronizes;
			if (ListOfCharts.ActiveChart.Instrument != null)
			{
				SynchronizeInstrument(ListOfCharts.ActiveChart.Instrument);
			}
		}
#endif

		#endregion
		#region InstrumentMasterList Events

		// Not built: it calls ValbeZa.Plugins.Instruments (as the instrument lists), which the build does not hold.
#if UNRESOLVED_API
		private ILookup<string, IInstrumentsList> GetInstrumentsListLookup()
		{
			return ValbeZa.Plugins.Instruments.Where(
						i => string.IsNullOrEmpty(i.Name) == false && string.IsNullOrEmpty(i.GroupPath) == false)
					.ToLookup(GetParentGroupPath);
		}
#endif

		// Not built: it calls IInstrumentsList.GroupPath, which the build does not hold.
#if UNRESOLVED_API
		private static string GetParentGroupPath(IInstrumentsList instrumentsList)
		{
			var path = instrumentsList.GroupPath;
			// Cuts after the last backslash, so "A\B\" stays "A\B\", and a path without a
			// backslash becomes empty.
			return path.Remove(path.LastIndexOf(@"\", StringComparison.Ordinal) + 1);
		}
#endif

		// Not built: it calls CreateToolStripMenuItem, IInstrumentsList.GroupPath, GetName, which the build does not hold.
#if UNRESOLVED_API
		private void AddInstrumentsListsTreeMenuItems(ToolStripMenuItem to, ILookup<string, IInstrumentsList> selectedInstrumentList)
		{
			foreach (var instruments in selectedInstrumentList)
			{
				var toolStripMenuItem = CreateToolStripMenuItem(instruments.Key);
				toolStripMenuItem.ToolTipValue = instruments.Key;
				var lookup = new List<KeyValuePair<string, IInstrumentsList>>();
				var instrumentIL = instruments.
					Where(
						l => l.Name == instruments.Key &&
							 l.GroupPath == instruments.Key + "\\").FirstOrDefault();
				var grpPaths = instruments.Where(ll => string.Concat(ll.GroupPath, ll.Name, @"\") != ll.GroupPath).Select(s =>
				{
					var GrpPath = s.GroupPath.Remove(0, instruments.Key.Length);
					// Keeps only the first path segment after the key; the group path is expected
					// to carry a backslash after it.
					return GrpPath.Remove(GrpPath.IndexOf(@"\", StringComparison.Ordinal));
				}).Distinct();
				if (instrumentIL != null && grpPaths.Count() > 0)
				{
					toolStripMenuItem.Text = GetName(instrumentIL);
					toolStripMenuItem.Click -= AddInstrumentToActiveTabGroupToolStripMenuItem_Click;
					toolStripMenuItem.Click += AddInstrumentToActiveTabGroupToolStripMenuItem_Click;
					if (instrumentIL != null)
						lookup.Add(new KeyValuePair<string, IInstrumentsList>(instrumentIL.Name, instrumentIL));
				}
				foreach (var path in grpPaths)
				{
					var instrumentWithLastPath = instruments.Where(i => i.GroupPath != instrumentIL?.GroupPath).Where(i =>
						i.GroupPath.EndsWith(path + @"\") ||
						i.GroupPath.EndsWith(path + @"\" + i.Name + @"\") && i.GroupPath != instrumentIL?.GroupPath);
					var il = instruments.Where(i => i.GroupPath == instrumentIL?.GroupPath + path + @"\" + i.Name + @"\");
					foreach (var il1 in il)
					{
						lookup.Add(new KeyValuePair<string, IInstrumentsList>(path, il1));
					}

					foreach (var il2 in instrumentWithLastPath)
					{
						lookup.Add(new KeyValuePair<string, IInstrumentsList>(path, il2));
					}
				}

				if (lookup.Count > 0)
				{
					if (toolStripMenuItem.DropDownItems.Count > 0)
					{
						toolStripMenuItem.DropDownItems.RemoveAt(0);
						if (instrumentIL != null)
							toolStripMenuItem.DropDownItems.Add(CreateToolStripMenuItem(instrumentIL));
					}

					AddListInInstrumentsListTreeMenuItem(toolStripMenuItem, lookup.ToLookup(p => p.Key, p => p.Value));
					to.DropDownItems.Add(toolStripMenuItem);
				}
				else
				{
					if (instrumentIL != null) to.DropDownItems.Add(CreateToolStripMenuItem(instrumentIL));
				}
			}
		}
#endif

		// Not built: it calls IInstrumentsList.Instruments, NewFormToolStripMenuItem, AddTabWithNamedInstrumentToolStripMenuItem_Click, IInstrumentsList.InstrumentGroupDescription, which the build does not hold.
#if UNRESOLVED_API
		private void AddInstrumentMenuItems(IInstrumentsList instrumentsList, ToolStripMenuItemEx toolStripMenuItem)
		{
			// A list with a single instrument puts its name and instrument on the parent item
			// itself.
			if (instrumentsList.Instruments.Count == 1)
			{
				toolStripMenuItem.Text = string.Concat(instrumentsList.Name);
			}

			foreach (var instrument in instrumentsList.Instruments)
			{
				var item = new NewFormToolStripMenuItem
				{
					Text = instrument.GetDisplayName(),
					Tag = instrument
				};
				item.Click += ShowNewFormToolStripMenuItem_Click;
				if (instrumentsList.Instruments.Count == 1)
				{
					toolStripMenuItem.Tag = instrument;
				}

				var dropDownItem = new NewFormToolStripMenuItem
				{
					Text = "Add new Group",
					DisplayStyle = ToolStripItemDisplayStyle.Text,
					AutoSize = false,
					Size = new Size(50, 25),
					Visible = !instrumentsList.Name.Contains(@"\")
				};
				toolStripMenuItem.Click += ShowNewFormToolStripMenuItem_Click;
				dropDownItem.Click += AddTabWithNamedInstrumentToolStripMenuItem_Click;
				if (instrumentsList.Instruments.Count > 1)
				{
					if (item.Text != instrumentsList.InstrumentGroupDescription)
						toolStripMenuItem.DropDownItems.Add(item);
					if (instrumentsList.Name.Contains(@"\"))
					{
						dropDownItem.ToolTipValue = @"\";
						if (toolStripMenuItem.DropDownItems.Count == 0 && dropDownItem.DropDownItems.Count > 0)
						{
							dropDownItem.Text = instrumentsList.Name.Substring(0,instrumentsList.Name.IndexOf(@"\"));
							dropDownItem.Tag = instrumentsList.Name;
							toolStripMenuItem.DropDownItems.Add(dropDownItem);
						}
					}
				}
			}
		}
#endif

		// Not built: it calls CreateMenuItem, IInstrumentsList.GroupPath, which the build does not hold.
#if UNRESOLVED_API
		private void AddInstrumentsListMenuItems(ToolStripMenuItem toolItem, IEnumerable<IInstrumentsList> instrumentsLists)
		{
			foreach (var instrumentsList in instrumentsLists)
			{
				var toolStripMenuItem = CreateMenuItem(instrumentsList);
				toolStripMenuItem.ToolTipValue = instrumentsList.GroupPath;
				AddInstrumentMenuItems(instrumentsList, toolStripMenuItem);
				toolItem.DropDownItems.Add(toolStripMenuItem);
			}
		}
#endif

		// Not built: it calls RequestStatusChanged, which the build does not hold.
#if UNRESOLVED_API
		private void ChartRequestStatus_Changed(object sender, EventArgs e)
		{
			RequestStatusChanged?.Invoke(this, EventArgs.Empty);
		}
#endif

		// Not built: it calls ValbeZa.Plugins.Instruments (as the instrument lists), the Instrument setter, which the build does not hold.
#if UNRESOLVED_API
		private void FavoritesMenuItem_Click(object sender, EventArgs e)
		{
			var il = ValbeZa.Plugins.Instruments.Find(l => l.Name == @"Favorites\");
			// Expects a "Favorites\" list with at least one instrument.
			Instrument = ((IInstrument)il.Instruments[0]);
		}
#endif

		// Not built: it calls controlPanel1, MainForm, which the build does not hold.
#if UNRESOLVED_API
		private void SynchronizeLastSelectedInstrument()
		{
			if (ValbeZa.controlPanel1.LastSelectedInstrument != null)
			{
				if (AutoSynchronize)
				{
					Instrument newInstrument = ValbeZa.controlPanel1.LastSelectedInstrument;
					//Master Mode Enabled
					//Attempt to locate and activate the tab with the matching instrument
					if (IsCurrentTabAlreadyOpened(newInstrument, false))
					{
						//Track whether AutoSynchronize was enabled prior to invocation
						bool isAutoSynched = AutoSynchronize;
						//Control switching of the sync node via the InstrumentMasterList_InstrumentLinked so 
						//that it then syncs it to all other chart groups
						AutoSynchronizeMenuItem.Checked = false;
						MainForm.Workspace.SwitchToPanel(newInstrument);
						AutoSynchronizeMenuItem.Checked = isAutoSynched;
					}
					else //Instrument isn't currently active in a tab group. Add a new tab for it.
					{
						AddInstrumentTab(newInstrument);
					}

				}
				else
				{
					//Keyboard mode
					//Switch the chart's instrument to the clicked one
					SetInstrument(ValbeZa.controlPanel1.LastSelectedInstrument);
				}
			}
		}
#endif

		// Not built: it calls IInstrumentsList.Instruments, which the build does not hold.
#if UNRESOLVED_API
		private IEnumerable<Instrument> GetInstruments(IEnumerable<IInstrumentsList> ill)
		{
			if (ill != null)
			{
				var all = ill.SelectMany(il => il.Instruments);
				foreach (var instrument in all)
				{
					yield return (Instrument)instrument;
				}
			}
		}
#endif

		// Not built: it calls controlPanel1, ICore.RequestHistoryData, BarType, which the build does not hold.
#if UNRESOLVED_API
		private void AddSelectedInstrumentsMenuItem_Click(object sender, EventArgs e)
		{
			if (ValbeZa.controlPanel1.LastSelectedInstrument != null)
			{
				var sel = ValbeZa.controlPanel1.InstrumentMasterList.SelectedItems.Cast<IInstrumentsList>();
				foreach (var instrument in GetInstruments(sel))
				{
					AddInstrumentTab(instrument);
					Core.RequestHistoryData(new DatafeedHistoryRequest(instrument, BarType.Minute, 1)).Forward();
				}
			}
		}
#endif

		// Not built: it calls controlPanel1, which the build does not hold.
#if UNRESOLVED_API
		private void RemoveSelectedInstrumentsMenuItem_Click(object sender, EventArgs e)
		{
			if (ValbeZa.controlPanel1.LastSelectedInstrument != null)
			{
				var sel = ValbeZa.controlPanel1.InstrumentMasterList.SelectedItems.Cast<IInstrumentsList>();
				foreach (var instrument in GetInstruments(sel))
				{
					RemoveInstrumentTab(instrument);
				}
			}
		}
#endif

		#endregion
		#region IDisposable Members


		// Repeats the built member of the same name in TabChartGroup.cs.
#if UNRESOLVED_API
		protected override void Dispose(bool disposing)
		{
			// The tab range is only disposed along with the components, when they exist.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();

				tabRange.Dispose();

				MarkDisposed();
			}
			base.Dispose(disposing);
		}
#endif
		#endregion
		#region Dispose()

		// Not built: it calls TabChartGroup.tabChildren, TabChartGroupTab.ClearTables, TabChartGroup.MainForm, IWindow, ListOfCharts (as a member), ..., which the build does not hold.
#if UNRESOLVED_API
		private void CloseTabChartGroup()
		{
			// Iterates over a copy, because clearing a tab can change the child collection.
			foreach (TabChartGroupTab current in this.tabChildren.ToList())
			{
				current.ClearTables();
				current.Instrument = null;
			}
			IWindow mainForm = this.MainForm;
			if (mainForm != null)
			{
				mainForm.Close(this);
				return;
			}
			this.Closing = true;
			this.OnClosed();

			if (ListOfCharts != null)
				Core.PreferenceManager.LastUsedCharts.RemoveFirst(ListOfCharts);
		}
#endif
		event EventHandler IInstrumentHolder.Closed
		{
			add { Closed += value; }
			remove { Closed -= value; }
		}
		#endregion
	}
}
