/*
 * Holds a drawing's style settings as XML attributes so they can be saved and loaded again: pen
 * and back colors, width, dash style, magnet and extension options, and an integer flag. The full
 * constructor turns Color and DashStyle into a string and an int. The empty constructor is the one
 * XmlSerializer uses on load.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.TradingGui.Charting;
using DrawingEnums = DRASALIA;

namespace ValbeZa.ChartManager
{
    [Serializable]
    public class DrawingPropTag
    {
        private DrawingEnums.MagnetizeType _magnetize;
        private DrawingEnums.DrawingExtensionDirection _extensionDirection;
        private DrawingEnums.DrawingExtensionMovement _extensionMovement;

        [XmlAttribute]
        public string Color { get; set; }

        [XmlAttribute]
        public string BackColor { get; set; }

        /// <summary>
        /// This is a double, but the constructor takes a float, so the width is widened when it is
        /// assigned.
        /// </summary>
        [XmlAttribute]
        public double Width { get; set; }

        /// <summary>
        /// The DashStyle is kept as its integer value.
        /// </summary>
        [XmlAttribute]
        public int Style { get; set; }

        [XmlAttribute]
        public DrawingEnums.MagnetizeType Magnetize { get { return this._magnetize; } set { _magnetize = value; } }

        [XmlAttribute]
        public DrawingEnums.DrawingExtensionDirection ExtensionDirection { get { return this._extensionDirection; } set { _extensionDirection = value; } }

        [XmlAttribute]
        public DrawingEnums.DrawingExtensionMovement ExtensionMovement { get { return this._extensionMovement; } set { _extensionMovement = value; } }


        /// <summary>
        /// An integer passed straight through from the constructor's flag argument.
        /// </summary>
        [XmlAttribute]
        public int Flag { get; set; }

        public DrawingPropTag(Color color, Color backColor, float width, DashStyle style, DrawingEnums.MagnetizeType magnetize, DrawingEnums.DrawingExtensionDirection extensionDirection, DrawingEnums.DrawingExtensionMovement extensionMovement, int flag)
        {
            Color = color.ToRossElement();
            BackColor = backColor.ToRossElement();
            Width = width;
            Style = (int)style;
            _magnetize = magnetize;
            _extensionDirection = extensionDirection;
            _extensionMovement = extensionMovement;
            Flag = flag;
        }

        /// <summary>
        /// Used by XmlSerializer, which then sets each property from its attribute.
        /// </summary>
        public DrawingPropTag()
        {

        }

    }
}
