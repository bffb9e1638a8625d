/*
 * Holds a ScanLexems together with its scan settings so that both can be written to XML and read
 * back. The constructor copies each setting off the lexems onto the state. XML then writes the
 * settings as attributes of the state and nests the lexems as an element. After reading,
 * RestoreLexems has to be called to copy the settings back onto Lexems, and it creates a Lexems if
 * none was read. Nullable colors have no direct XML form, so they go through string properties
 * that use XmlHelper. A null color writes no attribute, and an empty or missing attribute reads
 * back as null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
	public class ScanWizartState
	{
        /// <summary>
        /// These nullable settings are passed between the state and ScanLexems as they are, so a
        /// null set on the lexems is still null after a save and RestoreLexems.
        /// </summary>
        System.Nullable<bool> _calculateOnBarClose;

        System.Nullable<System.Drawing.Color> _arrowColor;

        System.Nullable<double> _arrowSize;

        System.Nullable<System.Drawing.Color> _textColor;

        System.Nullable<System.Drawing.Color> _scanColor;

        System.Nullable<System.Drawing.Color> _barHighlightColor;

        private string _category;

        private string _description;

        private bool _isTarget;

        private ScanLexems _lexems;

        private ConditionPriority _priority;

        private bool _advanced;

        private ScanType _scanType;

        private bool _isEntry;

        private bool _isStop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanWizartState()
        {

        }

        /// <summary>
        /// The lexems are read at once, so a null argument throws here. The state keeps the same
        /// ScanLexems object it was given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanWizartState(ScanLexems lexems)
        {
            _lexems = lexems;
            _priority = lexems.Priority;
            _advanced = lexems.Advanced;
            _scanType = lexems.ScanType;
            _isEntry = lexems.IsEntry;
            _isStop = lexems.IsStop;
            _isTarget = lexems.IsTarget;
            _category = lexems.Category;
            _description = lexems.Description;
            _arrowColor = lexems.ArrowColor;
            _arrowSize = lexems.ArrowSize;
            _textColor = lexems.TextColor;
            _scanColor = lexems.ScanColor;
            _barHighlightColor = lexems.BarHighlightColor;
            _calculateOnBarClose = lexems.CalculateOnBarClose;
        }

        /// <summary>
        /// Hands the state's settings, which XML keeps on the state, back to its lexems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreLexems(ScanWizartState state)
        {
            // A state read from XML without a Lexems element still gets an empty ScanLexems, so
            // callers can use state.Lexems afterwards.
            if (state.Lexems == null)
                state.Lexems = new ScanLexems();
            var lexems = state.Lexems;
            // These assignments run after Lexems exists. They overwrite whatever settings the
            // nested lexems held, so the state's attributes decide the final values.
            lexems.Priority = state.Priority;
            lexems.Advanced = state.Advanved;
            lexems.ScanType = state.ScanType;
            lexems.IsEntry = state.IsEntry;
            lexems.IsStop = state.IsStop;
            lexems.IsTarget = state.IsTarget;
            lexems.Category = state.Category;
            lexems.Description = state.Description;
            lexems.ArrowColor = state.ArrowColor;
            lexems.ArrowSize = state.ArrowSize;
            lexems.TextColor = state.TextColor;
            lexems.ScanColor = state.ScanColor;
            lexems.BarHighlightColor = state.BarHighlightColor;
            lexems.CalculateOnBarClose = state.CalculateOnBarClose;
        }

        /// <summary>
        /// A null color gives a null string, and XmlSerializer then leaves the attribute out.
        /// </summary>
        private static string ToXml(System.Nullable<System.Drawing.Color> color)
        {
            return color.HasValue ? XmlHelper.ColorXmlString(color.Value) : null;
        }

        private static System.Nullable<System.Drawing.Color> FromXml(string value)
        {
            // Null or empty text gives no color. Any other text is parsed by XmlHelper, which may
            // fail on text it does not recognise.
            return string.IsNullOrEmpty(value) ? (System.Nullable<System.Drawing.Color>)null : XmlHelper.XmlStringToColor(value);
        }

        /// <summary>
        /// The nested lexems are written as a child element. Settings read into them are replaced
        /// when RestoreLexems runs.
        /// </summary>
        [XmlElement]
        public ScanLexems Lexems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _lexems;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _lexems = value;
            }
        }

        /// <summary>
        /// This and the properties below mirror the lexems' settings. Changing one on the state
        /// changes nothing on Lexems until RestoreLexems copies it across.
        /// </summary>
        [XmlAttribute]
        public ConditionPriority Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _priority;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _priority = value;
            }
        }

        /// <summary>
        /// With no name given, the attribute takes the property name Advanved, and RestoreLexems
        /// maps it to ScanLexems.Advanced. Renaming the property would change the attribute name,
        /// and XML that uses the current name would no longer be read into it.
        /// </summary>
        [XmlAttribute]
        public bool Advanved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _advanced;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _advanced = value;
            }
        }

        [XmlAttribute]
        public ScanType ScanType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _scanType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scanType = value;
            }
        }

        [XmlAttribute]
        public bool IsEntry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isEntry;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isEntry = value;
            }
        }

        [XmlAttribute]
        public bool IsStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isStop;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isStop = value;
            }
        }

        [XmlAttribute]
        public bool IsTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isTarget;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isTarget = value;
            }
        }

        [XmlAttribute]
        public string Category
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _category;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _category = value;
            }
        }

        [XmlAttribute]
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _description;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// The Color itself is ignored by XML; XmlArrowColor carries it as the "ArrowColor"
        /// attribute.
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> ArrowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _arrowColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arrowColor = value;
            }
        }

        /// <summary>
        /// This property has no XML attribute of its own, so XmlSerializer writes it as a child
        /// element under its own name by default.
        /// </summary>
        public System.Nullable<bool> CalculateOnBarClose
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _calculateOnBarClose;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _calculateOnBarClose = value;
            }
        }

        /// <summary>
        /// The XML attribute is named ArrowColor, the same name as the ignored Color property,
        /// while the data goes through ToXml and FromXml.
        /// </summary>
        [XmlAttribute("ArrowColor")]
        public string XmlArrowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToXml(_arrowColor);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arrowColor = FromXml(value);
            }
        }

        /// <summary>
        /// IsNullable = true means a null size is written as an element marked nil instead of being
        /// left out, and it reads back as null.
        /// </summary>
        [XmlElement("ArrowSize", IsNullable = true)]
        public double? ArrowSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _arrowSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arrowSize = value;
            }
        }

        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> TextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _textColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _textColor = value;
            }
        }

        /// <summary>
        /// Carries TextColor as the "TextColor" attribute, with the same null and empty rules as
        /// the other colors.
        /// </summary>
        [XmlAttribute("TextColor")]
        public string XmlTextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToXml(_textColor);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _textColor = FromXml(value);
            }
        }

        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> ScanColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _scanColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scanColor = value;
            }
        }

        /// <summary>
        /// Carries ScanColor as the "ScanColor" attribute through ToXml and FromXml.
        /// </summary>
        [XmlAttribute("ScanColor")]
        public string XmlScanColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToXml(_scanColor);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scanColor = FromXml(value);
            }
        }

        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> BarHighlightColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _barHighlightColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _barHighlightColor = value;
            }
        }

        /// <summary>
        /// Carries BarHighlightColor as the "BarHighlightColor" attribute. An empty attribute reads
        /// back as no color, not as a default color.
        /// </summary>
        [XmlAttribute("BarHighlightColor")]
        public string XmlBarHighlightColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToXml(_barHighlightColor);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _barHighlightColor = FromXml(value);
            }
        }
    }
}
