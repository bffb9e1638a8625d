/*
 * Lays out the charts of a chart group inside one control and builds its right-click menu and tool
 * commands. The split type in _splitterParams drives InitSplitter. InitSplitter runs on first
 * show, on each layout pass, in AddChart, RemoveChart, SetTabType, Maximize and Minimize.
 * Three-pane types go to LayoutTriple, and single rows or columns go through Split. Layout menu
 * items carry a chart number in their Tag, so a three-pane click can move that chart to the big
 * pane first. Save keeps the split type for RestoreLayout, while templates carry the full splitter
 * params and the charts.
 */
using ValbeZa.Controls.Splitter;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.System;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using SizeF = System.Drawing.SizeF;

namespace ValbeZa.GuiManager.ChartGroups
{
	/// <summary>
	/// Starts a new ChartGroup in the MainChartView
	/// </summary>
	internal sealed class ListOfCharts : ListOfChartsBase
	{
		#region images for menu
		/// <summary>
		/// Loaded once for the type and shared by every instance; the group menu item and the
		/// layout items in SetMenuParameters use them.
		/// </summary>
		internal static readonly Bitmap ImgChartGroup = Properties.Resources.Img_Chart_Group;
		internal static readonly Bitmap ImgSync = Properties.Resources.Sync;
		internal static readonly Bitmap ImgHorizontal = Properties.Resources.Img_Horizontal;
		internal static readonly Bitmap ImgVertical = Properties.Resources.Img_Vertical;
		internal static readonly Bitmap ImgThreeLeft = Properties.Resources.Img_ThreeLeft;
		internal static readonly Bitmap ImgThreeRight = Properties.Resources.Img_ThreeRight;
		internal static readonly Bitmap ImgThreeTop = Properties.Resources.Img_ThreeTop;
		internal static readonly Bitmap ImgThreeBottom = Properties.Resources.Img_ThreeBottom;
		internal static readonly Bitmap ImgFill = Properties.Resources.Img_Fill;
		#endregion

		#region Variables
		/// <summary>
		/// ContainerForPanel
		/// </summary>
		private VirtualSplitterPanel _parentPanel;
		/// <summary>
		/// Holds the paramters for the display of the splitters between the ChartGroups.
		/// </summary>
		private SplitterParams _splitterParams = new SplitterParams {
			Width = 100, Height = 100, SpType = SplitTypes.DoubleHorizotal, Spliter1Distanse = 50, IsSimetric = true
		};

		/// <summary>
		/// Cached (memory only!) items for the chart group settings.
		/// </summary>
		private readonly List<DropDownMenuHelper> _menuItemParams = new List<DropDownMenuHelper>();
		#endregion

		/// <summary>
		/// The constructor only passes its arguments to the base; layout waits until the control is
		/// first shown or laid out.
		/// </summary>
		public ListOfCharts(ICore core, IChartGroup chartGroup)
			: base(core, chartGroup)
		{
		}

