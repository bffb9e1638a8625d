/*
 * Shows journal items one trade per page: items are grouped by trade, a paging panel picks the
 * page, and that trade's items go into a new trade view in the top cell of a two-row table.
 * Update, or MarkToUpdate followed by UpdateControl, replaces the data. _shownPage is shared by
 * UpdateControl, ShowPage and the paging handler, so a page's view is rebuilt only when the page
 * changes or the data is replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ValbeZa.CommonResources;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using static ValbeZa.Plugins.PluginBaseHelper;
using ValmeTor.TradingJournal.Summary;

namespace ValmeTor.TradingJournal.TradeCollection
{
    internal class CtlTradeCollection : SummaryControl
    {
        #region Designer

        /// <summary>
        /// Copy of the last data given, cleared and refilled on each update so the caller's list is
        /// not kept.
        /// </summary>
        readonly List<TradingJournalItem> _data = new List<TradingJournalItem>();

        /// <summary>
        /// One group per distinct trade, in order of first appearance: items A, A, B give two
        /// groups and so two pages. Null until MarkToUpdate first runs.
        /// </summary>
        IGrouping<Trade, TradingJournalItem>[] _currentData;

        private System.ComponentModel.IContainer components;
        private PagingPanel pPaging;
        private TableLayoutPanel tlpMain;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new TableLayoutPanel();
            this.pPaging = new PagingPanel();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pPaging, 0, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // 
            // pPaging
            // 
            this.pPaging.Dock = DockStyle.Fill;
            this.pPaging.Name = "pPaging";
            this.pPaging.CurrentPageChanged += new EventHandler<PagingPanel.PageChangedEventArgs>(this.pPaging_CurrentPageChanged);
            // 
            // CtlTradeCollection
            // 
            this.Controls.Add(this.tlpMain);
            this.Name = "CtlTradeCollection";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        public CtlTradeCollection(ICore core) : base(core, CriticalSectionGui.TradeCollection)
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void MarkToUpdate(List<TradingJournalItem> data)
        {
            _data.Clear();
            if (data != null) _data.AddRange(data);
            _currentData = _data.GroupBy(x => x.Trade).ToArray();
        }

        /// <summary>
        /// Shows the trades given, a page of them at a time.
        /// </summary>
        public override void Update(IEnumerable<TradingJournalItem> data)
        {
            // A null sequence becomes an empty item list.
            MarkToUpdate(data?.ToList());
            UpdateControl();
        }

        public void UpdateControl()
        {
            using (var l = TryEnterUpdateSection(false))
            {
                // Returns without touching the view when the update section can't be entered.
                if (l == null) return;
            }

            // Creates the window handle so the view can be built even while the control is not yet
            // shown; a disposing control gets none, and the next check then stops.
            if (IsHandleCreated == false && Disposing == false)
            {
                NativeCreateHandle();
            }

            if (IsHandleCreated == false) return;

            // One trade a page: the page shown stays, within the new count.
            var page = Math.Min(Math.Max(_shownPage, 1), _currentData.Length);
            // Example: page 5 was shown and the new data has 3 trades, so page becomes 3; with no
            // trades it becomes 0, which clears the view. Resetting _shownPage makes ShowPage
            // rebuild even when the page number is unchanged, because the data behind it is new.
            _shownPage = 0;
            if (_currentData.Length == 0)
                pPaging.ResetPages();
            else
                pPaging.SetupPages(page, _currentData.Length);
            ShowPage(page);
        }

        #endregion

        #region Event Handlers

        private void pPaging_CurrentPageChanged(object sender, PagingPanel.PageChangedEventArgs e)
        {
            // Page changes are ignored while there is no data, so ShowPage never indexes an empty
            // array.
            if (_currentData == null || _currentData.Length == 0) return;
            ShowPage(Math.Min(Math.Max(e.NewPage, 1), _currentData.Length));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The page shown, from 1; 0 while none is.
        /// </summary>
        int _shownPage;

        /// <summary>
        /// Shows the page's trade (1 is the first) on its trade page; page 0, or no trades, shows none.
        /// </summary>
        void ShowPage(int page)
        {
            if (page == _shownPage) return;
            _shownPage = page;
            // _shownPage is set first, so if setting the panel's page raises CurrentPageChanged,
            // the nested ShowPage call returns at once.
            if (page > 0 && pPaging.Page != page) pPaging.Page = page;

            var old = tlpMain.GetControlFromPosition(0, 0);
            if (old != null)
            {
                tlpMain.Controls.Remove(old);
                // The old trade view is disposed, not just removed, because every page shown
                // creates a new one.
                old.Dispose();
            }
            if (page == 0) return;

            // Pages count from 1, so page n shows group n - 1.
            var view = new CtlTradeView(Core, _currentData[page - 1].ToList()) { Dock = DockStyle.Fill };
            tlpMain.Controls.Add(view, 0, 0);
        }

        void UpdateTodaysSummary(int length)
        {

        }
        #endregion

        #region from Disposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
