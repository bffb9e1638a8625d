/*
 * Describes a generic screener column that is set up entirely by its constructor. The DisplayType
 * chooses two things: the grid column that CreateDgvColumn builds, and the branch ParseData takes
 * to turn a CSV record into a cell value. Cross-over and colour cells get a number, parameter
 * cells get a filter parameter item, and all other columns get 0 or 1.
 */
using ValbeZa.EODScreener.InternalEod.Columns;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Plugins;
using CsvHelper;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class ColumnGeneral : Column
    {
        #region Properties

        private readonly string mName;

        public override string Name => mName;

        private readonly string mDisplayName;

        public override string DisplayName => mDisplayName;

        private readonly string mDescription;
        protected override int DgvColumnWidth => 60;
        protected override bool IsNumericColumn
        {
            get
            {
                return true;
            }
        }
        private readonly DisplayType mDisplayType;

        /// <summary>
        /// Null makes the inherited CreateDgvColumn return no column, so only the three DisplayType
        /// cases handled in the override produce one.
        /// </summary>
        protected override System.Type DgvColumnType
        {
            get
            {
                return null;
            }
        }
        private readonly string mId;

        public override string Id => mId;

        protected override string DgvColumnFormat
        {
            get
            {
                return null;
            }
        }

        public override JObject Selector
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// The id is reused as name, display name and description.
        /// </summary>
        public ColumnGeneral(string id, DisplayType displayType)
          : this(id, id, id, displayType, id)
        {
        }

        public ColumnGeneral(string id, string name, string displayName, DisplayType displayType, string description)
        {
            mId = id;
            mName = name;
            mDisplayName = displayName;
            mDisplayType = displayType;
            mDescription = description;
        }

        #endregion

        /// <summary>
        /// CrossOver builds an image-and-text column with arguments 28 and 56. Color builds an
        /// image column with 20, and Parameter builds a filter parameter combo column. Every other
        /// type falls through to the base method.
        /// </summary>
        public override System.Windows.Forms.DataGridViewColumn CreateDgvColumn()
        {
            return this.mDisplayType == DisplayType.CrossOver ? (System.Windows.Forms.DataGridViewColumn)new DataGridViewImageTextColumn(28, 56) : (this.mDisplayType == DisplayType.Color ? (System.Windows.Forms.DataGridViewColumn)new DataGridViewImageColumn(20) : (this.mDisplayType == DisplayType.Parameter ? (System.Windows.Forms.DataGridViewColumn)new DataGridViewFilterParameterColumn() : base.CreateDgvColumn()));
        }

        public override object ParseData(
          ICore core,
          IList<ValbeZa.Internal.Eod.Columns.Column> columns,
          ValbeZa.Internal.Eod.Columns.Column column,
          CsvReader reader,
          string data)
        {
            DisplayType displayType = this.mDisplayType;
            // The field is read as an int under this column's Name and returned boxed as a double;
            // for example, 3 becomes 3.0.
            if (displayType == DisplayType.CrossOver || displayType == DisplayType.Color)
                return (object)((double)CSharpHelper.NullProtectedGetter(() => reader.SafeGetField<int>(this.Name)));
            if (displayType == DisplayType.Parameter)
            {
                // The parameter comes from the column argument, not from this instance. When that
                // argument is not a ColumnGeneral, the cell gets null.
                FilterParameter filterParameter = column is ColumnGeneral ? ((ColumnGeneral)column).GetParameter() : (FilterParameter)null;
                if (filterParameter == null)
                    return (object)null;
                object obj = this.GetColumnData(core, columns, reader, typeof(double));
                // The double read for this column becomes an item index. Convert.ToInt32 rounds
                // halves to even, so 2.5 selects item 2.
                if (obj != null)
                    return (object)filterParameter.GetItem(Convert.ToInt32(obj));
                return (object)null;
            }

            // Any other DisplayType first checks the field through GetColumnData as a bool and
            // stops on null. Otherwise the field is read again, and true becomes 1 while false
            // becomes 0.
            object obj1 = this.GetColumnData(core, columns, reader, typeof(bool));
            if (obj1 == null)
                return (object)null;
            return (object)Convert.ToInt32(reader.GetField<bool>(this.Name));
        }
    }
}
