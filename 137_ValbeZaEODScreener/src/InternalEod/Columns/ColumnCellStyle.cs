/*
 * Holds the font and colours for a screener column's cells, edited in a property grid and saved as
 * XML. The typed Font, BackColor and ForeColor are hidden from XML. The string properties XmlFont,
 * XmlBackColor and XmlForeColor carry the same values as attributes through GlobalConverter and
 * are hidden from the grid. Both forms read and write the same backing fields.
 */
using ValbeZa.API;
using ValbeZa.Helper;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    /// <summary>
    /// Styling wenn bestimmte Zellen gefüllt sind
    /// </summary>
    public class ColumnCellStyle
    {
        #region Properties

        private Font mFont;

        /// <summary>
        /// Null means the column has no font of its own. FontConverter lets a property grid show
        /// and parse the font, and XmlIgnore keeps XmlSerializer from writing the Font object.
        /// </summary>
        [TypeConverter(typeof(FontConverter))]
        [XmlIgnore]
        [DefaultValue(null)]
        [Browsable(true)]
        [CategoryDisplay]
        public Font Font
        {
            get
            {
                return mFont;
            }
            set
            {
                if (mFont != value)
                    mFont = value;
            }
        }

        private Color mBackColor;

        /// <summary>
        /// Color.Empty is declared as the default, so a property grid shows an unset colour as not
        /// modified.
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        [CategoryDisplay]
        [Browsable(true)]
        [XmlIgnore]
        public Color BackColor
        {
            get
            {
                return mBackColor;
            }
            set
            {
                if (mBackColor != value)
                    mBackColor = value;
            }
        }

        private Color mForeColor;

        [DefaultValue(typeof(Color), "")]
        [CategoryDisplay]
        [Browsable(true)]
        [XmlIgnore]
        public Color ForeColor
        {
            get
            {
                return mForeColor;
            }
            set
            {
                if (mForeColor != value)
                    mForeColor = value;
            }
        }

        /// <summary>
        /// Colours go to XML as the text GlobalConverter produces, and reading the attribute back
        /// assigns BackColor directly.
        /// </summary>
        [XmlAttribute("BackColor")]
        [Browsable(false)]
        public string XmlBackColor
        {
            get
            {
                return GlobalConverter.ColorToString(BackColor);
            }
            set
            {
                BackColor = GlobalConverter.ColorFromString(value);
            }
        }

        [XmlAttribute("ForeColor")]
        [Browsable(false)]
        public string XmlForeColor
        {
            get
            {
                return GlobalConverter.ColorToString(ForeColor);
            }
            set
            {
                ForeColor = GlobalConverter.ColorFromString(value);
            }
        }

        [Browsable(false)]
        [XmlAttribute("Font")]
        public string XmlFont
        {
            get
            {
                // A null font gives a null attribute, which XmlSerializer leaves out of the
                // element.
                return Font == null ? null : GlobalConverter.FontToString(Font);
            }
            set
            {
                // A missing or empty attribute leaves Font null and is not parsed.
                Font = string.IsNullOrEmpty(value) ? null : GlobalConverter.FontFromString(value);
            }
        }

        #endregion Properties
    }
}
