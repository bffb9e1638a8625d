/*
 * Groups saved drawing items by instrument for XML and JSON: the outer item lists entries under
 * "items", and each entry pairs a symbol, written as an XML attribute, with its drawing items
 * under "list".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    [Serializable]
    public class NewChartDrawingsForInstrumentWorkspaceItem
    {
        #region Properties

        [XmlAttribute]
        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        [JsonProperty("list")]
        [XmlElement]
        public List<BaseDrawingWorkspaceItem> List { get; set; }

        #endregion
    }

    public class NewChartDrawingsWorkspaceItem
    {
        #region Properties

        [XmlElement]
        [JsonProperty("items")]
        public List<NewChartDrawingsForInstrumentWorkspaceItem> Items { get; set; }

        #endregion
    }
}
