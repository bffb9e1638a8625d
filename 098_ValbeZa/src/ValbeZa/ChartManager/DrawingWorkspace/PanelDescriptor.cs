using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// The chart panel a saved drawing stands on: its index among the chart's panels (0 is the price panel).
    /// </summary>
    [Serializable]
    public class PanelDescriptor
    {
        [XmlAttribute]
        [JsonProperty("panelIndex")]
        public int PanelIndex { get; set; }

        public PanelDescriptor() { }

        public PanelDescriptor(int panelIndex)
        {
            PanelIndex = panelIndex;
        }
    }
}
