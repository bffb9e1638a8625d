using ValbeZa.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.GuiManager.ChartGroups.Collection;
using ValbeZa.Plugins;
using ValbeZa.GuiManager;
using Nevron.UI.WinForm.Controls;

// ReSharper disable once CheckNamespace
namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// Base for a panel that holds a group of charts; subclasses decide the layout, how charts are
    /// added and removed, and how templates map onto the group.
    /// </summary>
    internal abstract class ListOfChartsBase : AlroniaBaseUserControl, IControlHost
    {
        protected readonly ICore Core;
        /// <summary>
        /// Each chart is wrapped with its own loaded flag, so the group can track per-chart state
        /// without changing the chart.
        /// </summary>
        protected readonly List<ChartInGroup> _charts;

        /// <summary>
        /// The group this panel displays, passed in by the constructor.
        /// </summary>
        protected readonly IChartGroup ChartGroup;
        private ChartMode _chartMode;

        /// <summary>
        /// Lets callers check in advance whether an add would be accepted, for example before
        /// enabling a menu entry.
        /// </summary>
        public abstract bool AllowAddNewChart { get; }
        /// <summary>
        /// Returns whether the chart was added, so callers can tell a refused add apart from a
        /// successful one. senderChart is optional and may be null when the add does not come from
        /// another chart.
        /// </summary>
        public abstract bool AddChart(ChartItem chartItem, IChart senderChart = null);
        /// <summary>
        /// Charts are removed by position, so indexes of later charts may shift after this call.
        /// </summary>
        public abstract void RemoveChart(int index);

        /// <summary>
        /// Each Create call is paired with a Release call below, so that menu and toolbar items
        /// built for a chart can be released by the implementation when they are no longer needed.
        /// </summary>
        public abstract ChartGroupToolStripMenuItem CreateChartGroupMenuItem(IChart chart);
        public abstract void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem);

        /// <summary>
        /// Template-sync menu items are released by chart rather than by item, so implementations
        /// look them up by chart.
        /// </summary>
        public abstract ToolStripMenuItem GetChartTemplateSyncMenuItem(IChart chart);
        public abstract void ReleaseChartTemplateSyncMenuItem(IChart chart);

        public abstract NCommand CreateChartGroupToolItem(IChart chart, object command);
        public abstract void ReleaseChartGroupToolItem(NCommand command);

        /// <summary>
        /// updateZoom lets callers maximize a chart without touching its zoom.
        /// </summary>
        protected abstract void Maximize(IChart chart, bool updateZoom);
        protected abstract void Minimize(IChart chart);

        /// <summary>
        /// originList names the group the template came from, so an implementation can tell a
        /// template from another group apart from its own.
        /// </summary>
        public abstract void ApplyTemplate(TemplateItem template, Instrument selectedInstrument, ListOfChartsBase originList);
        public abstract TemplateItem GetTemplate();

        protected NCommand ChartGroupToolbarItem;

        public ChartMode ChartsMode
        {
            get { return _chartMode; }
            set { }
        }

        public bool ChartsLoaded
        {
            get { return true; }
        }

        protected ListOfChartsBase(ICore core, IChartGroup chartGroup)
        {
            Core = core;
            // The list is created here and the field is readonly, so subclasses can rely on it
            // never being null, and the reference never changes after construction.
            _charts = new List<ChartInGroup>();
            ChartGroup = chartGroup;
        }

        public bool HasMaximizedChart()
        {
            return true;
        }

        public Bitmap DrawToBitmap()
        {

            return null;
        }

        internal void IncreaseTimeFrames()
        {
        }

        internal void DecreaseTimeFrames()
        {
        }

        private void ModifyTimeFrames(Func<int, int> mod)
        {
        }

        public virtual void SetMenuParameters(ToolStripMenuItem menuItem, int chartNumber)
        {
            
        }
        
        protected void SyncChartContextMenuLocalOnClick(object sender, EventArgs e)
        {

        }

        protected void SyncAllChartContextMenuLocalOnClick(object sender, EventArgs e)
        {

        }

        protected void PublicModeMenuOnClick(object sender, EventArgs eventArgs)
        {
        }

  /* templates */

        protected List<MenuCommand> LoadCommandsCallback()
        {
            return null;
        }

        protected List<MenuCommand> SaveAsCommandsCallback()
        {
            return null;
        }

        protected List<MenuCommand> RemoveCommandsCallback()
        {
            return null;
        }

        protected void SaveTemplateExecute(object obj)
        {
           
        }

        protected void LoadTemplateExecute(object obj)
        {
            
        }

        protected void RemoveTemplateExecute(object obj)
        {
            
        }

        protected void CmdListOfChartsPrintChartGroupClick(object sender, EventArgs e)
        {
            
        }

        protected void CmdListOfChartsPrintChartGroupListClick(object sender, EventArgs e)
        {
            
        }

        protected void CmdListOfChartsTemplateLoadClick(object sender, EventArgs e)
        {
        }

        protected void CmdListOfChartsTemplateSaveClick(object sender, EventArgs e)
        {
        }

        protected void CmdListOfChartsTemplateSaveAsClick(object sender, EventArgs e)
        {
        }

        protected void CmdListOfChartsTemplateSaveAsDefaultClick(object sender, EventArgs e)
        {
        }

        protected void CmdListOfChartsTemplateRemoveClick(object sender, EventArgs e)
        {
        }

        protected void CmdListOfChartsSaveAsImageClick(object sender, EventArgs e)
        {
            
        }

  /* end templates */

        protected void DisableMenuWithSubItems(ToolStripMenuItem item)
        {
        }

        protected string GetChartTitle(int chartNumber)
        {
            return null;
        }

        protected static void CleanDropDownMenuHelper(DropDownMenuHelper helper)
        {

        }

        public List<IChart> Charts
        {
            get { return null; }
        }

        public int ChartsCount
        {
            get { return 0; }
        }

        public int GetChartIndex(IChart chart)
        {
            return 0;
        }

        public IChart GetChartByIndex(int index)
        {
            return null;
        }

        public void SetInstrument(Instrument instrument, IControl initiator)
        {
        }

        public void SetInstrument(Instrument instrument, TimeFrame timeFrame, IControl initiator)
        {
        }

        int IControlHost.Id { get { return 0; } }

        public bool IsWindow { get { return false; } }

        public bool IsValid { get { return true; } }

        public bool IsActive { get { return true; } }

        public Icon Icon { get { return null; } set { } }

        public bool CanActivate { get { return true; } }

        public void Activate()
        {
            
        }

        public void Close()
        {
            
        }

        public override void OnClosing(ref bool cancel)
        {
            
        }

        public override void OnClosed()
        {
        }

        protected bool CloseControlHelper(IControl control)
        {
            return true;
        }

        public virtual IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                return null;
            }
        }

        public virtual ListOfChartsWorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }

        protected void OnChartAdded(ChartEventArgs e)
        {
        }

        protected void OnChartRemoved(ChartEventArgs e)
        {

        }

        protected void OnChartSync(EventArgs<IChart> e)
        {
        }

        /// <summary>
        /// Raised after the chart collection changes, so listeners can follow additions and
        /// removals.
        /// </summary>
        public event EventHandler<ChartEventArgs> ChartAdded;
        public event EventHandler<ChartEventArgs> ChartRemoved;
        public event EventHandler<EventArgs<IChart>> ChartSync;
        /// <summary>
        /// Carries the chart together with its new history request, so a listener does not need to
        /// query the chart for it.
        /// </summary>
        public event EventHandler<EventArgs<IChart, DatafeedHistoryRequest>> ChartRequestChanged;
        public event EventHandler<EventArgs> HistoryLoaded;

        private void OnHistoryLoaded(EventArgs e)
        {

        }

        private void OnChartRequestChanged(IChart c, DatafeedHistoryRequest r)
        {

        }

        /// <summary>
        /// Template events that carry a string pass a template name. Save and save-as-default carry
        /// no name because they target the current or default template.
        /// </summary>
        public event EventHandler<EventArgs<string>> LoadTemplateClick;
        public event EventHandler<EventArgs<string>> SaveAsTemplateClick;
        public event EventHandler<EventArgs> SaveTemplateClick;
        public event EventHandler<EventArgs> SaveAsDefaultTemplateClick;
        public event EventHandler<EventArgs<string>> RemoveTemplateClick;

        protected void OnLoadTemplateClick(EventArgs<string> e)
        {
           
        }

        protected void OnSaveAsTemplateClick(EventArgs<string> e)
        {
             
        }

        protected void OnSaveTemplateClick(EventArgs e)
        {
           
        }

        protected void OnSaveAsDefaultTemplateClick(EventArgs e)
        {
          
        }

        protected void OnRemoveTemplateClick(EventArgs<string> e)
        {
            
        }

        protected DatafeedHistoryRequest CreateEmptyRequest(IInstrument instrument)
        {

            return null;
        }

        protected DatafeedHistoryRequest CreateEmptyRequest()
        {
            return null;
        }

        protected IChart CreateChartFromChartItem(ChartItem chartItem)
        {
            return null;    
        }

        protected virtual void SubscribeChartEvents(IChart chart)
        {
            
        }

        protected virtual void UnSubscribeChartEvents(IChart chart)
        {
            
        }

        protected void RemoveFromChartCollection(IChart chart)
        {
           
        }

        private int GetChartIndexByChildId(IChart chart)
        {
            return 0;
        }

        protected void ChartMaxMinChartSize(object sender, EventArgs<bool> e)
        {
            
        }

        protected void ChartHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
            
        }

        private void ChartOnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs historyRequestChangedEventArgs)
        {
        }

        private MenuCommand CreateCommand(string caption)
        {
            return null;
        }

        private MenuCommand CreateRemoveCommand(string caption)
        {
            return null;
        }

        /// <summary>
        /// Menu item whose drop-down is filled when it is shown. Initializer is the hook a caller
        /// sets to populate the item at that point.
        /// </summary>
        internal sealed class ChartGroupToolStripMenuItem : ToolStripMenuItem
        {
            private readonly ToolStripItem _chartMenuItem;

            public Action<ChartGroupToolStripMenuItem> Initializer { get; set; }

            protected override void OnDropDownShow(EventArgs e)
            {
            }
        }

        /// <summary>
        /// Pairs a chart with a mutable Loaded flag. The chart reference is readonly, so one
        /// wrapper always refers to the same chart.
        /// </summary>
        protected class ChartInGroup
        {
            public readonly IChart Chart;
            public bool Loaded;

            public ChartInGroup(IChart chart)
            {
                Chart = chart;
            }
        }
    }
}