		#region Event methods
		/// <summary>
		/// Lays the charts out by the split type: horizontal types stack them in rows, vertical
		/// types put them side by side, the others fill a grid; the first splitter's distance is a
		/// percentage of the room unless the layout is symmetric. A maximized chart fills the group.
		/// </summary>
		private void InitSplitter()
		{
			// Only charts that are Controls can be positioned, and an empty group leaves nothing
			// to lay out.
			var charts = _charts.Select(c => c.Chart).OfType<Control>().ToList();
			if (charts.Count == 0)
				return;
			// A chart counts as maximized only while the base reports a maximized chart and it is
			// the one visible chart. It then takes the whole client area, and the hidden charts
			// keep their bounds.
			var maximized = charts.FirstOrDefault(c => HasMaximizedChart() && c.Visible && charts.Count(v => v.Visible) == 1);
			if (maximized != null)
			{
				maximized.Bounds = ClientRectangle;
				return;
			}

			// A triple type with a single chart falls through to the general layout below, where
			// it becomes one full cell.
			if (IsTriple(_splitterParams.SpType) && charts.Count > 1)
			{
				LayoutTriple(charts);
				return;
			}

			// The vertical types, TripleVerticaL among them, put every chart in one row, and the
			// horizontal types put them in one column. Every other type, including FourHorizontal
			// set by Fill, makes a near-square grid. Example: 5 charts in a grid give 3 columns
			// and 2 rows, so chart 4 lands in row 1, column 1, and one cell stays empty.
			var vertical = _splitterParams.SpType == SplitTypes.DoubleVertical || _splitterParams.SpType == SplitTypes.TripleVerticaL || _splitterParams.SpType == SplitTypes.FourAllVerctical;
			var horizontal = _splitterParams.SpType == SplitTypes.DoubleHorizotal || _splitterParams.SpType == SplitTypes.TripleHorizontal || _splitterParams.SpType == SplitTypes.FourAllHorizontal;
			var columns = vertical ? charts.Count : horizontal ? 1 : (int)Math.Ceiling(Math.Sqrt(charts.Count));
			var rows = (int)Math.Ceiling(charts.Count / (double)columns);
			// first is the first chart's share of the length. It is an even share when symmetric
			// or with a single chart, else the percentage Spliter1Distanse. Example: 3 symmetric
			// charts side by side give 1/3; unsymmetric with 50 gives 0.5.
			var first = _splitterParams.IsSimetric || charts.Count < 2 ? 1.0 / Math.Max(rows, columns) : _splitterParams.Spliter1Distanse / 100.0;
			var size = ClientSize;
			for (int i = 0; i < charts.Count; i++)
			{
				int row = i / columns, column = i % columns;
				// This is the even grid cell; in a single row or column, Split replaces it so the
				// first chart can take another share. Integer division can leave a few pixels
				// unused at the right or bottom edge.
				var bounds = new Rectangle(column * size.Width / columns, row * size.Height / rows, size.Width / columns, size.Height / rows);
				if (columns > 1 && rows == 1)
					bounds = Split(size.Width, columns, column, first, (x, w) => new Rectangle(x, 0, w, size.Height));
				else if (rows > 1 && columns == 1)
					bounds = Split(size.Height, rows, row, first, (y, h) => new Rectangle(0, y, size.Width, h));
				charts[i].Bounds = bounds;
				// Every chart laid out here is shown, so charts hidden by Maximize become visible
				// again once no chart counts as maximized.
				charts[i].Visible = true;
			}
		}

		/// <summary>
		/// The three-pane layouts: the first chart takes the big pane on the named side, the others
		/// share the rest side by side (left, right) or one above the other (top, bottom).
		/// </summary>
		private void LayoutTriple(List<Control> charts)
		{
			var size = ClientSize;
			// The big pane takes half the room when symmetric, else Spliter1Distanse as a
			// percentage.
			var share = _splitterParams.IsSimetric ? 0.5 : _splitterParams.Spliter1Distanse / 100.0;
			var type = _splitterParams.SpType;
			var sideways = type == SplitTypes.TripleLeft || type == SplitTypes.TripleRight;
			// big is the first pane's size along the split axis. Example: TripleLeft in 800×600,
			// symmetric, three charts: big is 400, so chart 0 gets (0,0,400,600), and the others
			// get (400,0,400,300) and (400,300,400,300).
			var big = (int)((sideways ? size.Width : size.Height) * share);
			// For right and bottom, the big pane moves to the far edge and the other charts start
			// at 0.
			var farSide = type == SplitTypes.TripleRight || type == SplitTypes.TripleBottom;
			// InitSplitter calls this only with more than one chart, so rest is at least 1 and the
			// divisions below cannot be by zero.
			var rest = charts.Count - 1;
			for (int i = 0; i < charts.Count; i++)
			{
				Rectangle bounds;
				if (sideways)
				{
					var x = farSide ? size.Width - big : 0;
					bounds = i == 0 ? new Rectangle(x, 0, big, size.Height)
						: new Rectangle(farSide ? 0 : big, (i - 1) * size.Height / rest, size.Width - big, size.Height / rest);
				}
				else
				{
					var y = farSide ? size.Height - big : 0;
					bounds = i == 0 ? new Rectangle(0, y, size.Width, big)
						: new Rectangle((i - 1) * size.Width / rest, farSide ? 0 : big, size.Width / rest, size.Height - big);
				}
				charts[i].Bounds = bounds;
				charts[i].Visible = true;
			}
		}

		/// <summary>
		/// The first part takes its share of the length, the others share the rest equally.
		/// </summary>
		private static Rectangle Split(int length, int parts, int index, double firstShare, Func<int, int, Rectangle> create)
		{
			// Example: length 900, 3 parts, share 1/3: the first part spans 0 to 300, and the
			// others are 300 wide at 300 and 600. With share 0.5, the first is 450 and the others
			// 225 each.
			var firstLength = (int)(length * firstShare);
			// Max keeps a single part from dividing by zero; that part only ever has index 0.
			var rest = (length - firstLength) / Math.Max(1, parts - 1);
			return index == 0 ? create(0, firstLength) : create(firstLength + (index - 1) * rest, rest);
		}

