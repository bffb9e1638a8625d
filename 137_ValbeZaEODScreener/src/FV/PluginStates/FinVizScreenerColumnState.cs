/*
 * Holds one grid column's saved settings for XmlSerializer: its name and visibility as attributes,
 * its style as a child element.
 */
using System.Xml.Serialization;
using ValbeZa.EODScreener.FV.Columns;

namespace ValbeZa.EODScreener.FV.PluginStates
{
    public class FinVizScreenerColumnState
    {
        private string _column;
        private bool _isVisible;
        private ReportColumnStyle _style;

        [XmlAttribute]
        public string Column
        {
            get { return _column; }
            set { _column = value; }
        }

        [XmlAttribute]
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>
        /// A null Style is left out of the XML and reads back as null.
        /// </summary>
        [XmlElement]
        public ReportColumnStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }
    }
}
