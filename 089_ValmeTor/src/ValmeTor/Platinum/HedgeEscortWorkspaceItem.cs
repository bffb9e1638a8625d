/*
 * Workspace state for the hedge escort window. PluginId returns HedgeEscortManager's GUID, which
 * links the state to that plugin. The five chart group ids are written as XML elements.
 */
using System;
using ValbeZa.Plugins;
using System.Xml.Serialization;
using ValmeTor.Base.Columns;

namespace ValmeTor.Platinum
{
    public class HedgeEscortWorkspaceItem : WorkspaceItemState
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type.
        /// </summary>
        public HedgeEscortWorkspaceItem()
        {
        }
        
        public override Guid PluginId
        {
            get { return HedgeEscortManager.PluginGuid; }
        }

        [XmlElement]
        public int SignalListChartGroupId { get; set; }
        [XmlElement]
        public int QueueListChartGroupId { get; set; }
        [XmlElement]
        public int RunningPositionsListChartGroupId { get; set; }
        [XmlElement]
        public int ClosedPositionsListChartGroupId { get; set; }
        [XmlElement]
        public int FalloutListChartGroupId { get; set; }
    }
}
