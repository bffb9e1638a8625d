/*
 * Text cell meant to paint with colours and fonts from a ColumnCellStyle, backed by a static
 * colour map that LookupColor and MapColor read. Paint, FillBackground and the Apply and Reset
 * helpers have empty bodies, and ResolveStyle returns null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Plugins;
using Styling;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
namespace Rendering
{
    #region Classes

    #region ColoredTextCell Class

    internal sealed class ColoredTextCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Static and shared by every cell. The 4 is only an initial capacity, not a limit.
        /// </summary>
        static readonly Dictionary<Color, Color> ColorMap = new Dictionary<Color, Color>(4);

		#region Paint

        protected override void Paint(
            Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState,
            Object value, Object formattedValue,
            String errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
        }
        #endregion

        #region Get, Set and SetActive methods

        private void FillBackground(Graphics graphics, Color color, Rectangle bounds)
        {
        }

        /// <summary>
        /// Returns null for any cell style and ColumnCellStyle.
        /// </summary>
        internal static Object ResolveStyle(DataGridViewCellStyle cellStyle, ColumnCellStyle style)
        {
            return null;
        }

		private static void ApplyBackColor(DataGridViewCellStyle cellStyle, Color color)
		{

        }

        private static Color LookupColor(Color color)
        {
            // The indexer throws KeyNotFoundException for any colour not already a key, including
            // Color.Empty.
            return ColorMap[color];
        }

		private static void ApplyColors(DataGridViewCellStyle cellStyle, ColumnCellStyle style)
		{
		}

		private static void ApplyFont(DataGridViewCellStyle cellStyle, ColumnCellStyle style)
		{
        }

        private static void ResetStyle(DataGridViewCellStyle cellStyle)
        {
        }
		#endregion

        /// <summary>
        /// Same lookup as LookupColor, but internal, so other types in the assembly can map
        /// colours. It has the same exception for unknown keys.
        /// </summary>
        internal static Color MapColor(Color color)
        {
            return ColorMap[color];
        }
    }
    #endregion
    #endregion
}
