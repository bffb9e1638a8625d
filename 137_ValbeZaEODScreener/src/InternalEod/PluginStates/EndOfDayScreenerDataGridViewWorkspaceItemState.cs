/*
 * Saved layout of the screener window, nested so it can be stored with a workspace item. It holds
 * the filter panel's collapsed flag and splitter value, plus the grid's state, its sort column and
 * its sort direction.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Helper;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    public class EndOfDayScreenerGuiWorkspaceItemState
    {
        [XmlElement]
        public EndOfDayScreenerDataGridViewWorkspaceItemState DataGridViewState { get; set; }

        [XmlAttribute]
        public bool IsFilterPanelCollapsed { get; set; }

        [XmlAttribute]
        public float FilterPanelSplitterRation { get; set; }
    }

    public class EndOfDayScreenerDataGridViewWorkspaceItemState
    {
        [XmlElement]
        public DGVState DgvState { get; set; }

        [XmlAttribute]
        public int SortColumnIndex { get; set; }

        /// <summary>
        /// SortOrder is the Windows Forms enum, and XmlSerializer writes it by member name in the
        /// attribute.
        /// </summary>
        [XmlAttribute]
        public SortOrder SortColumnOrder { get; set; }
    }
}
