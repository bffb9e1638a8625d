using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Plugins;
using ValbeZa.UserFunctions;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    /// <summary>
    /// Kolonne innerhalb des Screener-Grids
    /// </summary>
    internal abstract partial class Column : ValbeZa.Internal.Eod.Columns.Column
    {
        #region Constants

        /// <summary>
        /// Format strings shared by the subclasses for DataGridView cell formatting.
        /// </summary>
        public const string N0Format = "N0";
        public const string FractionFrom2To3DigitFormat = "0.00#";
        public const string N2Format = "N2";
        public const string F2Format = "F2";
        public const string F3Format = "F3";
        /// <summary>
        /// The escaped percent sign prints a literal "%" and does not scale the value; for example
        /// 12.5 shows as "12.50%".
        /// </summary>
        public const string PercentFormat = @"######0.00\%";

        #endregion Constants

        #region Properties

        public abstract string DisplayName { get; }
        public virtual string Name => Id;
        /// <summary>
        /// Columns start out visible.
        /// </summary>
        private bool mIsVisible = true;

        public bool IsVisible
        {
            get
            {
                return mIsVisible;
            }
            set
            {
                if (mIsVisible != value)
                {
                    mIsVisible = value;
                }
            }
        }

        private ColumnCellStyle mStyle;

        public virtual ColumnCellStyle Style
        {
            get
            {
                return mStyle;
            }
            set
            {
                mStyle = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Builds the grid column from DgvColumnType. A null type, or one not listed here, gives no
        /// column.
        /// </summary>
        public virtual System.Windows.Forms.DataGridViewColumn CreateDgvColumn()
        {
            Type dataGridViewColumnType = this.DgvColumnType;
            if (dataGridViewColumnType == null)
                return (System.Windows.Forms.DataGridViewColumn)null;
            
            System.Windows.Forms.DataGridViewColumn column = null;
            // Filter parameter columns are also built as DataGridViewDoubleColumn at this point,
            // not as the parameter column type.
            // A value type (double) and the coloured double column are built as double columns too.
            if (typeof(DataGridViewDoubleColumn).IsAssignableFrom(dataGridViewColumnType) || !typeof(System.Windows.Forms.DataGridViewColumn).IsAssignableFrom(dataGridViewColumnType) || dataGridViewColumnType == typeof(DataGridViewFilterParameterColumn))
            {
                var doubleColumnType = typeof(DataGridViewDoubleColumn).IsAssignableFrom(dataGridViewColumnType) ? dataGridViewColumnType : typeof(DataGridViewDoubleColumn);
                System.Windows.Forms.DataGridViewColumn dataGridViewColumn;
                switch (this.DgvColumnAutoSizeMode)
                {
                    case System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill:
                        // In Fill mode the constructor receives the fill width, and in other modes
                        // the pixel width.
                        dataGridViewColumn = (System.Windows.Forms.DataGridViewColumn)Activator.CreateInstance(doubleColumnType, this.DgvColumnFillWidth);
                        break;
                    default:
                        dataGridViewColumn = (System.Windows.Forms.DataGridViewColumn)Activator.CreateInstance(doubleColumnType, this.DgvColumnWidth);
                        break;
                }
                column = dataGridViewColumn;
            }
            else if (dataGridViewColumnType == typeof(AlroniaGridDateColumn))
                column = (System.Windows.Forms.DataGridViewColumn)new AlroniaGridDateColumn(this.DgvColumnWidth);
            else if (dataGridViewColumnType == typeof(AlroniaDataGridViewLinkParameterColumn))
                column = (System.Windows.Forms.DataGridViewColumn)new AlroniaDataGridViewLinkParameterColumn(this.DgvColumnWidth);
            else if (dataGridViewColumnType == typeof(DataGridViewImageColumn))
                column = (System.Windows.Forms.DataGridViewColumn)new DataGridViewImageColumn { Width = 26 };
            else if (dataGridViewColumnType == typeof(DataGridViewTextBoxColumn))
                column = (System.Windows.Forms.DataGridViewColumn)new DataGridViewTextBoxColumn();

            if (column == null)
                return (System.Windows.Forms.DataGridViewColumn)null;
            // Every generated column is read-only; cells are filled by code, not typed in.
            column.ReadOnly = true;
            column.AutoSizeMode = this.DgvColumnAutoSizeMode;
            if (!string.IsNullOrEmpty(this.DgvColumnFormat))
                column.DefaultCellStyle.Format = this.DgvColumnFormat;
            if (column is DataGridViewDoubleColumn)
            {
                ((DataGridViewDoubleColumn)column).CausesFormat = this.IsNumericColumn;
                column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                // Double columns format with the current culture, so decimal and group separators
                // follow the user's locale.
                column.DefaultCellStyle.FormatProvider = (IFormatProvider)System.Globalization.CultureInfo.CurrentCulture;
            }
            else if (this.IsNumericColumn)
            {
                column.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                // Numeric columns that are not double columns are sorted programmatically, not by
                // automatic text comparison.
                column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            }
            return column;
        }

#if UNRESOLVED_API
        public virtual void OnCellContentClick(
          System.Windows.Forms.DataGridViewCell cell) => EventAggregator.OnColumnOnCellContentClick(this, cell);

        protected ICore GetCore(System.Windows.Forms.DataGridViewCell cell) => (ICore)base.GetCore(cell);
#endif

        protected Column()
        {
        }

#if UNRESOLVED_API
        public static Column GetFromDgvColumn(System.Windows.Forms.DataGridViewColumn clm) => Column.GetFromDgvColumn<Column>(clm);
#endif

        protected virtual System.Type DgvColumnType => typeof(DataGridViewDoubleColumn);

        protected virtual DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode => DataGridViewAutoSizeColumnMode.None;

        protected virtual int DgvColumnWidth => 80;

        protected virtual int DgvColumnFillWidth => 100;

        protected virtual string DgvColumnFormat => "N2";

        protected virtual bool IsNumericColumn => true;

#if UNRESOLVED_API
        /// <summary>
        /// When the CSV marks "." as ignored, dots are removed before parsing; for example "1.234"
        /// becomes "1234". The first handler rounds to 6 significant digits.
        /// </summary>
        protected object ParseDouble(string str) => Column.TryParse((CSVParser.ISMSDecimalsIgnore) ? str.Replace(".", "") : str, (Column.TryHandler)((double v, string f, out object r) =>
        {
            r = (object)AlroniaUtility.RoundToSignificantDigits(v, 6);
            return true;
        }), (Column.TryHandler)((double v, string f, out object r) =>
        {
            r = (object)v;
            return true;
        }));

        protected int ParseInt(string str)
        {
            // Dots are stripped as thousands separators, so "1.234" becomes 1234. Text that is not
            // numeric throws FormatException.
            return Convert.ToInt32(str.Replace(".", ""));
        }
        protected object GetColumnData(
          ICore core,
          IList<ValbeZa.Internal.Eod.Columns.Column> columns,
          CsvHelper.CsvReader reader,
          Type clmType)
        {
            // Only double, string, bool and DateTime are read; any other type gives null.
            if (clmType == typeof(double))
                return (object)CsvQuotesHelper.GetClmDouble(this.Name, core, columns, reader);
            if (clmType == typeof(string))
                return (object)CSharpHelper.NullProtectedGetter(() => reader[this.Name]);
            if (clmType == typeof(bool))
                return (object)CSharpHelper.NullProtectedGetter(() => CSharpHelper.ToBool(reader[this.Name]));
            if (clmType == typeof(DateTime))
                return (object)CSharpHelper.NullProtectedGetter(() => Convert.ToDateTime(reader[this.Name]));

            return null;
        }

        /// <summary>
        /// Strings pass through unchanged. Numbers go through the handlers, and a zero in the
        /// volume handler shows as blank.
        /// </summary>
        public object FormatValue(object value) => value is string ? value : Column.TryParse(Convert.ToString(value), (Column.TryHandler)((double d, string f, out object r) =>
        {
            r = (object)d.ToString(f);
            return true;
        }), (Column.TryHandler)((double d, string f, out object r) =>
        {
            if (d == 0.0)
            {
                r = (object)null;
                return true;
            }
            r = Column.IsVolumeFormat(d, f, out r) ? this.ToAlroniaVolume((ICore)Core.Instance, d) : (object)null;
            return true;
        }), (Column.TryHandler)((double d, string f, out object r) =>
        {
            string str;
            r = !CSharpHelper.IsDouble(d, out str) ? (object)d.ToString(f) : (object)str;
            return true;
        }));

        /// <summary>
        /// True when the value, formatted with the given format, parses through the first handler.
        /// </summary>
        private static bool IsVolumeFormat(double value, string format, out object result)
        {
            result = Column.TryParse(value.ToString(format), (Column.TryHandler)((double v, string f, out object r) =>
            {
                r = (object)true;
                return true;
            }), (Column.TryHandler)((double v, string f, out object r) =>
            {
                r = (object)false;
                return true;
            }));
            return result is bool && (bool)result;
        }
#endif
    }
}
