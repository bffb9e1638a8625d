/*
 * Holds one straight line as two time and price endpoints, X1/Y1 and X2/Y2, stored as XML
 * attributes.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
    [Serializable]
    public class LineWorkspaceItem
    {
        [XmlAttribute]
        public DateTime X1 { get; set; }

        [XmlAttribute]
        public DateTime X2 { get; set; }

        [XmlAttribute]
        public double Y1 { get; set; }

        [XmlAttribute]
        public double Y2 { get; set; }

        public LineWorkspaceItem(DateTime x1, DateTime x2, double y1, double y2)
        {

        }

        /// <summary>
        /// XmlSerializer creates instances through this constructor and then fills the four
        /// properties.
        /// </summary>
        public LineWorkspaceItem()
        {

        }




    }
}