		private void LayoutSplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// The splitter position in pixels becomes a percentage of the control width, the unit
			// the layout methods read. Example: SplitX 300 in a width of 1200 stores 25. Max keeps
			// a zero width from dividing by zero.
			_splitterParams.Spliter1Distanse = 100.0 * e.SplitX / Math.Max(1, Width);
			InitSplitter();
		}

		protected override void OnFirstTimeShow(EventArgs e)
		{
			base.OnFirstTimeShow(e);
			InitSplitter();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Bounds are computed rather than docked, so they must be redone on every layout pass
			// to follow size changes.
			InitSplitter();
		}
		#endregion

		#region Properties
		public override bool AllowAddNewChart
		{
			get { return true; }
		}
		#endregion

		#region public Methods
		/// <summary>
		/// Add a newly opened chart to this ListOfChart.
		/// </summary>
		public override bool AddChart(ChartItem chartItem, IChart senderChart = null)
		{
			// The base builds the chart from the item; the method reports success in every case.
			var chart = CreateChartFromChartItem(chartItem);
			Controls.Add((Control)chart);
			InitSplitter();
			return true;
		}

		/// <summary>
		/// Removes a chart from this ListOfChart.
		/// </summary>
		public override void RemoveChart(int index)
		{
			// An index with no chart leaves the group unchanged.
			var chart = GetChartByIndex(index);
			if (chart == null)
				return;
			// The chart leaves the collection and the controls before it is disposed, so the
			// relayout that follows places only live charts.
			RemoveFromChartCollection(chart);
			Controls.Remove((Control)chart);
			chart.Dispose();
			InitSplitter();
		}

		/// <summary>
		/// set the _splitterParams params
		/// </summary>
		public void SetTabType(SplitterParams tabParams)
		{
			// The whole params object is replaced, not merged. Callers that want to keep size and
			// distance copy them in first, as SetSplitterParams and RestoreLayout do.
			_splitterParams = tabParams;
			InitSplitter();
		}

		/// <summary>
		/// Takes back the layout a saved list had (none in a state saved without one).
		/// </summary>
		internal void RestoreLayout(ListOfChartsWorkspaceItemState state)
		{
			// Only the split type is saved, so size and distance stay as they are, and the
			// restored layout is symmetric.
			if (state != null && state.SplitType != SplitTypes.Empty)
				SetTabType(new SplitterParams { SpType = state.SplitType, IsSimetric = true, Width = _splitterParams.Width, Height = _splitterParams.Height, Spliter1Distanse = _splitterParams.Spliter1Distanse });
		}

		/// <summary>
		/// Maximize the control
		/// </summary>
		protected override void Maximize(IChart chart, bool updateZoom)
		{
			// Hiding the others leaves this chart as the only visible one, which InitSplitter
			// checks before giving it the whole area.
			foreach (var other in Charts.Where(c => c != chart))
				other.Visible = false;
			InitSplitter();
		}

		/// <summary>
		/// restore the maximize control
		/// </summary>
		protected override void Minimize(IChart chart)
		{
			// Once all charts are visible, InitSplitter finds no single maximized chart and lays
			// them all out again.
			foreach (var other in Charts)
				other.Visible = true;
			InitSplitter();
		}

        #region create right-click menu
        /// <summary>
        /// Create a new Manu Item for the Character Group
        /// </summary>
        public override ChartGroupToolStripMenuItem CreateChartGroupMenuItem(IChart chart)
        {
            // A missing chart gets no menu item.
            if (chart == null)
                return null;

            Action<ChartGroupToolStripMenuItem> initChartGroupToolStripMenuItemAction = null;
            // With fewer than two charts the item gets no initializer, so no group image is set.
            if (ChartsCount >= 2)
            {
                initChartGroupToolStripMenuItemAction = (menuItem) =>
                {
                    menuItem.Image = ImgChartGroup;
                };
            }
            // The item is titled with the chart's caption; its image is set when its drop-down opens.
            var item = new ChartGroupToolStripMenuItem { Text = GetChartTitle(GetChartIndex(chart)), Initializer = initChartGroupToolStripMenuItemAction };
            // The same index as the title is passed on, and it becomes the tag of the layout
            // items.
            SetMenuParameters(item, GetChartIndex(chart));
            return item;
        }

