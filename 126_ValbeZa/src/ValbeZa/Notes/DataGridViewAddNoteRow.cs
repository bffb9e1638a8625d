/*
 * A grouping row that outlines itself in dark gray and then lets the base class paint its cells.
 * Paint skips the base row painting and calls PaintCells directly with all paint parts.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using ValbeZa.Controls.DataGridViewWithGrouping;

namespace ValbeZa.Notes
{
    public class DataGridViewAddNoteRow : DataGridViewGroupingRow
    {
        public SolidBrush TextBrush;

        #region Paint()

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds
            , int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow
            , bool isLastVisibleRow)
        {

            // Passes DataGridViewPaintParts.All, so the base cells paint every part.
            PaintCells(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow
                , isLastVisibleRow, DataGridViewPaintParts.All);
        }

        #endregion Paint()

        #region PaintCells()

        protected override void PaintCells(Graphics graphics, Rectangle clipBounds
            , Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState
            , bool isFirstDisplayedRow, bool isLastVisibleRow, DataGridViewPaintParts paintParts)
        {

            Rectangle newRowBounds = rowBounds;
            // DrawRectangle covers one pixel more than the height, so the height is cut by one. A
            // row at y 20 of height 22 gets an outline from y 20 to 41, its last pixel row.
            Rectangle debugBounds = rowBounds;
            debugBounds.Height--;
            graphics.DrawRectangle(new Pen(Color.DarkGray), debugBounds);

            base.PaintCells(graphics, clipBounds
                , newRowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow
                , paintParts);
        }

        #endregion PaintCells()
    }
}
