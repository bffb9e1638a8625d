/*
 * Hosts workspace items (charts and other documents) as tabs of one top-level window, and draws
 * its own caption buttons over the form. Items come in through AttachItem, or at construction from
 * a saved state whose items FillTabsFromState re-attaches, and Save writes each tab's item bounds
 * and tab position back out. In every tab the first page holds the item's control and the page Tag
 * holds the item, and SelectedTabIndex marks the current item for captions and closing. Window
 * closes are turned into minimizing unless IsManualControlClosing is set. Single tabs close
 * through PerformCloseClick, which selects a tab and then clicks its item host's close button. The
 * context menu moves all items back to the main host, joins or restores groups, and offers a
 * checklist of tabs to close.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.BarsPeriodTypes;
using ValbeZa.Custom;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Localize;
using ValbeZa.GuiManager.CaptionButtons;
using CaptionButton = ValbeZa.GuiManager.CaptionButtons.CaptionButton;
using ValbeZa.Helper;
using ValbeZa.UserInput;
using ValbeZa.GuiManager.GuiComponentsGroups;
using FrmChart = ValbeZa.Plugins.IChart;

#endregion

namespace ValbeZa.GuiManager
{
    internal sealed partial class FrmFreeFlyingDocuments : FrmWorkspaceItemsContainer, IWorkspaceItem, IControl
    {
        /// <summary>
        /// Maximize/restore button used only while the window is maximized; otherwise
        /// RedoTitlebarLayout shows the base's _btnMaximize and hides this one.
        /// </summary>
        private CaptionButton _maximizeRestoreButton;

        /// <summary>
        /// Main host, used to build the context menu, to unregister items and to re-attach them to
        /// the workspace.
        /// </summary>
        private readonly FrmMainHost _host;
        private readonly WorkspaceItemsContainerContextMenu _cmsContainerContextMenu;
        private readonly ICore _core;
        private readonly Icon _icon;

        private IControlHost _controlHost;
        private FormWindowState _previousWindowState = FormWindowState.Normal;
        /// <summary>
        /// Menu entries that CloseItemsGroupClick inserts, kept so the next opening can remove them
        /// before adding fresh ones.
        /// </summary>
        private readonly List<ToolStripItem> _closeGroupMenuItems = new List<ToolStripItem>();
        private NTabStrip ntabStrip;
        private IContainer components;

        #region Constructors

        public FrmFreeFlyingDocuments(FrmMainHost host, ICore core)
        {
            // Creates the tab strip first, since the later members read ntabStrip.
            InitializeComponent();

            this._host = host;
            this._core = core;
            // Kept in a field; OnLoad assigns it as the form icon and the close-tabs menu uses it
            // for its entry images.
            this._icon = IconHelper.GetIcon(IconHelper.EIcon.WindowTimeAndSales);

            // btnClose
            this._btnClose = new CaptionButton(CaptionButton.Kind.Close, Captions.CLOSE);
            // The caption Close button closes the selected tab, not the window.
            this._btnClose.Click += btnClose_Click;

            // btnMaximizeRestore
            this._maximizeRestoreButton = new CaptionButton(CaptionButton.Kind.Maximize, Captions.MAXIMIZE + "/" + Captions.RESTORE_DOWN);
            // Both the base maximize button and this one are created; RedoTitlebarLayout decides
            // which of them is visible.
            this._maximizeRestoreButton.Click += btnMaximizeRestore_Click;
            // It stands in the caption while the window is maximized, over the tab strip like the base's buttons.
            this.Controls.Add(this._maximizeRestoreButton);
            this._maximizeRestoreButton.BringToFront();

            // btnMinimize
            this._btnMinimize = new CaptionButton(CaptionButton.Kind.Minimize, Captions.MINIMIZE);
            // Minimize hides every sub-item before minimizing the window.
            this._btnMinimize.Click += btnMinimize_Click;

            // The context menu reports user actions as events; each handler below acts on all tabs
            // or on the selected one.
            _cmsContainerContextMenu = new WorkspaceItemsContainerContextMenu(_host);
            _cmsContainerContextMenu.WorkspaceItem = this;
            _cmsContainerContextMenu.AttachActiveItem += _cmsContainerContextMenu_AttachActiveItem;
            _cmsContainerContextMenu.RestoreGroup += _cmsContainerContextMenu_RestoreGroup;
            _cmsContainerContextMenu.ApplyGroup += _cmsContainerContextMenu_ApplyGroup;
            _cmsContainerContextMenu.CloseItemsGroupClick += _cmsContainerContextMenu_CloseItemsGroupClick;
            _cmsContainerContextMenu.TopLeftControlClick += _cmsContainerContextMenu_TopLeftControlClick;

            this.Closing += FrmFreeFlyingDocuments_Closing;
        }

        /// <summary>
        /// Restoring constructor; states maps item ids to instances that are already restored, so
        /// saved items can be swapped for them.
        /// </summary>
        public FrmFreeFlyingDocuments(FrmMainHost host, WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states, ICore core)
            : this(host, core)
        {
            FreeFlyingWindowState ffstate = state as FreeFlyingWindowState;
            // The else belongs to the inner if: with a live handle the restore is posted with
            // BeginInvoke, otherwise it runs at once; when state is not a FreeFlyingWindowState
            // nothing is restored.
            if (ffstate != null)
                if (!this.Disposing && !this.IsDisposed && this.IsHandleCreated)
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        // RestoreWindowState reads the base State property, not the state
                        // argument.
                        this.RestoreWindowState();
                        FillTabsFromState(ffstate, states);
                    }));
                else
                {
                    this.RestoreWindowState();
                    FillTabsFromState(ffstate, states);
                }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every page of every tab whose control is an IWorkspaceItem, with Distinct dropping
        /// repeats of the same item.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                return ntabStrip.Tabs.SelectMany(currentTab => (from t in currentTab.TabPages where t != null && t.Control != null where t.Control is IWorkspaceItem select t.Control as IWorkspaceItem)).Distinct();
            }
        }

        private IWorkspaceItem SelectedItem
        {
            get
            {
                int index = ntabStrip.SelectedTabIndex;
                // Null when no tab is selected (index -1); otherwise the item on the first page of
                // the selected tab.
                return index == -1 ? null : ntabStrip.Tabs[index].TabPages[0].Control as IWorkspaceItem;
            }
        }

        #endregion

        #region WorkspaceItemsHolder Implementation
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // The base builds the state object; the cast expects it to be a
            // FreeFlyingDocumentItemState and throws InvalidCastException otherwise.
            FreeFlyingDocumentItemState ffstate = (FreeFlyingDocumentItemState)base.Save(states);

            ffstate.WindowState = this.WindowState;

            // Only pages with a Tag and an IWorkspaceItem control are saved; the loop index
            // becomes each item's Position, so an item on the third tab gets 2.
            for (int i = 0; i < ntabStrip.Tabs.Count; i++)
            {
                NTab currentTab = ntabStrip.Tabs[i];
                foreach (NTabPage tab in currentTab.TabPages)
                {
                    if (tab.Tag != null && tab.Control is IWorkspaceItem)
                    {
                        IWorkspaceItem item = tab.Control as IWorkspaceItem;
                        // states must already hold an entry for every item; the indexer throws
                        // KeyNotFoundException for a missing one, and the cast throws if the entry
                        // is not a DocumentItemState.
                        var itemState = (DocumentItemState)states[item];
                        // Bounds are taken from the item's ControlHost, not from the tab page.
                        itemState.X = item.ControlHost.Left;
                        itemState.Y = item.ControlHost.Top;
                        itemState.Width = item.ControlHost.Width;
                        itemState.Height = item.ControlHost.Height;
                        itemState.Position = i;
                        ffstate.Items.Add(item);
                    }
                }
            }

            return ffstate;
        }


        #endregion

        #region IControl Members

        public IControlHost ControlHost
        {
            get { return _controlHost; }
            set { _controlHost = value; }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Applies the saved window state (normal, minimized or maximized); does nothing when State
        /// is not a FreeFlyingWindowState.
        /// </summary>
        public void RestoreWindowState()
        {
            FreeFlyingWindowState ffstate = State as FreeFlyingWindowState;
            if (ffstate != null)
            {
                this.WindowState = ffstate.WindowState;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The icon is set after the base load has run.
            Icon = this._icon;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The buttons are placed from the right edge, so they are laid out again for the new
            // width before the base handler runs, then the whole form is repainted.
            RedoTitlebarLayout();
            base.OnSizeChanged(e);
            Invalidate();
        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // The sub-items Minimize hid show again once the window is back.
            foreach (Control item in SubItems.OfType<Control>())
                item.Show();
        }
        /// <summary>
        /// Expects a selected tab; compares the item with the control on that tab's first page.
        /// </summary>
        internal bool IsItemActive(IWorkspaceItem item)
        {
            return ntabStrip.Tabs[ntabStrip.SelectedTabIndex].TabPages[0].Control == item;
        }

        /// <summary>
        /// Linear search; selects the first tab showing the item and does nothing when no tab
        /// matches.
        /// </summary>
        internal void ActivateItem(IWorkspaceItem item)
        {
            foreach (var currentTab in ntabStrip.Tabs)
            {
                if (currentTab.TabPages[0].Control == item)
                {
                    ntabStrip.SelectedTab = currentTab;
                    break;
                }
            }
        }

        /// <summary>
        /// Only items that are Controls are accepted; any other type raises
        /// InvalidOperationException.
        /// </summary>
        public override void AttachItem(IWorkspaceItem item, string caption, string description, int iconIndex)
        {
            if (item is Control)
                AttachItem(item, caption, description, iconIndex, true);
            else
                throw new InvalidOperationException(string.Format("Type '{0}' is not supported as http://forum.example/document container.", item.GetType()));
        }

        /// <summary>
        /// Each item gets a tab of its own; Save and RootControls find items through the page Tag
        /// set here.
        /// </summary>
        private void AttachItem(IWorkspaceItem item, string caption, string description, int iconIndex, bool throwException)
        {
            NTab tab = ntabStrip.Tabs.Add(caption);
            NTabPage tabPage = tab.TabPages[0];
            tabPage.Text = caption;
            tabPage.Dock = DockStyle.Fill;
            tabPage.Tag = item;
            ((Control)item).Dock = DockStyle.Fill;
            tabPage.Control = (Control)item;

            // The new tab becomes the current one, and the caption and Close button follow it.
            ntabStrip.SelectedTab = tab;
            UpdateWindowCaption();
        }
        #endregion

        #region Eventhandler

        private void btnMaximizeRestore_Click(object sender, EventArgs e)
        {
            // Toggles between maximized and normal; the double-click branch in WndProc does the
            // same.
            this.WindowState = this.IsMaximized() ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Passes true so that the item's host removes the tab as part of the close.
            PerformCloseClick(true);
        }
        #endregion

        #region Override / Overwrite / Overload


        /// <summary>
        /// Yields each page Tag that is an IControl; a Tag that is not a Control throws
        /// InvalidCastException at the cast.
        /// </summary>
        public IEnumerable<Control> RootControls
        {
            get
            {
                for (int i = 0; i < ntabStrip.Tabs.Count; i++)
                {
                    NTab currentTab = ntabStrip.Tabs[i];
                    foreach (NTabPage tab in currentTab.TabPages)
                        if (tab.Tag != null && (Control)tab.Tag is IControl)
                        {
                            yield return (Control)tab.Tag;
                        }
                }
            }
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            // The hidden items are shown again by OnActivated when the window comes back.
            foreach (IWorkspaceItem item in SubItems)
            {
                var i = item as Control;
                if (i != null)
                    i.Hide();
            }
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Places the caption buttons from right to left (Close, Maximize/Restore, Minimize, Page
        /// Search) and skips disabled ones without moving the rest.
        /// </summary>
        private void RedoTitlebarLayout()
        {
            // method may be called before initialization!
            if (_btnClose == null) return;
            // Picks this form's button while maximized and the base's button otherwise, then hides
            // the other one so only one shows.
            CaptionButton btnMaximizeRestore = (this.IsMaximized() ? this._maximizeRestoreButton : _btnMaximize);
            (btnMaximizeRestore == _btnMaximize ? this._maximizeRestoreButton : _btnMaximize).Visible = false;

            const int BUTTON_HEIGHT = btnHeight;
            const int BUTTON_WIDTH = btnWidth;

            _cmsContainerContextMenu.Top = _btnPageSearch.Top = _btnClose.Top = btnMaximizeRestore.Top = _btnMinimize.Top = btnTop;
            // Offset adds to the current bounds, so each call shifts the icon area by another (1,
            // 3).
            _iconBounds.Offset(1, 3);

            // _btnClose.Right is read before the Close button is moved below, so the menu follows
            // the button's previous position.
            _cmsContainerContextMenu.Left = _btnClose.Right + 2;
            // Example: Width 500 and button width 20 give Close at 478, Maximize/Restore at 458,
            // Minimize at 438 and Page Search at 418 when all are enabled.
            int left = Width - (BUTTON_WIDTH + 2);
            if (_btnClose.Enabled)
            {
                _btnClose.Left = left;
                _btnClose.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
                _btnClose.Visible = true;
                left -= BUTTON_WIDTH;
            }
            if (btnMaximizeRestore.Enabled)
            {
                btnMaximizeRestore.Left = left;
                btnMaximizeRestore.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
                btnMaximizeRestore.Visible = true;
                left -= BUTTON_WIDTH;
            }
            if (_btnMinimize.Enabled)
            {
                _btnMinimize.Left = left;
                _btnMinimize.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
                _btnMinimize.Visible = true;
                left -= BUTTON_WIDTH;
            }
            if (_btnPageSearch.Enabled)
            {
                _btnPageSearch.Left = left;
                _btnPageSearch.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
                _btnPageSearch.Visible = true;
                left -= BUTTON_WIDTH;
            }

            // The glyph follows the state: Maximize while normal, Normal (restore) while
            // maximized.
            if (!this.IsMaximized())
                this._maximizeRestoreButton.ButtonKind = CaptionButton.Kind.Maximize;
            else
                this._maximizeRestoreButton.ButtonKind = CaptionButton.Kind.Normal;
        }

        /// <summary>
        /// Implements caption bar dragging.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Make the whole caption bar into a dragger, so the user doesn't have to
            // drop the App Window precisely.
            switch (m.Msg)
            {
                // Answering HTCAPTION makes Windows treat any non-client hit as the caption, so
                // the window drags from anywhere; this applies when the form is not covered or the
                // Minimize button is not both visible and enabled, and the base handles the rest.
                case win.WM_NCHITTEST:
                    if (!this.IsCovered || !(_btnMinimize.Visible && _btnMinimize.Enabled))
                    {
                        m.Result = new IntPtr(win.HTCAPTION);
                        return;
                    }
                    break;
                // A double-click under the same condition toggles maximize instead of reaching the
                // base.
                case win.WM_NCLBUTTONDBLCLK:
                    if (!this.IsCovered || !(_btnMinimize.Visible && _btnMinimize.Enabled))
                    {
                        this.WindowState = this.IsMaximized() ? FormWindowState.Normal : FormWindowState.Maximized;
                        m.Result = new IntPtr(win.HTCAPTION);
                        return;
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        private void _cmsContainerContextMenu_TopLeftControlClick(object sender, EventArgs e)
        {
            FrmMain.OpenChartRoom();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Unless the close is marked manual, it is cancelled and the window is minimized, so
            // the window and its tabs stay alive.
            if (!this.IsManualControlClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // The window's entry is removed from StateManager once it has really closed.
            StateManager.RemoveState(this);
            base.OnClosed(e);
        }
        #endregion

        #region Workspace Saving / Opening
        private void FrmFreeFlyingDocuments_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Only a FreeFlyingDocumentItemState adds tabs; any other state leaves the strip empty.
        /// </summary>
        private void FillTabsFromState(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            FreeFlyingDocumentItemState documentState = state as FreeFlyingDocumentItemState;
            if (documentState != null)
                FillTabsFromDocumentState(documentState, states);
        }

        private void FillTabsFromDocumentState(FreeFlyingDocumentItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            foreach (IWorkspaceItem wi in state.Items)
            {
                IWorkspaceItem restoredItem;
                // An already restored instance with the same Id wins; otherwise the saved item
                // itself is attached through the public overload, which throws for non-Control
                // items.
                if (states.TryGetValue(wi.Id, out restoredItem) && restoredItem != null)
                    AttachItem(restoredItem, restoredItem.ControlHost.Text, string.Empty, -1, true);
                else
                    AttachItem(wi, wi.ControlHost.Text, string.Empty, 0);
            }
            // Called once more after the loop so the caption and Close button match the last
            // selected tab.
            UpdateWindowCaption();
        }

        internal void UpdateWindowCaption()
        {
            // With no tabs the Close button is disabled and the layout is left unchanged.
            if (ntabStrip.Tabs.Count == 0)
                _btnClose.Enabled = false;
            else
            {
                int currentTabint = ntabStrip.SelectedTabIndex;
                // Close is enabled only while a tab is selected; the caption and layout are
                // refreshed only then.
                _btnClose.Enabled = currentTabint != -1;
                if (currentTabint != -1)
                {
                    UpdateWindowCaption(currentTabint);
                    RedoTitlebarLayout();
                }
            }
        }

        private void UpdateWindowCaption(int currentTabIndex)
        {
            // The item comes from the page Tag here, but from the page Control in SelectedItem and
            // UpdateCaption; AttachItem sets both to the same item.
            IWorkspaceItem wi = currentTabIndex == -1 ? null : ntabStrip.Tabs[currentTabIndex].TabPages[0].Tag as IWorkspaceItem;
            if (wi != null)
            {
                this.Text = wi.ControlHost.Text;
                // Besides copying the caption, this moves focus to the selected item's host.
                wi.ControlHost.Select();
            }
            else
                this.Text = string.Empty;
        }

        /// <summary>
        /// Copies the item's host text to its tab, and to the window title too if that item is the
        /// selected one.
        /// </summary>
        internal void UpdateCaption(IWorkspaceItem item)
        {
            foreach (var currentTab in ntabStrip.Tabs)
            {
                if (currentTab.TabPages[0].Control == item)
                {
                    currentTab.Text = item.ControlHost.Text;
                    if (this.SelectedItem == item)
                        this.Text = item.ControlHost.Text;
                    break;
                }
            }
        }

        #endregion

        #region ContextMenu Methods

        private void _cmsContainerContextMenu_CloseItemsGroupClick(object sender, EventArgs e)
        {
            // Choosing the custom decision only minimizes the window and builds no checklist.
            if (MessageHelper.ShowDecisionWithCustomDecisionButton(this._core, Strings.MsgChartroomWindowDesactivate, Strings.HdrChartroomWindowDesactivate, 
                Strings.MsgChartroomWindowDesactivateMinimizeToolbar, Strings.MsgChartroomWindowDesactivateYesWindow, 
                Strings.MsgChartroomWindowDesactivateDocument, null, MessageBoxIcon.Warning) == ValbeZa.UserInput.DecisionWithCustomDecision.Decision)
            {
                this.WindowState = FormWindowState.Minimized;
                return;
            }

            // Entries from the previous opening are removed first so the list is not doubled.
            foreach (ToolStripItem oldItem in _closeGroupMenuItems)
                _cmsContainerContextMenu.Items.Remove(oldItem);
            _closeGroupMenuItems.Clear();

            ToolStripSeparator separator = new ToolStripSeparator();
            // Walks the tabs backwards while inserting at index 0, so the menu keeps tab order:
            // tabs A, B, C give C, then B above it, then A on top.
            for (int i = this.ntabStrip.Tabs.Count - 1; i >= 0; i--)
            {
                XtraToolStripMenuItem t = new XtraToolStripMenuItem(this.ntabStrip.Tabs[i].Text, null, new EventHandler(delegate
                {
                    this.UpdateWindowCaption();
                }));
                t.Header = "Close";
                t.HeaderPosition = ToolStripItemHeaderPosition.Right;
                // Each entry is a checkbox that keeps the menu open; its Tag holds the tab index
                // that the Close entry reads back.
                t.CheckOnClick = true;
                t.CloseOnClick = false;
                t.Checked = false;
                t.Image = _icon.ToBitmap();
                t.Tag = i;
                _cmsContainerContextMenu.Items.Insert(0, t);
                _closeGroupMenuItems.Add(t);
            }

            // The Close entry goes above the separator and the checklist; clicking it acts on
            // every checked entry.
            XtraToolStripMenuItem menuItemClose = new XtraToolStripMenuItem(Language.SYSTEM == ValbeZa.Customizing.Language.German ? "Fenster schließen" : "Close Chartroom", null, new EventHandler(
                delegate(object sList, EventArgs eList)
                {
                    List<int> closeTabs = new List<int>();
                    foreach (object n in _cmsContainerContextMenu.Items)
                    {
                        XtraToolStripMenuItem m = n as XtraToolStripMenuItem;
                        if (null != m && m.Checked && m.Tag is int)
                            closeTabs.Add((int)m.Tag);
                    }

                    // When every tab is checked the window is minimized instead; this also happens
                    // when no tabs exist and nothing is checked.
                    if (closeTabs.Count == this.ntabStrip.Tabs.Count)
                        this.WindowState = FormWindowState.Minimized;
                    else
                    {
                        // Closing in descending index order keeps the lower indexes valid when a
                        // close removes its tab: checked 0 and 2 close tab 2, then tab 0.
                        closeTabs.Sort();
                        closeTabs.Reverse();
                        foreach (int p in closeTabs)
                        {
                            this.ntabStrip.SelectedTabIndex = p;
                            this.PerformCloseClick(true);
                        }
                    }
                }));
            _cmsContainerContextMenu.Items.Insert(0, separator);
            _cmsContainerContextMenu.Items.Insert(0, menuItemClose);
            _closeGroupMenuItems.Add(separator);
            _closeGroupMenuItems.Add(menuItemClose);
            _cmsContainerContextMenu.Show();

        }

        /// <summary>
        /// Only chart items join the chosen group; other tab items are left alone.
        /// </summary>
        private void _cmsContainerContextMenu_ApplyGroup(object sender, WorkspaceItemsContainerContextMenu.ApplyGroupEventArgs e)
        {
            foreach (NTab currentTab in this.ntabStrip.Tabs)
            {
                if (currentTab.TabPages[0].Control is FrmChart)
                {
                    FrmChart currentChart = ((FrmChart)currentTab.TabPages[0].Control);
                    currentChart.GuiComponentsGroup.JoinGroup(e.Group, true, false);
                }
            }
        }

        private void _cmsContainerContextMenu_RestoreGroup(object sender, EventArgs e)
        {
            foreach (NTab currentTab in this.ntabStrip.Tabs)
            {
                if (currentTab.TabPages[0].Control is FrmChart)
                {
                    FrmChart currentWorkspaceItem = ((FrmChart)currentTab.TabPages[0].Control);
                    // Charts join a null group here.
                    currentWorkspaceItem.GuiComponentsGroup.JoinGroup(null, true, true);
                }
                else if (currentTab.TabPages[0].Control is IWorkspaceItem)
                {
                    IWorkspaceItem currentWorkspaceItem = ((Control)currentTab.TabPages[0].Control) as IWorkspaceItem;
                    // Any other workspace item gets a fresh group number 0, captioned with its
                    // type's display name, or its raw type name when PluginHelper.Types is null.
                    GuiComponentsGroup restoreGroup = new GuiComponentsGroup();
                    restoreGroup.GroupNumber = 0;
                    restoreGroup.Caption = PluginHelper.Types == null ? currentWorkspaceItem.GetType().Name : PluginHelper.GetDisplayAttrFromValue(PluginHelper.Types, currentWorkspaceItem.GetType().Name);
                    restoreGroup.IntervalList = new BarsPeriod(ECoreCharts.DTTime, 1);
                    restoreGroup.Classification = null;

                    currentWorkspaceItem.GuiComponentsGroup.JoinGroup(restoreGroup, true, true);
                }
            }
        }

        private void _cmsContainerContextMenu_AttachActiveItem(object sender, WorkspaceItemsContainerContextMenu.Attach2EventArgs e)
        {
            // ToList takes a snapshot, so the host can change its own collections while each item
            // is unregistered.
            foreach (IWorkspaceItem i in SubItems.ToList())
                _host.RemoveFreeFlyingDocumentsFromMainHost(i);

            foreach (var currentTab in ntabStrip.Tabs)
            {
                // Each tab control is handed to the main workspace before the tabs are cleared;
                // afterwards UpdateWindowCaption disables Close.
                _host.AttachToWorkspace(currentTab.TabPages[0].Control, true);
            }

            ntabStrip.Tabs.Clear();

            UpdateWindowCaption();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Expects a selected tab; closes its item by simulating a click on the item host's close
        /// button and returns the host's answer, or true when there is no host or no close button.
        /// </summary>
        internal bool PerformCloseClick(bool bRemoveTabAutomaticaly)
        {
            NTab currentTab = this.ntabStrip.Tabs[this.ntabStrip.SelectedTabIndex];
            Control currentControl = currentTab.TabPages[0].Control;

            Boolean bCloseAllowed = true;

            if (currentControl is IWorkspaceItem)
            {
                IWorkspaceItem workspaceItem = (IWorkspaceItem)currentControl;
                if (workspaceItem.ControlHost != null)
                {
                    Control button = workspaceItem.ControlHost.CloseButton;
                    if (button != null)
                    {
                        // Synthetic left click: one click at (1, 1) with wheel delta 0.
                        MouseEventArgs eventArgs = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                        // The control's Tag is set to false before the host handles the click.
                        currentControl.Tag = false;
                        bCloseAllowed = workspaceItem.ControlHost.InvokeCloseButtonClicked(button, eventArgs,
                            bRemoveTabAutomaticaly);
                        // After the close, a position change with a null group and
                        // ChangeAction.Edit is raised on the item's host.
                        workspaceItem.ControlHost.InvokePositionChanged(new GuiComponentsGroupEventArgs(null, ChangeAction.Edit));
                    }
                }
            }

            return bCloseAllowed;
        }

        /// <summary>
        /// Selects the tab whose first-page control is ctr and then closes it; with no match i ends
        /// at Tabs.Count, so with 3 tabs the index set is 3.
        /// </summary>
        internal bool PerformCloseClick(bool bRemoveTabAutomaticaly, IControl ctr)
        {
            int i = 0;
            foreach (NTab currentTab in ntabStrip.Tabs)
            {
                if (currentTab.TabPages[0].Control == ctr)
                    break;
                i++;
            }
            ntabStrip.SelectedTabIndex = i;

            return PerformCloseClick(bRemoveTabAutomaticaly);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer component container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A single tab strip fills the form; everything else is added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ntabStrip = new NTabStrip();
            this.SuspendLayout();
            this.ntabStrip.Dock = DockStyle.Fill;
            this.Controls.Add(this.ntabStrip);
            this.ResumeLayout(false);
        }

        #endregion


        #region Control Interface
        /// <summary>
        /// Off the UI thread the call is posted; on the UI thread the delegate runs at once with no
        /// arguments and null is returned.
        /// </summary>
        IAsyncResult IControl.BeginInvoke(Delegate method) { if (this.InvokeRequired) return BeginInvoke(method); method.DynamicInvoke(null); return null; }
        /// <summary>
        /// The remaining IControl members pass straight through to this form's own Control members.
        /// </summary>
        void IControl.BringToFront() { BringToFront(); }
        bool IControl.Contains(Control ctl) { return Contains(ctl); }
        void IControl.CreateControl() { CreateControl(); }
        bool IControl.Focus() { return Focus(); }
        void IControl.Hide() { Hide(); }
        void IControl.Invalidate(Region region) { Invalidate(region); }
        void IControl.Invalidate(Region region, bool invalidateChildren) { Invalidate(region, invalidateChildren); }
        void IControl.Invalidate() { Invalidate(); }
        void IControl.Invalidate(bool invalidateChildren) { Invalidate(invalidateChildren); }
        void IControl.Invalidate(Rectangle rc) { Invalidate(rc); }
        void IControl.Invalidate(Rectangle rc, bool invalidateChildren) { Invalidate(rc, invalidateChildren); }
        /// <summary>
        /// Marshals to the UI thread when needed; otherwise runs the delegate directly and returns
        /// its result.
        /// </summary>
        object IControl.Invoke(Delegate method) { if (this.InvokeRequired) return Invoke(method); return method.DynamicInvoke(null); }
        Point IControl.PointToClient(Point p) { return PointToClient(p); }
        Point IControl.PointToScreen(Point p) { return PointToScreen(p); }
        Rectangle IControl.RectangleToClient(Rectangle r) { return RectangleToClient(r); }
        Rectangle IControl.RectangleToScreen(Rectangle r) { return RectangleToScreen(r); }
        void IControl.Select() { Select(); }
        void IControl.SendToBack() { SendToBack(); }
        void IControl.SetBounds(int x, int y, int width, int height) { SetBounds(x, y, width, height); }
        void IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified) { SetBounds(x, y, width, height, specified); }
        void IControl.Show() { Show(); }
        void IControl.Update() { Update(); }
        int IControl.Bottom { get { return Bottom; } }
        Rectangle IControl.Bounds { get { return Bounds; } set { Bounds = value; } }
        bool IControl.CanFocus { get { return CanFocus; } }
        bool IControl.CanSelect { get { return CanSelect; } }
        Rectangle IControl.ClientRectangle { get { return ClientRectangle; } }
        Size IControl.ClientSize { get { return ClientSize; } set { ClientSize = value; } }
        bool IControl.ContainsFocus { get { return ContainsFocus; } }
        bool IControl.Created { get { return Created; } }
        bool IControl.IsDisposed { get { return IsDisposed; } }
        bool IControl.Disposing { get { return Disposing; } }
        bool IControl.Enabled { get { return Enabled; } set { Enabled = value; } }
        int IControl.Height { get { return Height; } set { Height = value; } }
        bool IControl.IsHandleCreated { get { return IsHandleCreated; } }
        bool IControl.IsMirrored { get { return IsMirrored; } }
        int IControl.Left { get { return Left; } set { Left = value; } }
        Point IControl.Location { get { return Location; } set { Location = value; } }
        Padding IControl.Margin { get { return Margin; } set { Margin = value; } }
        string IControl.Name { get { return Name; } set { Name = value; } }
        Control IControl.Parent { get { return Parent; } set { Parent = value; } }
        Region IControl.Region { get { return Region; } set { Region = value; } }
        int IControl.Right { get { return Right; } }
        Size IControl.Size { get { return Size; } set { Size = value; } }
        int IControl.TabIndex { get { return TabIndex; } set { TabIndex = value; } }
        bool IControl.TabStop { get { return TabStop; } set { TabStop = value; } }
        object IControl.Tag { get { return Tag; } set { Tag = value; } }
        int IControl.Top { get { return Top; } set { Top = value; } }
        bool IControl.Visible { get { return Visible; } set { Visible = value; } }
        int IControl.Width { get { return Width; } set { Width = value; } }
        Size IControl.PreferredSize { get { return PreferredSize; } }
        /// <summary>
        /// Padding goes through base, the same as the other forwarded members.
        /// </summary>
        Padding IControl.Padding { get { return base.Padding; } set { base.Padding = value; } }
        #endregion
    }
}
