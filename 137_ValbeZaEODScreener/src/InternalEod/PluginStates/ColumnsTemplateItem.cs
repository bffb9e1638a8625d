/*
 * A template item whose only added data is a list of column states.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    public class ColumnsTemplateItem : TemplateItem
    {
        [XmlArray("СolumnsStates")]
        public List<ColumnState> СolumnsStates { get; set; }

        /// <summary>
        /// Deep-copies by round-tripping through JSON, so the clone shares no ColumnState instances
        /// with the original, and a null list stays null.
        /// </summary>
        public override object Clone()
        {
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ColumnsTemplateItem>(json);
        }
    }
}
