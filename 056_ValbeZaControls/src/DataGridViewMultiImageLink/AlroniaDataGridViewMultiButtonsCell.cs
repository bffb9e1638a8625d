/*
 * Draws a row of square image buttons inside a grid cell whose value is an ImageButtonsCollection,
 * and turns a click on one of them into that button's PerformClick. Paint saves the cell's bounds
 * and the rectangle of each button it draws. Mouse moves arrive relative to the cell, so they are
 * shifted through those saved bounds, and the rectangle that contains the point gives the focused
 * button. That button stays focused until the next move or a leave, and hit-testing finds nothing
 * until Paint has run at least once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewMultiImageLink
{
    public class AlroniaDataGridViewMultiButtonsCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Maps each drawn button, by reference, to the rectangle it was last painted in, in the
        /// same coordinates as the cell bounds given to Paint; each repaint overwrites the entry.
        /// </summary>
        private readonly Dictionary<ImageButton, Rectangle> Buttons2Rectangle;
        /// <summary>
        /// Cell bounds from the latest Paint, used to turn cell-relative mouse positions into
        /// painted coordinates.
        /// </summary>
        private Rectangle PreviousLocation;
        private ImageButton _focusedButton;

        public ImageButton FocusedButton
        {
            get { return _focusedButton; }
        }

        /// <summary>
        /// Null means the grid opens no editing control for this cell.
        /// </summary>
        public override Type EditType
        {
            get { return null; }
        }

        public override Type ValueType
        {
            get { return typeof(ImageButtonsCollection); }
        }

        public override object DefaultNewRowValue
        {
            get { return ImageButtonsCollection.Empty; }
        }

        public AlroniaDataGridViewMultiButtonsCell()
        {
            Buttons2Rectangle = new Dictionary<ImageButton, Rectangle>();
        }

        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds,
                                      Rectangle cellBounds,
                                      int rowIndex,
                                      DataGridViewElementStates cellState,
                                      object value,
                                      object formattedValue,
                                      string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            PreviousLocation = cellBounds;
            var buttons = value as ImageButtonsCollection;
            if (buttons != null)
                PaintImageButtons(buttons, graphics, cellBounds, cellStyle);
        }

        private void PaintImageButtons(ImageButtonsCollection buttons,
                                       Graphics graphics,
                                       Rectangle cellBounds,
                                       DataGridViewCellStyle cellStyle)
        {
            // Halves the padding, rounding up: Horizontal 6 gives 5/2+1 = 3, and Horizontal 0
            // gives 0+1 = 1, because integer division truncates -1/2 to 0.
            var xShift = ((cellStyle.Padding.Horizontal - 1) / 2 + 1);
            var yShift = ((cellStyle.Padding.Vertical - 1) / 2 + 1);
            // Buttons are squares as tall as the cell minus its vertical padding: a 22-pixel cell
            // with 4 pixels of padding gives 18x18 images at x offsets 0, 19 and 38 from the
            // start, leaving a 1-pixel gap.
            var height = cellBounds.Height - cellStyle.Padding.Vertical;
            var origRectangle = new Rectangle(cellBounds.X + xShift, cellBounds.Y + yShift, height, height);
            var rectangle = origRectangle;

            foreach (var button in buttons.Buttons)
            {
                // A button with no image takes no slot and gets no rectangle, so it can never be
                // hit.
                if (button.Image == null)
                    continue;

                graphics.DrawImage(button.Image, rectangle);

                Buttons2Rectangle[button] = rectangle;
                rectangle.X += origRectangle.Width + 1;
            }
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            _focusedButton = null;

            // e.X and e.Y are relative to the cell; adding the painted bounds puts the point in
            // the same space as the stored rectangles.
            var location = new Point(PreviousLocation.X + e.X, PreviousLocation.Y + e.Y);
            _focusedButton = GetButtonUnderCursor(location);

            DataGridView.InvalidateCell(this);

            base.OnMouseMove(e);
        }

        private ImageButton GetButtonUnderCursor(Point point)
        {
            // Returns the first stored rectangle's button that contains the point, in dictionary
            // order, or null when none does.
            return Buttons2Rectangle
                .Where(r => r.Value.Contains(point))
                .Select(p => p.Key)
                .FirstOrDefault();
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            _focusedButton = null;
            base.OnMouseLeave(rowIndex);
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);

            // Acts on the button found by the last mouse move; after a leave, or a move over no
            // button, it is null and the click does nothing.
            FocusedButton?.PerformClick();
        }
    }
}
