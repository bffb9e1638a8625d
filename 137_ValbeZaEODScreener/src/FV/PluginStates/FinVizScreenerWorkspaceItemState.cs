/*
 * Saves one screener workspace item for XmlSerializer: the filter template, the grid's sort column
 * and direction, a DGVState, per-column states, and the filter panel's collapse flag and splitter
 * ratio. Scalars are written as attributes and complex values as child elements. Missing
 * attributes read back as their type defaults.
 */
using System;
using ValbeZa.Helper;
using System.Windows.Forms;
using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Xml.Serialization;
using ValbeZa.EODScreener.FV;

namespace ValbeZa.EODScreener.FV.PluginStates
{
    public class FinVizScreenerWorkspaceItemState : WorkspaceItemState
    {
        private SortOrder _dgvSortColumnOrder;
        private FinVizTemplateItem _template;
        private int _dgvSortColumnIndex;
        private DGVState _dgvState;
        private List<FinVizScreenerColumnState> _columnStates;
        private bool _isFilterPanelCollapsed;
        private float _filterPanelSplitterRation;

        /// <summary>
        /// Get-only, so XmlSerializer does not write it; every item of this type reports
        /// ScreenerManager.PluginId.
        /// </summary>
        public override Guid PluginId => ScreenerManager.PluginId;

        [XmlElement]
        public FinVizTemplateItem Template
        {
            get { return _template; }
            set { _template = value; }
        }

        [XmlAttribute]
        public int DgvSortColumnIndex
        {
            get { return _dgvSortColumnIndex; }
            set { _dgvSortColumnIndex = value; }
        }

        [XmlAttribute]
        public SortOrder DgvSortColumnOrder
        {
            get { return _dgvSortColumnOrder; }
            set { _dgvSortColumnOrder = value; }
        }

        [XmlElement]
        public DGVState DgvState
        {
            get { return _dgvState; }
            set { _dgvState = value; }
        }

        [XmlElement]
        public List<FinVizScreenerColumnState> ColumnStates
        {
            get { return _columnStates; }
            set { _columnStates = value; }
        }

        [XmlAttribute]
        public bool IsFilterPanelCollapsed
        {
            get { return _isFilterPanelCollapsed; }
            set { _isFilterPanelCollapsed = value; }
        }

        [XmlAttribute]
        public float FilterPanelSplitterRation
        {
            get { return _filterPanelSplitterRation; }
            set { _filterPanelSplitterRation = value; }
        }
    }
}
