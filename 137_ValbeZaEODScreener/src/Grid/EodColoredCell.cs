using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.API;

namespace ValbeZa.EODScreener.Grid
{
    /// <summary>
    /// DataGridViewCell to show different colors regardless of current selection.
    /// </summary>
    internal sealed class EodColoredCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Colour follows the sign of the related Variable's Difference: positive green, negative
        /// red, zero keeps the style colour.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value,
            object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (value != null)
            {
                object newvalue = null;
                try
                {
                    // Value must be a CellValueType; any other value makes the cast throw, which
                    // is logged, and the cell is still painted.
                    newvalue = ((CellValueType)value).Value;
#if UNRESOLVED_API
                    Variable varvalue = ((CellValueType) value).RelatedValue as Variable;
                    if (varvalue != null && varvalue.Difference != 0)
                        cellStyle.ForeColor = varvalue.Difference > 0 ? Color.Green : Color.Red;
#endif
                    if (newvalue is DateTime)
                    {
                        // The formatted date and number are kept only in newvalue and not passed
                        // to base.Paint, which receives the original value.
                        newvalue = ((DateTime)newvalue).ToShortDateString();   
                    }
#if UNRESOLVED_API
                    if (newvalue is double)
                    {
                        newvalue = ((double)newvalue).ToString_();
                    }
#endif
                }
                catch (Exception e)
                {
#if UNRESOLVED_API
                    Log.Print("Exception: " + e.ToString(), Log.ERROR);
#endif
                }
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
        }

        public class CellValueType : IComparable
        {
            public object Value;
            public object RelatedValue;

            #region Constructors

            public CellValueType()
            {
            }

            public CellValueType(object value, object relatedValue)
            {
                Value = value;
                RelatedValue = relatedValue;
            }

            public CellValueType(object value)
            {
                Value = value;
            }


            #endregion

            public override string ToString()
            {
                return Value.ToString();
            }

            #region IComparable Members

            /// <summary>
            /// Compares by Value against another CellValueType's Value, or against the object
            /// itself otherwise; Value must be IComparable.
            /// </summary>
            public int CompareTo(object obj)
            {
                var other = obj as CellValueType;
                return ((IComparable)Value).CompareTo(other != null ? other.Value : obj);
            }

            #endregion
        }
    }
}
