using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Application;
using ValbeZa.Controls;
using ValbeZa.CoreProxy;
using ValbeZa.Custom;
using ValbeZa.Errors;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.BarsType;
using ValbeZa.Services;
using ValbeZa.UserInterface.Chart;
using ValbeZa.UserInterface.MenuCreator;
using ValbeZa.UserInterface.Overlays;
using ValbeZa.UserInterface.Wizards;
using AT = ValbeZa.API.Legacy;
using Task = System.Threading.Tasks.Task;
using MenuItem = ValbeZa.UserInterface.MenuCreator.MenuItem;

namespace ValbeZa.GuiManager.ChartGroups.Gallery
{
    /// <summary>
    /// Gallery form of a chart group: several charts laid out side by side as one group, kept in
    /// step and driven by saved layouts.
    /// </summary>
    internal class GalleryChartGroup: ChartGroupBase, IControlHost, IDisposable, IGalleryChartGroup, IChartGroup, IControl, IChartGroupSynchronizer, IWorkspaceItem, ITemplatable
    {
        /// <summary>
        /// Always true, so a template sync tab is offered for this group.
        /// </summary>
        public bool HasTabForSyncTemplate => true;

        /// <summary>
        /// Private constructor shared by the public ones; it takes only the core.
        /// </summary>
        private GalleryChartGroup(ICore core)
        {

        }

        /// <summary>
        /// Rebuilds the group from a saved workspace state; restoredStates maps ids to workspace
        /// items that were already restored.
        /// </summary>
        public GalleryChartGroup(ICore core, GalleryChartGroupWorkspaceItemState state, IDictionary<int, IWorkspaceItem> restoredStates)
        {

        }

        /// <summary>
        /// Builds a new group from the given history requests, the template name and the bar type.
        /// </summary>
        public GalleryChartGroup(ICore core, GalleryChartGroupMode mode, IEnumerable<DatafeedHistoryRequest> initHistoryRequests, string selectedTemlate, string barType)
        {

        }

        private void InitCore()
        {

        }

        private void InitializeComponent()
        {

        }

        private void InitTemplateEvents()
        {

        }

        private void OnChartHistoryRequestChanged(object sender, EventArgs<IChart, DatafeedHistoryRequest> e)
        {

        }

        private void OnTemplateSelected(object sender, EventArgs<string> e)
        {

        }

        private void OnTemplateRenamed(object sender, EventArgs<string> e)
        {

        }

        private void OnSaveTemplateClick(object sender, EventArgs e)
        {

        }

        private void OnDeleteTemplateClick(object sender, EventArgs e)
        {

        }

        private void OnSaveTemplateAs(object sender, EventArgs<string> e)
        {

        }

        /// <summary>
        /// Always false, so charts are not synchronized automatically.
        /// </summary>
        public bool AutoSynchronize => false;

        public GalleryChartGroupMode Mode { get; private set; }

        /// <summary>
        /// Returns null rather than an empty sequence, so callers that enumerate it must check for
        /// null first.
        /// </summary>
        public IEnumerable<IChart> Charts => null;

        public string TemplateCategory => null;

        public string SelectedTemplateName => null;

        public ChartMode ChartsMode { get; set; }

        /// <summary>
        /// Always true; this is how gallery groups are told apart from other chart groups.
        /// </summary>
        public bool IsGalleryMode => true;

        public ToolStripMenuItem CreateChartGroupMenuItem(IChart chart)
        {
            return null;
        }
        
        public void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem)
        {

        }

        public ToolStripMenuItem CreateChartTemplateSyncMenuItem(IChart chart)
        {
            return null;
        }

        public void RemoveChartTemplateSyncMenuItem(IChart chart)
        {

        }

        public object CreateChartGroupToolbarItem(IChart chart, object cmd)
        {
            return null;
        }
        
        public void ReleaseChartGroupMenuItem(object command)
        {

        }

        public void ApplyChartsTemplate(TemplateItem template, IChart initiator)
        {

        }

        public void ApplyChartsTemplatePart(TemplateItem template, ChartTemplatePart templatePart, IChart initiator)
        {

        }

        /// <summary>
        /// includeInitiator defaults to false, so by default the initiating chart is left out of
        /// the charts to synchronize.
        /// </summary>
        private IEnumerable<IChart> GetChartsToSynchronize(IChart initiator, bool includeInitiator = false)
        {
            return null;
        }

        public void Print()
        {

        }

        public Image Draw2Image(bool chartOnly, bool drawWatermark)
        {
            return null;
        }

        private Image DrawChart()
        {
            return null;
        }

        /// <summary>
        /// Explicit IChartGroup member; it always returns true, whatever control is passed.
        /// </summary>
        bool IChartGroup.CanActivate(IControl control)
        {
            return true;
        }

        public void Activate(IControl control)
        {

        }

        /// <summary>
        /// Explicit IControlHost member; it always reports id 0.
        /// </summary>
        int IControlHost.Id => 0;

        public bool IsWindow => false;

        public bool IsValid => true;

        public bool IsActive => true;

        public Icon Icon { get; set; }

        public bool CanActivate => true;

        public void Activate()
        {

        }

        public void Close()
        {

        }

        /// <summary>
        /// Returns true for every key, which reports each key as handled.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return true;
        }

        public override void OnClosing(ref bool cancel)
        {

        }

        public override void OnClosed()
        {

        }
        
        /// <summary>
        /// Both shift methods share ChangeTimeFrames and differ only in the function they pass.
        /// </summary>
        internal void IncreaseTimeFrames()
        {

        }

        internal void DecreaseTimeFrames()
        {

        }

        /// <summary>
        /// changeValue maps each current time frame value to its new value.
        /// </summary>
        private void ChangeTimeFrames(Func<int, int> changeValue)
        {

        }

        private void OnChartTimeFrameChanged(object sender, EventArgs<IChart> e)
        {

        }

        private void LoadGalleryChartGroupTemplate()
        {

        }

        /// <summary>
        /// Overload that loads the named layout instead of the default one.
        /// </summary>
        private void LoadGalleryChartGroupTemplate(string templateName)
        {

        }

        private void UpdateGalleryCgTemplates()
        {

        }

        private void UpdateGalleryCgTemplates(string newTemplateName)
        {

        }

        private void SaveGalleryCgTemplate()
        {

        }

        private void SaveGalleryCgTemplateAs()
        {

        }

        private void RenameGalleryCgTemplate()
        {

        }

        private void RenameGalleryCgTemplateTo(string newName)
        {

        }

        public static void RegisterWorkspaceItemsClass()
        {

        }

        /// <summary>
        /// Returns null, so callers must not enumerate it without a null check.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems => null;

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }

        public void ApplyTemplate(TemplateItem template)
        {

        }

        public TemplateItem GetTemplate()
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {

        }

        private void ReleaseEvents()
        {

        }
    }
}
