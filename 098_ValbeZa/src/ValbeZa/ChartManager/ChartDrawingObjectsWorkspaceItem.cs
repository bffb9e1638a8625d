/*
 * Holds one chart drawing object (its anchor points, pen and fill style, text and options) in a
 * shape XmlSerializer can write to a workspace and read back. The full constructor turns runtime
 * values such as Color, DashStyle and the drawing-type enum into strings and integers. The
 * parameterless constructor lets the serializer rebuild an instance and then set its properties
 * from XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.TradingGui.Charting;
using DrawingEnums = DRASALIA;

namespace ValbeZa.ChartManager
{
    [Serializable]
    public class ChartDrawingObjectsWorkspaceItem
    {
        private DrawingEnums.MagnetizeType _magnetize;
        private DrawingEnums.DrawingExtensionDirection _extensionDirection;
        private DrawingEnums.DrawingExtensionMovement _extensionMovement;

        public PanelDescriptor PanelDescriptor { get; set; }

        /// <summary>
        /// X1 to X3 paired with Y1 to Y3 give up to three time and price anchor points, each
        /// written as its own attribute.
        /// </summary>
        [XmlAttribute]
        public DateTime X1 { get; set; }

        [XmlAttribute]
        public DateTime X2 { get; set; }

        [XmlAttribute]
        public DateTime X3 { get; set; }

        [XmlAttribute]
        public double Y1 { get; set; }

        [XmlAttribute]
        public double Y2 { get; set; }

        [XmlAttribute]
        public double Y3 { get; set; }

        [XmlAttribute]
        public bool bVal { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        /// <summary>
        /// Left out of the XML. Its name is saved through XmlType instead, so after deserialization
        /// this stays at its default unless other code sets it from XmlType.
        /// </summary>
        [XmlIgnore]
        public ChartDrawingObjectType Type
        { get; set; }

        /// <summary>
        /// Written as the "Type" attribute. The constructor fills it with the name of the Type enum
        /// member, so the two always match on a newly built item.
        /// </summary>
        [XmlAttribute("Type")]
        public string XmlType { get; set; }

        [XmlAttribute]
        public float Width { get; set; }

        /// <summary>
        /// Holds the DashStyle as its integer value, so reading it back as a pen style takes a cast
        /// to DashStyle.
        /// </summary>
        [XmlAttribute]
        public int Style { get; set; }
        [XmlAttribute]
        public string PenColor { get; set; }

        [XmlElement]
        public FiboTag FibonacciTag { get; set; }

        [XmlElement]
        public string BackColor { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it stays null until it is assigned or read from XML.
        /// </summary>
        [XmlElement]
        public List<ChartDatePricePair> Points { get; set; }

        [XmlElement]
        public LineWorkspaceItem AdditionalLine { get; set; }

        [XmlAttribute]
        public bool AutoScaleIgnore { get; set; }

        [XmlAttribute]
        public DrawingEnums.MagnetizeType Magnetize { get { return this._magnetize; } set { _magnetize = value; } }

        [XmlAttribute]
        public DrawingEnums.DrawingExtensionDirection ExtensionDirection { get { return this._extensionDirection; } set { _extensionDirection = value; } }

        [XmlAttribute]
        public DrawingEnums.DrawingExtensionMovement ExtensionMovement { get { return this._extensionMovement; } set { _extensionMovement = value; } }

        [XmlAttribute]
        public string Preset { get; set; }

        [XmlElement]
        public object Extension { get; set; }

        /// <summary>
        /// Copies each argument into its property and leaves Points, AdditionalLine and Extension
        /// unset.
        /// </summary>
        public ChartDrawingObjectsWorkspaceItem(PanelDescriptor p, DateTime x1, DateTime x2, DateTime x3, double y1, double y2, double y3, bool b, string s, ChartDrawingObjectType type, float width, DashStyle style, Color color, Color backColor, FiboTag numbers, bool ignoreAutoScale, DrawingEnums.MagnetizeType magnetize, string preset, DrawingEnums.DrawingExtensionDirection extensionDirection, DrawingEnums.DrawingExtensionMovement extensionMovement)
        {
            PanelDescriptor = p;
            X1 = x1;
            X2 = x2;
            X3 = x3;
            Y1 = y1;
            Y2 = y2;
            Y3 = y3;
            bVal = b;
            Text = s;
            Type = type;
            XmlType = type.ToString();
            Width = width;
            Style = (int)style;
            PenColor = color.ToRossElement();
            BackColor = backColor.ToRossElement();
            FibonacciTag = numbers;
            AutoScaleIgnore = ignoreAutoScale;
            // Writing the backing fields gives the same result as the properties, because their
            // accessors only read and write these fields.
            _magnetize = magnetize;
            Preset = preset;
            _extensionDirection = extensionDirection;
            _extensionMovement = extensionMovement;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor so it can create the object
        /// before it sets properties from XML.
        /// </summary>
        public ChartDrawingObjectsWorkspaceItem()
        {

        }




    }
}
