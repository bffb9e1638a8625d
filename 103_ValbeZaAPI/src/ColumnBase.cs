/*
 * Defines an abstract grid column that keeps a text and a numeric value for its cell, along with a
 * nullable reload interval and an alignment. Display settings reach a property grid through
 * localized display-name, description and category attributes. Setting Text or Value to something
 * different from what is stored calls the overridable OnValueChanged hook; an equal assignment
 * does nothing. Mouse and value-push handling is split into public Handle methods and protected
 * virtual On hooks, and tooltips pass from GetTooltip to the overridable GetTooltipCore. Members
 * marked XmlAttribute form the XML shape, and those marked XmlIgnore are left out of XML
 * serialization.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

// ReSharper disable once CheckNamespace
namespace ValbeZa.API
{
    /// <summary>
    /// Derived classes supply the real behaviour by overriding the virtual members, such as
    /// FormatValue, CreateDataGridViewColumn, OnValueChanged and the On mouse hooks.
    /// </summary>
    public abstract class ColumnBase : ApiDataCombineBase, IColumn
    {
        #region Variables

        private Type dataType;
        /// <summary>
        /// Backing store for Value; it starts at 0.0, so assigning 0 to a new column is treated as
        /// no change and fires nothing.
        /// </summary>
        private double value;
        private string text;
        private object objectValue;
        private int lastValueFontColorByNumericValue;
        private int lastValueBackColorByNumericValue;
        /// <summary>
        /// Starts as Color.Black, and the BackColor getter returns this field.
        /// </summary>
        private Color backColor = Color.Black;
        private Font font;
        private bool changed = false;
        private bool needSetBackColor = false;
        private IWatchComponent analyser;
        private Bitmap cellImage;
        /// <summary>
        /// Backing store for DataReloadInterval; null means no interval has been set.
        /// </summary>
        private int? dataReloadInterval = null;
        private IColumnSettings columnSettings;
        private StringHorizontalAlignment contentAlignment;
        private EventHandler valueChanged;
        private EventHandler fontChanged;
        private EventHandler backColorChanged;
        private int maxColumnDecimals;

        #endregion Variables

        /// <summary>
        /// Protected, so only a derived class can construct a column.
        /// </summary>
        protected ColumnBase()
        : base()
        { }

        #region Properties

        [XmlIgnore]
        [Browsable(false)]
        public IWatchComponent Analyser
        {
            get { return null; }
            internal set { }
        }

        /// <summary>
        /// Remove base cref as API method is only internally used and already overloaded.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override IApiCalculationManager CalculationManager => null;

        /// <summary>
        /// XmlIgnore keeps this Color out of the XML; the XML attribute named BackColor comes from
        /// the string property XmlBackColor instead.
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        [Browsable(true)]
        [XmlIgnore]
        [DisplayNameLocalized("Str_API_Column_BackColor_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_API_Column_BackColor_Description", typeof(Resources))]
        [CategoryDisplay]
        public virtual Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
            }
        }

        /// <summary>
        /// The Editor attribute makes the property grid open the given font editor, and
        /// FontConverter turns the font to and from text in the grid.
        /// </summary>
        [DefaultValue((string)null)]
        [Editor(typeof(AlroniaFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [XmlIgnore]
        [TypeConverter(typeof(FontConverter))]
        [DisplayNameLocalized("Str_API_Column_Font_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryDisplay]
        [DescriptionLocalized("Str_API_Column_Font_Description", typeof(Resources))]
        public virtual Font Font
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Hidden from the property grid. It carries the XML attribute named BackColor, so the
        /// saved file uses the same name as the displayed property.
        /// </summary>
        [Browsable(false)]
        [XmlAttribute(AttributeName = "BackColor")]
        public string XmlBackColor
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Hidden from the property grid. It carries the XML attribute named Font, standing in for
        /// the XmlIgnore Font property.
        /// </summary>
        [Browsable(false)]
        [XmlAttribute(AttributeName = "Font")]
        public string XmlFont
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Saved as an XML attribute under its own name and editable in the property grid.
        /// </summary>
        [XmlAttribute]
        [DisplayNameLocalized("Str_API_Column_RelativeColumnWidth_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryDisplay]
        [DescriptionLocalized("Str_API_Column_RelativeColumnWidth_Description", typeof(Resources))]
        public int RelativeColumnWidth
        {
            get { return 0; }
            set { }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Type DataType
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual ColumnValueHighlightType HighlightType
        {
            // Read-only and virtual. The base reports Sign, and a derived column overrides it to
            // choose another highlight type.
            get { return ColumnValueHighlightType.Sign; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Bitmap CellImage
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Browsable(false)]
        public string Text
        {
            // The == check is an ordinal string comparison and null equals null, so assigning null
            // twice, or the same text twice, does not call OnValueChanged.
            get { return _text; }
            set
            {
                if (_text == value)
                    return;
                // The field is stored before OnValueChanged runs, so an override that reads Text
                // sees the new value.
                _text = value;
                OnValueChanged();
            }
        }

        /// <summary>
        /// Backing store for Text.
        /// </summary>
        private string _text;

        [XmlIgnore]
        [Browsable(false)]
        public double Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN, so assigning NaN to a NaN value fires
                // nothing, unlike ==. 0.0 and -0.0 also compare equal, so switching between them
                // counts as no change.
                if (this.value.Equals(value))
                    return;
                this.value = value;
                // The new value is in place before the hook runs, so an override that reads Value
                // sees it.
                OnValueChanged();
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public object ObjectValue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [XmlAttribute]
        [DescriptionLocalized("Str_API_Column_Decimals_Description", typeof(Resources))]
        [Browsable(true)]
        [CategoryDisplay]
        [DisplayNameLocalized("Str_API_Column_Decimals_DisplayName", typeof(Resources))]
        public virtual int Decimals
        {
            get { return 0; }
            set { }
        }

        [CategoryDisplay]
        [DescriptionLocalized("Str_API_Column_DataReloadInterval_Description", typeof(Resources))]
        [Browsable(true)]
        [XmlAttribute]
        [DisplayNameLocalized("Str_API_Column_DataReloadInterval_DisplayName", typeof(Resources))]
        public int? DataReloadInterval
        {
            // Plain storage with no range check: null, zero or negative values are kept as given.
            get { return this.dataReloadInterval; }
            set { this.dataReloadInterval = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public IColumnSettings ColumnSettings
        {
            get { return null; }
            set { }
        }

        public override ITimeFrame TimeFrame
        {
            get { return null; }
            set { }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Overridable hook reachable from inside the assembly and from derived classes. The
        /// optional type defaults to null, and the base does nothing, so a caption changes only if
        /// a subclass overrides this.
        /// </summary>
        protected internal virtual void GenerateDefaultCaption(Type type = null)
        {
        }

        [DisplayNameLocalized("Str_API_Column_ContentAlignment_DisplayName", typeof(Resources))]
        [CategoryDisplay]
        [DescriptionLocalized("Str_API_Column_ContentAlignment_Description", typeof(Resources))]
        [Browsable(true)]
        [XmlAttribute]
        public ValbeZa.Plugins.StringHorizontalAlignment ContentAlignment
        {
            // Returns the stored alignment field; the property is saved as an XML attribute and
            // shown in the property grid.
            get { return this.contentAlignment; }
            set { }
        }

        [DisplayNameLocalized("Str_API_Column_AlignAtDecimalPoint_DisplayName", typeof(Resources))]
        [Browsable(false)]
        [DescriptionLocalized("Str_API_Column_AlignAtDecimalPoint_Description", typeof(Resources))]
        [XmlAttribute]
        [CategoryDisplay]
        public virtual bool AlignAtDecimalPoint
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public event EventHandler ValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler FontChanged
        {
            add { }
            remove { }
        }

        public event EventHandler BackColorChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Sealed, so no derived column can override SetUp any further; it passes straight to the
        /// base setup.
        /// </summary>
        public sealed override void SetUp()
        {
            base.SetUp();
        }

        [Browsable(false)]
        public bool HasChanged
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        public virtual bool SupportNewValuePushed
        {
            // Virtual; the base reports true, and a derived column overrides it to answer false.
            get { return true; }
        }

        /// <summary>
        /// Whether a DataGridViewColumn that is generated from this column is editable or not.
        ///
        /// Returns:
        ///     true if editable; otherwise, false. The default value is false.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsDataGridViewColumnEditable
        {
            get { return false; }
        }

        [Browsable(false)]
        public int MaxColumnDecimals
        {
            get { return 0; }
            set { }
        }

        public void ResetChanged()
        {
        }

        /// <summary>
        /// Called by the Text and Value setters only after a real change has been stored. Override
        /// it to react to a new cell value.
        /// </summary>
        protected virtual void OnValueChanged()
        {
        }

        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Mouse Enter event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public virtual bool HandleMouseEnter(DataGridView grid, DataGridViewCellEventArgs e)
        {
            // The only virtual Handle method; the other Handle methods cannot be overridden. The
            // base returns true.
            return true;
        }

        protected virtual bool OnMouseEnter(DataGridView grid, DataGridViewCellEventArgs e)
        {
            // Base hook returns false, meaning it did not handle the event; override it to handle
            // mouse entry.
            return false;
        }

        /// <summary>
        /// Mouse Leave event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleMouseLeave(DataGridView grid, DataGridViewCellEventArgs e)
        {
            return true;
        }

        protected virtual bool OnMouseLeave(DataGridView grid, DataGridViewCellEventArgs e)
        {
            // Base hook returns false; override it to handle mouse leave.
            return false;
        }

        /// <summary>
        /// Mouse Up event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleMouseUp(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }

        protected virtual bool OnMouseUp(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            // Base hook returns false; override it to handle mouse up.
            return false;
        }

        /// <summary>
        /// Mouse Down event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleMouseDown(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }

        protected virtual bool OnMouseDown(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            // Base hook returns false; override it to handle mouse down.
            return false;
        }

        /// <summary>
        /// Mouse Move event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleMouseMove(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }

        protected virtual bool OnMouseMove(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            // Base hook returns false; override it to handle mouse move.
            return false;
        }

        /// <summary>
        /// Mouse Click event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleMouseClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }

        protected virtual bool OnMouseClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            // Base hook returns false; override it to handle a click.
            return false;
        }

        /// <summary>
        /// Mouse Double Click event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }

        protected virtual bool OnMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            // Base hook returns false; override it to handle a double click.
            return false;
        }

        /// <summary>
        /// Value pushed event
        /// </summary>
        /// <param name="grid">Owning DataGridView</param>
        /// <param name="e"></param>
        /// <returns>Returns whether action shall be handled</returns>
        public bool HandleValuePushed(DataGridView grid, DataGridViewCellValueEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Returns whether results of this column are fine.
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckValidity()
        {
            // Virtual; the base treats every column as valid.
            return true;
        }

        /// <summary>
        /// Returns a tooltip of this column.
        /// </summary>
        /// <returns></returns>
        public string GetTooltip(object data)
        {
            // Not virtual. data is passed unchanged to GetTooltipCore, so a derived class changes
            // tooltips by overriding the core method.
            return GetTooltipCore(data);
        }

        /// <summary>
        /// Optional implementation to return Tooltip
        /// </summary>
        /// <returns></returns>
        protected virtual string GetTooltipCore(object data)
        {
            // Null means no tooltip is given for this data.
            return null;
        }

        /// <summary>
        /// If a value was pushed (from editors, etc.) use this one to store it internally (advanced versions may need to handle custom logic).
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        protected virtual bool OnNewValuePushed(DataGridView grid, DataGridViewCellValueEventArgs e)
        {
            // Base returns false, meaning the pushed value was not taken over; a derived column
            // overrides this to store edited values.
            return false;
        }

        /// <summary>
        /// Creates the actual DataGridView column generated from this column.
        /// </summary>
        /// <returns>Instance of DataGridViewColumn</returns>
        public virtual DataGridViewColumn CreateDataGridViewColumn()
        {
            // Base returns null; a derived column overrides this to build its own
            // DataGridViewColumn.
            return null;
        }

        /// <summary>
        /// Formats passed value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual string FormatValue(object value)
        {
            // Overload resolution happens at compile time. A boxed double, for example
            // (object)1.5, comes here, while a plain 1.5 goes to the double overload below.
            return null;
        }

        /// <summary>
        /// Formats passed value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual string FormatValue(double value)
        {
            // Chosen for arguments typed as double; the base returns null.
            return null;
        }

        public bool NeedSetBackColor()
        {
            // In this base class the answer is always true.
            return true;
        }

        #endregion Methods
    }
}
