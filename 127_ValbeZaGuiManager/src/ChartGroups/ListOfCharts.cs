using ValbeZa.Controls.Splitter;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.BarCollector;
using ValbeZa.Plugins.ConditionCollector;
using ValbeZa.SharedResources;
using Nevron.System;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using ValbeZa.GuiManager.ChartGroups.TCG;
using SizeF = System.Drawing.SizeF;

namespace ValbeZa.GuiManager.ChartGroups
{
	/// <summary>
	/// Starts a new ChartGroup in the MainChartView
	/// </summary>
	internal sealed class ListOfCharts : ListOfChartsBase
	{
		#region images for menu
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
			Width = 100, Height = 100, SpType = SplitTypes.Horizontal, Spliter1Distanse = 50, IsSimetric = true
		};

		/// <summary>
		/// Cached (memory only!) items for the chart group settings.
		/// </summary>
		private readonly List<DropDownMenuHelper> _menuItemParams = new List<DropDownMenuHelper>();
		#endregion

		#region Event methods
		private void InitSplitter()
		{
		}

		private void LayoutSplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
		}

		protected override void OnFirstTimeShow(EventArgs e)
		{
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
			return true;
		}

		/// <summary>
		/// Removes a chart from this ListOfChart.
		/// </summary>
		public override void RemoveChart(int index)
		{
		    
		}

		/// <summary>
		/// set the _splitterParams params
		/// </summary>
		public void SetTabType(SplitterParams tabParams)
		{
			
		}

		/// <summary>
		/// Maximize the control
		/// </summary>
		protected override void Maximize(IChart chart, bool updateZoom)
		{ }

		/// <summary>
		/// restore the maximize control
		/// </summary>
		protected override void Minimize(IChart chart)
		{ }

        #region create right-click menu
        /// <summary>
        /// Create a new Manu Item for the Character Group
        /// </summary>
        public override ChartGroupToolStripMenuItem CreateChartGroupMenuItem(IChart chart)
        {
            if (chart == null)
                return null;

            Action<ChartGroupToolStripMenuItem> initChartGroupToolStripMenuItemAction = null;
            // The chart-group image is set only when the list holds at least two charts; otherwise
            // the menu item gets no init action.
            if (base.GetChartListCount() >= 2)
            {
                initChartGroupToolStripMenuItemAction = (menuItem) =>
                {
                    menuItem.Image = ImgChartGroup;
                };
            }
            // Menu parameters are looked up by the chart's Guid, so each chart shares one cached
            // entry across menu rebuilds.
            return new ChartGroupToolStripMenuItem<DropDownMenuHelper>(chart, GetMenuItemParams(chart.ChartGuid), initChartGroupToolStripMenuItemAction);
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
        }

        /// <summary>
        /// Create General items of the CharterGroup base menu items.
        /// </summary>
        public override void SetMenuParameters(ToolStripMenuItem menuItem, int chartNumber)
        {}
        #endregion

        #region create CommandBars Tool item
        /// <summary>
        /// Create new right-click menu item for the selected chart
        /// </summary>
        public override NCommand CreateChartGroupToolItem(IChart chart, object cmd)
        {

            // Anything other than an NCommand yields null rather than throwing, and a null chart
            // does the same below.
            if (cmd is NCommand == false)
            {
                return null;
            }
            NCommand command = (NCommand)cmd;

            if (chart == null)
                return null;

            // Default is an empty delegate, not null, so the tag always carries a callable init
            // action.
            Action<NCommand> InitChartGroupToolItemAction = delegate
                {
                };

            // Detaching is offered only when at least two charts are in the group; with one chart
            // there is nothing to unlink from.
            if (base.GetChartListCount() >= 2)
            {
                InitChartGroupToolItemAction = delegate(NCommand x)
                {
                    x.Text = "Delete Link To Charts Groups";

                    // A click handler is added each time the init action runs, so running it twice
                    // on the same command would detach twice per click.
                    x.Click += (sender, e) =>
                        {
                            IChart OneChart = chart;

                            // The loop breaks right after Remove, which keeps the enumerator from
                            // being used on the modified list.
                            foreach (var VARIABLE in chartList)
                            {
                                ChartInGroup itemChart = VARIABLE as ChartInGroup;

                                if (itemChart == null)
                                    continue;

                                if (itemChart.Chart == OneChart)
                                {
                                    chartList.Remove(itemChart);
                                    break;
                                }
                            }

                            // Pointing MasterChartUID at the chart's own Guid makes it its own
                            // master, cutting the link to the group before a standalone chart is
                            // opened.
                            OneChart.MasterChartUID =
                                OneChart.ChartGuid;

                            // The new chart reuses the detached chart's Guid, instrument, bar
                            // period and range, so it shows the same data outside the group.
                            GuiManager.ChartManager.CreateNewChart(OneChart.ChartGuid.ToString(),
                                OneChart.Instrument,
                                OneChart.BarsPeriodType, OneChart.BarsPeriod,
                                OneChart.Instrument.Symbol, OneChart.BarsRange);
                        };

                };
            }

            // The tag bundles chart, cached menu params and init action so a later handler can
            // build the command's menu lazily.
            command.Tag = new ChartGroupToolItemTag<DropDownMenuHelper>(chart, GetMenuItemParams(chart.ChartGuid), InitChartGroupToolItemAction);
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
        }

        private void VerticalMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ThreeLeftMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ThreeRightMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ThreeTopMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ThreeBottomMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void FillMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void SetSplitterParams(SplitterParams splitterParams, int chartNumber)
        {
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
            return null;
        }

        public override void ApplyTemplate(TemplateItem template, Instrument selectedInstrument, ListOfChartsBase originList)
        { }

        public override TemplateItem GetTemplate()
        {
            return null;
        }

        #endregion

        private void ReleaseChartGroupCommand(NCommand command)
        {
        }
    }
}
