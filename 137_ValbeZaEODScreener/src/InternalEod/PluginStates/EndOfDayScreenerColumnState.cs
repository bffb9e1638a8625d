/*
 * Saved settings for one screener column: its key, its visibility (visible unless stored
 * otherwise) and an optional cell style, written as XML.
 */
using System.Xml.Serialization;
using ValbeZa.EODScreener.InternalEod.Columns;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    public class EndOfDayScreenerColumnState
    {
        [XmlAttribute]
        public string Column { get; set; }

        [XmlAttribute]
        public bool IsVisible { get; set; } = true;

        [XmlElement]
        public ColumnCellStyle Style { get; set; }

    }
}