        private Action<ChartGroupToolStripMenuItem> CreateOneChartGroupMenuItemDisable(IChart chart)
        {
            Action<ChartGroupToolStripMenuItem> InitChartGroupToolStripMenuItemAction = null;
            return InitChartGroupToolStripMenuItemAction;
        }

        /// <summary>
        /// Create right-click menu item to synch  Templates for the selected chart.
        /// </summary>
        public override ToolStripMenuItem GetChartTemplateSyncMenuItem(IChart chart)
        {
            return (null);
        }

        /// <summary>
        /// release right-click menu item to synch  Templates for the selected chart.
        /// </summary>
        public override void ReleaseChartTemplateSyncMenuItem(IChart chart)
        {}

        private int GetChartGroupID(IChart chart)
        {
            return -1;
        }

        private void OneChartMenuItemClick(object sender, EventArgs e)
        {
        }

        private void OneChartMenuItemClickTool(object sender, EventArgs e)
        {
        }

        private void OnChartClicked_Click(object sender, EventArgs e)
        {
        }

        private void OneChartMenuItemSelectAll(object sender, EventArgs e)
        {
        }

        public override void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem)
        {
            // The Load and Remove Template helpers cached by SetMenuParameters are cleaned and
            // dropped here, so they do not pile up across menu openings.
            _menuItemParams.ForEach(CleanDropDownMenuHelper);
            _menuItemParams.Clear();
            menuItem?.Dispose();
        }

        /// <summary>
        /// Create General items of the CharterGroup base menu items: the base items (synchronize,
        /// public mode), the layouts of the list, the group's templates (load, save, save as, save as
        /// default, remove) and print.
        /// </summary>
        public override void SetMenuParameters(ToolStripMenuItem menuItem, int chartNumber)
        {
            // The base items come first; the layout, template and print items are appended after
            // them.
            base.SetMenuParameters(menuItem, chartNumber);
            var layouts = new[]
            {
                new ToolStripMenuItem("Horizontal", ImgHorizontal, HorizontalMenuItem_Click),
                new ToolStripMenuItem("Vertical", ImgVertical, VerticalMenuItem_Click),
                new ToolStripMenuItem("Three Left", ImgThreeLeft, ThreeLeftMenuItem_Click),
                new ToolStripMenuItem("Three Right", ImgThreeRight, ThreeRightMenuItem_Click),
                new ToolStripMenuItem(Properties.Resources.ListOfCharts_TopStyle, ImgThreeTop, ThreeTopMenuItem_Click),
                new ToolStripMenuItem(Properties.Resources.ListOfCharts_BottomStyle, ImgThreeBottom, ThreeBottomMenuItem_Click),
                new ToolStripMenuItem("Fill", ImgFill, FillMenuItem_Click)
            };
            foreach (var layout in layouts)
            {
                // The tag carries the chart number to ChartNumberOf, which the three-pane clicks
                // use to pick the chart for the big pane.
                layout.Tag = chartNumber;
                // Layouts need at least two charts, so with fewer each layout item and its
                // subitems are disabled.
                if (ChartsCount < 2)
                    DisableMenuWithSubItems(layout);
            }
            layouts[0].Checked = _splitterParams.SpType == SplitTypes.DoubleHorizotal;
            layouts[1].Checked = _splitterParams.SpType == SplitTypes.DoubleVertical;
            layouts[2].Checked = _splitterParams.SpType == SplitTypes.TripleLeft;
            layouts[3].Checked = _splitterParams.SpType == SplitTypes.TripleRight;
            layouts[4].Checked = _splitterParams.SpType == SplitTypes.TripleTop;
            layouts[5].Checked = _splitterParams.SpType == SplitTypes.TripleBottom;
            // Fill is checked for FourHorizontal, the type that FillMenuItem_Click sets.
            layouts[6].Checked = _splitterParams.SpType == SplitTypes.FourHorizontal;
            menuItem.DropDownItems.AddRange(layouts);
            menuItem.DropDownItems.Add(new ToolStripSeparator());
            var load = new ToolStripMenuItem("Load Template");
            var remove = new ToolStripMenuItem(Properties.Resources.ListChartGroup_Remove_Template);
            // Load and Remove Template get their entries through these callbacks and stay cached
            // until ReleaseChartGroupMenuItem.
            _menuItemParams.Add(new DropDownMenuHelper(load, LoadCommandsCallback));
            _menuItemParams.Add(new DropDownMenuHelper(remove, RemoveCommandsCallback));
            menuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                load,
                new ToolStripMenuItem(Properties.Resources.ListOfCharts_Save + " Template", null, CmdListOfChartsTemplateSaveClick),
                new ToolStripMenuItem("Save Template As...", null, CmdListOfChartsTemplateSaveAsClick),
                new ToolStripMenuItem("Save Template As Default", null, CmdListOfChartsTemplateSaveAsDefaultClick),
                remove,
                new ToolStripSeparator(),
                new ToolStripMenuItem(Properties.Resources.ListOfCharts_PrintChartGroup, null, CmdListOfChartsPrintChartGroupClick),
                new ToolStripMenuItem(Properties.Resources.ListOfCharts_PrintChartGroupList, null, CmdListOfChartsPrintChartGroupListClick)
            });
        }
        #endregion

        #region create CommandBars Tool item
        /// <summary>
        /// Create new right-click menu item for the selected chart
        /// </summary>
        public override NCommand CreateChartGroupToolItem(IChart chart, object cmd)
        {

            // Anything that is not an NCommand, or a missing chart, yields null.
            if (cmd is NCommand == false)
            {
                return null;
            }
            NCommand command = (NCommand)cmd;

            if (chart == null)
                return null;

            // The default initializer does nothing, so with fewer than two charts the command
            // comes back unchanged.
            Action<NCommand> InitChartGroupToolItemAction = delegate
                {
                };

            if (ChartsCount >= 2)
            {
                InitChartGroupToolItemAction = delegate(NCommand x)
                {
                    x.Text = "Delete Link To Charts Groups";

                    // Each call with two or more charts adds one more Click handler to the command
                    // passed in.
                    x.Click += (sender, e) =>
                        {
                            IChart OneChart = chart;

                            // Only the ChartInGroup wrapping this chart is taken out of the
                            // collection; the loop stops at the first match.
                            foreach (var VARIABLE in _charts)
                            {
                                ChartInGroup itemChart = VARIABLE as ChartInGroup;

                                if (itemChart == null)
                                    continue;

                                if (itemChart.Chart == OneChart)
                                {
                                    RemoveFromChartCollection(itemChart.Chart);
                                    break;
                                }
                            }

                            // The chart leaves the group and the same request opens as a chart of its own.
                            Core.ChartManager.CreateChart(OneChart.HistoryRequest);
                        };

                };
            }

            InitChartGroupToolItemAction(command);
            return (command);
        }

        /// <summary>
        /// Remove the right- menu item for the selected chart
        /// </summary>
        public override void ReleaseChartGroupToolItem(NCommand command)
        {
        }

        private void InitChartGroupToolItem(NCommand command, IChart chart)
        {
        }

        private void SyncMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void HorizontalMenuItem_Click(object sender, EventArgs e)
        {
            // Every layout click keeps the current size and split distance and makes the layout
            // symmetric.
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.DoubleHorizotal, IsSimetric = true }, ChartNumberOf(sender));
        }

        private void VerticalMenuItem_Click(object sender, EventArgs e)
        {
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.DoubleVertical, IsSimetric = true }, ChartNumberOf(sender));
        }

        private void ThreeLeftMenuItem_Click(object sender, EventArgs e)
        {
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.TripleLeft, IsSimetric = true }, ChartNumberOf(sender));
        }

        private void ThreeRightMenuItem_Click(object sender, EventArgs e)
        {
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.TripleRight, IsSimetric = true }, ChartNumberOf(sender));
        }

        private void ThreeTopMenuItem_Click(object sender, EventArgs e)
        {
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.TripleTop, IsSimetric = true }, ChartNumberOf(sender));
        }

        private void ThreeBottomMenuItem_Click(object sender, EventArgs e)
        {
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.TripleBottom, IsSimetric = true }, ChartNumberOf(sender));
        }

        private void FillMenuItem_Click(object sender, EventArgs e)
        {
            SetSplitterParams(new SplitterParams { SpType = SplitTypes.FourHorizontal, IsSimetric = true }, ChartNumberOf(sender));
        }

        private static int ChartNumberOf(object sender)
        {
            // This reads the Tag set in SetMenuParameters. A missing sender or tag gives -1, which
            // SetSplitterParams treats as no chart to move.
            return (sender as ToolStripItem)?.Tag as int? ?? -1;
        }

        /// <summary>
        /// Lays the list out anew; in the three-pane layouts the chart of the given number takes the big pane.
        /// </summary>
        private void SetSplitterParams(SplitterParams splitterParams, int chartNumber)
        {
            // Size and split distance carry over from the current layout; only the type and
            // symmetry come from the caller.
            splitterParams.Width = _splitterParams.Width;
            splitterParams.Height = _splitterParams.Height;
            splitterParams.Spliter1Distanse = _splitterParams.Spliter1Distanse;
            // The three-pane layouts give the big pane to the first chart, so the chosen chart
            // moves to the front. Example: charts A, B, C with chart number 2 become C, A, B.
            // Number 0 is already first, and -1 or an index past the end leaves the order as it
            // is.
            if (IsTriple(splitterParams.SpType) && chartNumber > 0 && chartNumber < _charts.Count)
            {
                var chart = _charts[chartNumber];
                _charts.RemoveAt(chartNumber);
                _charts.Insert(0, chart);
            }
            SetTabType(splitterParams);
        }

        private static bool IsTriple(SplitTypes splitType)
        {
            // TripleVerticaL and TripleHorizontal are not among these; InitSplitter lays them out
            // as a row or a column.
            return splitType == SplitTypes.TripleLeft || splitType == SplitTypes.TripleRight || splitType == SplitTypes.TripleTop || splitType == SplitTypes.TripleBottom;
        }

        private static Image GetSplitTypeImage(int splitType)
        {
            return null;
        }
        #endregion create CommandBars Tool item

        #endregion

        #region Serialize/DeSerialize/ConfigUpdated

        public override ListOfChartsWorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Only the split type is added to the base state, and RestoreLayout reads it back.
            var state = base.Save(states);
            state.SplitType = _splitterParams.SpType;
            return state;
        }

        /// <summary>
        /// The list takes the template's charts, each in its time frame and bar count with its chart
        /// template, and the template's layout. A chart shows the selected instrument, else the
        /// instrument of the chart that stood in its place, else the symbol it showed in the template.
        /// </summary>
        public override void ApplyTemplate(TemplateItem template, Instrument selectedInstrument, ListOfChartsBase originList)
        {
            var listTemplate = template as ListOfChartsTemplateItem;
            if (listTemplate == null)
                return;
            // The instruments are read before the charts are removed, so each new chart can fall
            // back on the one that stood in its place.
            var instruments = Charts.Select(c => c.HistoryRequest?.Instrument as Instrument).ToList();
            // Removing from the end keeps the remaining indices valid.
            while (ChartsCount > 0)
                RemoveChart(ChartsCount - 1);
            for (int i = 0; i < listTemplate.Charts.Count; i++)
            {
                var chart = listTemplate.Charts[i];
                // Example: with no selected instrument, template chart 1 takes the instrument of
                // old chart 1. With only one old chart, it takes the instrument looked up by its
                // symbol, and it is skipped if the lookup finds none.
                var instrument = selectedInstrument ?? (i < instruments.Count ? instruments[i] : null) ?? Core.InstrumentManager?.GetInstrument(chart.Symbol);
                if (instrument != null)
                    AddChart(new ChartItem(new DatafeedHistoryRequest(instrument, new TimeFrame(chart.Periodicity, chart.PeriodicityValue), chart.BarsCount),
                        i < listTemplate.ChartTemplates.Count ? listTemplate.ChartTemplates[i] : null));
            }
            // A template without a splitter keeps the current layout; AddChart has already laid
            // out the new charts.
            var splitter = listTemplate.Splitter;
            if (splitter != null)
                SetTabType(new SplitterParams { SpType = splitter.SpType, Spliter1Distanse = splitter.Spliter1Distanse, IsSimetric = splitter.IsSimetric, Width = splitter.Width, Height = splitter.Height });
        }

        public override TemplateItem GetTemplate()
        {
            // The full splitter params go into the template, while Save keeps only the split type.
            return new ListOfChartsTemplateItem
            {
                Splitter = new SplitterTemplateParams { SpType = _splitterParams.SpType, Spliter1Distanse = _splitterParams.Spliter1Distanse, IsSimetric = _splitterParams.IsSimetric, Width = _splitterParams.Width, Height = _splitterParams.Height },
                Charts = base.Save(null).Charts,
                ChartTemplates = Charts.Where(c => c.HistoryRequest?.Instrument != null).Select(c => c.GetTemplate()).ToList()
            };
        }

        #endregion

        private void ReleaseChartGroupCommand(NCommand command)
        {
        }
    }
}
