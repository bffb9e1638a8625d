/*
 * A tree-list control, derived from NTreeList, that offers a choice of API items. It exposes
 * designer-visible settings (auto-populate, item kind, series display, drag-drop) and runtime-only
 * references to a chart and a browsable context, each backed by a private field. Callers read the
 * current choice through SelectedApiItem, which returns the ApiDataCombineObj of the selected node
 * when that node is an ApiItemNode; IsItemSelected tests that result for null. Both PopulateData
 * overloads lead to LoadApiItems. Exceptions raised along that path go to
 * WorkspaceHelper.GenerateExceptionReport instead of reaching the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ValbeZa.API.Controls
{
    /// <summary>
    /// Control that supports selection of Indicators or Strategies
    /// (or anything that extends IApiDataCombine)
    /// </summary>
    public sealed class ApiItemsSelector : NTreeList
    {

        /// <summary>
        ///     Automatische Befüllung des TreeView
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AutoPopulateData
        {
            // The field starts as true to match DefaultValue(true), so the designer writes this
            // property into generated code only when it is set to false.
            get => _autoPopulateData;
            set => _autoPopulateData = value;
        }

        /// <summary>
        ///     Gets or sets the type of tree to be loaded with data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue(typeof(ApiItemsTypes), "Indicators")]
        public ApiItemsTypes ApiItemsType
        {
            // The field initializer Indicators matches the DefaultValue string "Indicators", which
            // the designer converts through the ApiItemsTypes enum when deciding whether to
            // serialize the property.
            get => _apiItemsType;
            set => _apiItemsType = value;
        }

        /// <summary>
        ///     Gets or sets a value, if the data series are shown
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowSeries
        {
            // The field's implicit false matches DefaultValue(false), so the designer serializes
            // the property only when it is true.
            get => _showSeries;
            set => _showSeries = value;
        }

        /// <summary>
        ///     Gets or sets a value, if the DragDrop Option is enabled
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool DragDropEnabled
        {
            // The field's implicit false matches DefaultValue(false) here as well.
            get => _dragDropEnabled;
            set => _dragDropEnabled = value;
        }


        /// <summary>
        ///     Gets or sets a value that contains the chart to which data is to be displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IChart Chart
        {
            // The property is hidden from the designer and left out of serialization, so the chart
            // can only be assigned in code at runtime.
            get => _chart;
            set => _chart = value;
        }

        /// <summary>
        ///     Gets or sets the browsable context.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TABrowsableContext BrowsableContext
        {
            // Like Chart, this is runtime-only and stays null until code assigns it.
            get => _tabContext;
            set => _tabContext = value;
        }

        /// <summary>
        /// The `new` modifier hides the base Columns only for references typed as ApiItemsSelector,
        /// which always get null. References typed as NTreeList still reach the base collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new NTreeListColumnCollection Columns => null;

        private readonly NTreeListColumn _colDataSeries = null;
        private readonly NTreeListColumn _colDataSeriesDescription;
        private ApiItemsTypes _apiItemsType = ApiItemsTypes.Indicators;
        private bool _autoPopulateData = true;
        private IChart _chart;
        private TABrowsableContext _tabContext;
        private bool _dragDropEnabled;
        private bool _showSeries;

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public ApiItemsSelector()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Click Event des TreeView
        /// </summary>
        private void NodeSelected()
        {
            try
            {
            }
            catch (Exception e)
            {
                // Errors are reported and swallowed, so a failure while handling a selection does
                // not propagate into the tree's event handling.
                WorkspaceHelper.GenerateExceptionReport(e);
            }
        }

        /// <summary>
        /// The check re-runs the SelectedApiItem getter on each read, so it always reflects the
        /// node that is selected at that moment.
        /// </summary>
        public bool IsItemSelected => null != SelectedApiItem;

        public object SelectedApiItem
        {
            get
            {
                if (SelectedNode != null)
                {
                    // The `as` cast yields null for nodes that are not ApiItemNode. The `?.` then
                    // makes the test fail, so both foreign nodes and ApiItemNodes without an
                    // object lead to the null return.
                    var itemNode = SelectedNode as ApiItemNode;
                    if (null != itemNode?.ApiDataCombineObj)
                        return itemNode.ApiDataCombineObj;
                }
                return null;
            }
        }


        private bool _showIndicators() => true;

        /// <summary>
        /// The selectedItem argument is not read, so this overload behaves exactly like
        /// PopulateData().
        /// </summary>
        public void PopulateData(object selectedItem)
        {
            PopulateData();
        }

        public void PopulateData()
        {
            try
            {
                // Any exception is reported rather than rethrown, so PopulateData returns normally
                // even when loading fails.
                LoadApiItems();
            }
            catch (Exception e)
            {
                WorkspaceHelper.GenerateExceptionReport(e);
            }
        }

        private void LoadApiItems()
        {
            try
            {
            }
            catch (Exception e)
            {
                // LoadApiItems also reports its own exceptions, so an error is caught at this
                // level before it reaches PopulateData's handler.
                WorkspaceHelper.GenerateExceptionReport(e);
            }
        }

        private void UpdateNodes()
        {
        }

        private NTreeNode[] GetRootNodes() => null;

        private void AddNodes(IEnumerable<NTreeNode> nodes) 
        {
        }

        private void AddIndicatorNodes(NTreeNodeCollection nodes)
        {
        }

        private void AddStrategyNodes(NTreeNodeCollection nodes)
        {
        }

        private void AddConditionNodes(NTreeNodeCollection nodes)
        {
        }

        private void AddSeriesNodes(NTreeNodeCollection nodes)
        {
        }

        private void AddInstrumentNodes(NTreeNodeCollection nodes)
        {
        }

        private void AddOtherNodes(NTreeNodeCollection nodes)
        {
        }

        private static void ReportLoadError(Type type, Exception exception)
        {
        }

        private void SelectItem(object item)
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Forwarding to the base keeps NTreeList's own mouse-move handling and MouseMove event
            // raising.
            base.OnMouseMove(e);
        }
    }
}
