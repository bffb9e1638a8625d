using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.DOM.Properties;

namespace ButtonCells
{
    /// <summary>
    /// Cell showing a cancel button image for orders
    /// </summary>
    internal sealed class ButtonCell : DataGridViewCell
    {
        /// <summary>
        /// One static bitmap is shared by every cell. It must not be disposed by any single cell.
        /// </summary>
        private static readonly Bitmap DefaultImage = Resources.Img_CancelOrder;

        /// <summary>
        /// Hover state is per cell instance. Rows that share one instance share this flag.
        /// </summary>
        private bool _mouseOver;

        /// <summary>
        ///     Returns the type of the formatted value associated with the cell.
        /// </summary>
        /// <value></value>
        /// <returns>The <see cref="T:System.Type"></see> of the formatted value associated with the cell.</returns>
        public override Type FormattedValueType => null;

        /// <summary>
        ///     Called when [mouse enter].
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        protected override void OnMouseEnter(int rowIndex)
        {
            _mouseOver = true;
            // Invalidating the cell repaints it so that the hover border appears at once.
            DataGridView.InvalidateCell(ColumnIndex, rowIndex);
            base.OnMouseEnter(rowIndex);
        }

        /// <summary>
        ///     Called when [mouse leave].
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        protected override void OnMouseLeave(int rowIndex)
        {
            _mouseOver = false;
            // Repainting on leave removes the hover border.
            DataGridView.InvalidateCell(ColumnIndex, rowIndex);
            base.OnMouseLeave(rowIndex);
        }

        #region Painting

        /// <summary>
        /// Paint Method for unique Cancel Button Column
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="elementState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The image is drawn only when the grid asks for content background. Other paint
            // passes skip it.
            if ((paintParts & DataGridViewPaintParts.ContentBackground) ==
                DataGridViewPaintParts.ContentBackground)
            {
                DrawImageOnCenterOfPrice(graphics, cellBounds, rowIndex);

                // Selection color is set to the grid's default background, so a selected cell
                // shows no highlight.
                cellStyle.SelectionBackColor = DataGridView.DefaultCellStyle.BackColor;
            }

            // The hover border is four 1-pixel strips: top, left, right and bottom edges inside
            // the cell bounds.
            if (_mouseOver)
            {
                graphics.FillRectangle(Brushes.Black, cellBounds.X, cellBounds.Y, cellBounds.Width, 1);
                graphics.FillRectangle(Brushes.Black, cellBounds.X, cellBounds.Y, 1, cellBounds.Height);
                // The right edge sits at X + Width - 1 so that it stays inside the cell.
                graphics.FillRectangle(Brushes.Black, cellBounds.X + cellBounds.Width - 1, cellBounds.Y, 1,
                    cellBounds.Height);
                graphics.FillRectangle(Brushes.Black, cellBounds.X, cellBounds.Y + cellBounds.Height - 1, cellBounds.Width, 1);
            }
        }

        /// <summary>
        /// Draw the image at the right side of the cell, centered vertically
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="drawingRect"></param>
        /// <param name="rowIndex"></param>
        private void DrawImageOnCenterOfPrice(Graphics graphics, Rectangle drawingRect, int rowIndex)
        {
            // Rows with no height are skipped.
            if (drawingRect.Height <= 0)
                return;

            // Right-aligned with a 5-pixel margin and centered vertically. For a cell at X 0 that
            // is 100 wide and 20 high, a 16x16 image lands at x 79 and y offset 2.
            graphics.DrawImage(DefaultImage, drawingRect.X + drawingRect.Width - (DefaultImage.Width + 5),
                drawingRect.Y + (drawingRect.Height - DefaultImage.Height) / 2, DefaultImage.Width,
                DefaultImage.Height);
        }

        /// <summary>
        /// No border is painted, so the hover border is the only outline the cell draws.
        /// </summary>
        protected override void PaintBorder(Graphics graphics, Rectangle clipBounds, Rectangle bounds,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle)
        {
        }
        #endregion


        #region Utils

        /// <summary>
        /// Handles GetFormattedValue event.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="valueTypeConverter">The value type converter.</param>
        /// <param name="formattedValueTypeConverter">The formatted value type converter.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        protected override object GetFormattedValue(object value, int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // No formatted value, so the grid has no text to draw for this cell.
            return null;
        }

        /// <summary>
        /// method for CustomCell Styles in DataGridView
        /// </summary>
        /// <param name="inheritedCellStyle">The inherited cell style.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="includeColors">if set to <c>true</c> [include colors].</param>
        /// <returns></returns>
        public override DataGridViewCellStyle GetInheritedStyle(DataGridViewCellStyle inheritedCellStyle, int rowIndex, bool includeColors)
        {
            // The inherited style is passed through unchanged.
            return inheritedCellStyle;
        }

        #endregion
    }
}
