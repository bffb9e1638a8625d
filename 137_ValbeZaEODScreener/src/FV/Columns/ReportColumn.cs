using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.API;

namespace ValbeZa.EODScreener.FV.Columns
{
    /// <summary>
    /// This class serves as the basis for any filterable column.
    /// Any column has these characteristics:
    /// - Name
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    abstract internal partial class ReportColumn
    {
        /// <summary>
        /// Standard .NET fixed-point format with two decimals, e.g. 11.638 shows as "11.64".
        /// </summary>
        public const string F2Format = "F2";
        /// <summary>
        /// The escaped "\%" is a literal percent sign, so no scaling by 100 happens: 0.88 shows as
        /// "0.88%". This matches ParseDouble, which keeps percent values unscaled.
        /// </summary>
        public const string PercentFormat = "######0.00\\%";
        
        /// <summary>
        /// Gets the column name/header
        /// </summary>
        abstract public string DisplayName { get; }

        /// <summary>
        /// Position of the column in the source row. GetColumnData sorts and counts columns by this
        /// id to find a cell index, so ids must stay distinct and ordered like the row's fields.
        /// </summary>
        abstract public int FinVizId { get; }

        #region General Properties

        public virtual string Name => GetType().Name;

        private ReportColumnStyle _style;

        public virtual ReportColumnStyle Style
        {
            // Created lazily, so CreateDgvColumn can always read Font and colours without a null
            // check.
            get => _style ?? (_style = new ReportColumnStyle());
            set => _style = value;
        }

        private bool _isVisible = true;

        public bool IsVisible
        {
            get => _isVisible;
            set => _isVisible = value;
        }

        #endregion

        #region DataGridView Binding

        virtual protected Type DgvColumnType => null;

        virtual protected DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode => DataGridViewAutoSizeColumnMode.NotSet;

        virtual protected int DgvColumnWidth => 100;

        virtual protected int DgvColumnFillWidth => 100;

        virtual protected string DgvColumnFormat => null;

        virtual protected bool IsNumericColumn => true;

        virtual public DataGridViewColumn CreateDgvColumn()
        {
            // A column without a grid column type, or with only its values' type, shows its text.
            var clm = DgvColumnType != null && typeof(DataGridViewColumn).IsAssignableFrom(DgvColumnType)
                ? (DataGridViewColumn)Activator.CreateInstance(DgvColumnType)
                : new DataGridViewTextBoxColumn();
            clm.Name = ToString();
            clm.DefaultCellStyle.Font = Style.Font;
            clm.DefaultCellStyle.BackColor = Style.BackColor;
            clm.DefaultCellStyle.ForeColor = Style.ForeColor;
            clm.DefaultCellStyle.Format = DgvColumnFormat;
            clm.AutoSizeMode = DgvColumnAutoSizeMode;
            clm.Width = DgvColumnWidth;
            // DataGridView rejects a FillWeight of zero or less, so a zero or negative value
            // leaves the grid's default weight in place.
            if (DgvColumnFillWidth > 0)
                clm.FillWeight = DgvColumnFillWidth;
            clm.HeaderText = DisplayName;
            clm.DefaultCellStyle.Alignment = IsNumericColumn
                ? DataGridViewContentAlignment.MiddleRight
                : DataGridViewContentAlignment.MiddleLeft;
            clm.SortMode = DataGridViewColumnSortMode.Automatic;
            // GetFromDgvColumn reads this back, so the Tag must stay this instance.
            clm.Tag = this; // assign myself as Tag for quick lookup
            return clm;
        }

        virtual public void OnCellContentClick(DataGridViewCell cell)
        {
        }

#if UNRESOLVED_API
        protected ICore GetCore(DataGridViewCell cell)
        {
            var colMgr = cell.GetDataGridView().GetColumnManager();
            return colMgr.GridData.Core;
        }
#endif

        [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
        public static ReportColumn GetFromDgvColumn(DataGridViewColumn clm)
        {
            // Returns null for any grid column not built by CreateDgvColumn.
            return clm.Tag as ReportColumn;
        }

        #endregion

        #region Data Parsing

        virtual public object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data)
        {
            return data;
        }

        protected object ParseDouble(string str)
        {
            // A percent value keeps its number as written: "0.11%" parses to 0.11, not 0.0011.
            if (str.EndsWith("%"))
            {
                // convert to %, you want to see: 0.11 as 0.11
                str = str.Replace("%", "");
                if (double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var percent))
                {
                    return percent;
                }
            }
            else
            {
                var multiplier = GetMultiplier(ref str);
                if (double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var d))
                    return d * multiplier;
            }
            // -1.0 is returned for every unparsable input, including a percent string whose
            // remaining text is not a number.
            return -1.0;
        }

        protected int ParseInt(string str)
        {
            var multiplier = GetMultiplier(ref str);
            if (int.TryParse(str, out var i))
                return i * (int) multiplier;
            // -1 marks unparsable input, the same as ParseDouble.
            return -1;
        }

        protected object GetColumnData(ICore core, IList<ReportColumn> columns, string[] currentRow,
            Type clmType)
        {
            // try to find the index of the currently parsing column
            var y = columns.FirstOrDefault(x => x.GetType() == GetType())?.FinVizId ?? -1;
            // Counts the lower-id columns that sort before clmType. Example: with ids 0..7 present
            // and this column at 7, asking for the column with id 3 counts ids 0, 1 and 2, giving
            // index 3. If clmType is absent, every lower-id column is counted.
            var idx = columns
                .Where(x => x.FinVizId < y)
                .OrderBy(x => x.FinVizId)
                .TakeWhile(x => x.GetType() != clmType)
                .Count();

            // A missing cell or a case-insensitive "N/A" both yield null rather than text.
            return idx >= currentRow.Length ||
                   currentRow[idx].Equals("N/A", StringComparison.CurrentCultureIgnoreCase)
                ? null
                : currentRow[idx];
        }

        #endregion
    }

    public class ReportColumnStyle
    {
        /// <summary>
        /// Gets or sets the font for this column. If <c>null</c>, inherits from the parent column.
        /// </summary>
        [XmlIgnore]
        [CategoryDisplay]
        [DefaultValue(null)]
        [Browsable(true)]
        [TypeConverter(typeof(FontConverter))]
        public Font Font { get; set; }

        /// <summary>
        /// Gets or sets the background color for this column. If <c>null</c>, inherits from the parent column.
        /// </summary>
        [XmlIgnore]
        [DefaultValue(typeof(Color), "")]
        [CategoryDisplay]
        [Browsable(true)]
        public Color BackColor { get; set; }

        /// <summary>
        /// Gets or sets the color of text/symbols within this column. If <c>null</c>, inherits from the parent column.
        /// </summary>
        [CategoryDisplay]
        [DefaultValue(typeof(Color), "")]
        [XmlIgnore]
        [Browsable(true)]
        public Color ForeColor { get; set; }

        #region XML serialization

        [Browsable(false)]
        [XmlAttribute("BackColor")]
        public string XmlBackColor { get; set; }

        [Browsable(false)]
        [XmlAttribute("ForeColor")]
        public string XmlForeColor { get; set; }

        [Browsable(false)]
        [XmlAttribute("Font")]
        public string XmlFont { get; set; }

        #endregion
    }
}
