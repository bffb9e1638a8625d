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
	/// <summary>
	/// Saved state of the scanner wizard, written and read with XmlSerializer. Property and
	/// attribute names are the XML names, so renaming any of them stops values in older saved files
	/// from loading.
	/// </summary>
	public class ScanWizartState
	{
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

        /// <summary>
        /// XmlSerializer creates instances through this public parameterless constructor when
        /// loading, so it has to stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanWizartState()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanWizartState(ScanLexems lexems)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreLexems(ScanWizartState state)
        {

        }

        /// <summary>
        /// Written as a child element that holds the whole token list.
        /// </summary>
        [XmlElement]
        public ScanLexems Lexems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(ScanLexems);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// Enum attributes are stored by member name, so renaming a ConditionPriority or ScanType
        /// member makes saved files fail to load.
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

            }
        }

        /// <summary>
        /// The attribute is named exactly as this property is spelled, Advanved, so changing the
        /// spelling changes the stored name.
        /// </summary>
        [XmlAttribute]
        public bool Advanved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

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

            }
        }

        [XmlAttribute]
        public bool IsEntry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlAttribute]
        public bool IsStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlAttribute]
        public bool IsTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// A null string attribute is not written. When it is absent on load, the property keeps
        /// the value the constructor gave it.
        /// </summary>
        [XmlAttribute]
        public string Category
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlAttribute]
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// XmlSerializer cannot store a nullable Color as an attribute, so this property is skipped
        /// and saved through XmlArrowColor under the attribute name "ArrowColor". TextColor,
        /// ScanColor and BarHighlightColor are paired with a string property the same way.
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> ArrowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Nullable<System.Drawing.Color>);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// With no XML attribute on it, this is written as a child element named
        /// CalculateOnBarClose.
        /// </summary>
        public System.Nullable<bool> CalculateOnBarClose
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Nullable<bool>);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// String form of ArrowColor that owns the "ArrowColor" XML attribute. The Color property
        /// and this one must stay paired.
        /// </summary>
        [XmlAttribute("ArrowColor")]
        public string XmlArrowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// A nullable double cannot be an XML attribute, so this is an element. IsNullable means a
        /// null size is written as an element with xsi:nil="true" rather than left out.
        /// </summary>
        [XmlElement("ArrowSize", IsNullable = true)]
        public double? ArrowSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Nullable<double>);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> TextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Nullable<System.Drawing.Color>);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlAttribute("TextColor")]
        public string XmlTextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> ScanColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Nullable<System.Drawing.Color>);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlAttribute("ScanColor")]
        public string XmlScanColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlIgnore]
        public System.Nullable<System.Drawing.Color> BarHighlightColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Nullable<System.Drawing.Color>);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [XmlAttribute("BarHighlightColor")]
        public string XmlBarHighlightColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }
    }
}
