/*
 * Holds a splitter layout for templates as XML attributes: the split type, three splitter
 * distances, a symmetry flag and a size. ListOfCharts fills it in GetTemplate and reads back
 * SpType, Spliter1Distanse, IsSimetric, Width and Height in ApplyTemplate.
 */
using System.Xml.Serialization;
using ValbeZa.Controls.Splitter;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups
{
    public class SplitterTemplateParams
    {
        [XmlAttribute]
        public SplitTypes SpType
        {
            get ;
            set ;
        }

        /// <summary>
        /// In ListOfCharts this distance is the percentage of the room given to the first pane.
        /// </summary>
        [XmlAttribute]
        public double Spliter1Distanse
        {
            get ;
            set ;
        }

        [XmlAttribute]
        public double Spliter2Distanse
        {
            get ;
            set ;
        }

        [XmlAttribute]
        public double Spliter3Distanse
        {
            get ;
            set ;
        }

        [XmlAttribute]
        public bool IsSimetric
        {
            get ;
            set ;
        }

        [XmlAttribute]
        public int Width
        {
            get ;
            set ;
        }

        [XmlAttribute]
        public int Height
        {
            get ;
            set ;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it sets
        /// the attributes.
        /// </summary>
        public SplitterTemplateParams()
        {
        }

        /// <summary>
        /// A copy of every property of the other.
        /// </summary>
        public SplitterTemplateParams(SplitterTemplateParams other)
        {
            SpType = other.SpType;
            Spliter1Distanse = other.Spliter1Distanse;
            Spliter2Distanse = other.Spliter2Distanse;
            Spliter3Distanse = other.Spliter3Distanse;
            IsSimetric = other.IsSimetric;
            Width = other.Width;
            Height = other.Height;
        }
    }
}
