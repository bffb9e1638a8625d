/*
 * Shows one filter parameter as a combo-box cell in a DataGridView, with the rows of that
 * parameter's value table as its items. AttachParameter takes ownership of a parameter, subscribes
 * to its ValueRemoved event and fills the items through ReBind. While the cell is being edited,
 * its handler on the grid's shared combo editing control ends the edit as soon as the selection
 * changes, so a pick commits at once. A click on the cell makes it the current cell. Paint draws
 * everything itself: a border, a themed background, the selected row's text right-aligned, and a
 * small down arrow at the right edge.
 */
namespace ValbeZa.EODScreener.FV.Controls
{
    #region Using directives

    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using ValbeZa.EODScreener.FV.Parameters;

    #endregion

    internal sealed partial class DataGridViewFilterParameterCell : ValbeZa.Controls.AlroniaDataGridViewComboBoxCell
    {
        #region Fields

        /// <summary>
        /// Owned by the cell: AttachParameter disposes it when another parameter, or null, replaces
        /// it. It is null until the first attach.
        /// </summary>
        private FilterParameter _Parameter;

        #endregion

        #region Properties

        /// <summary>
        /// Read-only; the parameter changes only through AttachParameter, so the event subscription
        /// and the ownership stay in step.
        /// </summary>
        internal FilterParameter Parameter
        {
            get { return this._Parameter; }
        }

        #endregion

        #region Methods

        #region AttachParameter

        /// <summary>
        /// The old parameter is unhooked before it is disposed, so the disposed object cannot call
        /// back into this cell. Passing null detaches and disposes the current parameter but leaves
        /// Items as they were, because ReBind runs only for a non-null parameter.
        /// </summary>
        internal void AttachParameter(FilterParameter parameter)
        {
            if (this._Parameter != null)
            {
                this._Parameter.ValueRemoved -= new EventHandler(this.OnParameterValueRemoved);
                this._Parameter.Dispose();
            }
            this._Parameter = parameter;

            if (this._Parameter != null)
            {
                this._Parameter.ValueRemoved += new EventHandler(this.OnParameterValueRemoved);
                this.ReBind();
            }
        }

        #endregion

        #region ReBind

        /// <summary>
        /// Replaces every item with the current rows of the parameter's value table. A parameter
        /// must be attached first, because _Parameter is used without a null check. Call it again
        /// after the table changes.
        /// </summary>
        internal void ReBind()
        {
            this.Items.Clear();
            this.Items.AddRange(this._Parameter.ValueTable.Rows);
        }

        #endregion

        #region InitializeEditingControl

        /// <summary>
        /// The grid reuses one editing control for every combo cell. For that reason the handler is
        /// removed and then added, which leaves exactly one subscription. The cast is direct, so an
        /// editing control of another type throws here.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var editingComboBox = (DataGridViewComboBoxEditingControl)this.DataGridView.EditingControl;
            // Remove an existing event-handler, if present, to avoid 
            // adding multiple handlers when the editing control is reused.
            editingComboBox.SelectedIndexChanged -= new EventHandler(this.OnEditingComboBoxSelectedIndexChanged);
            // Add the event handler. 
            editingComboBox.SelectedIndexChanged += new EventHandler(this.OnEditingComboBoxSelectedIndexChanged);
        }
        #endregion

        #region DetachEditingControl

        /// <summary>
        /// Uses a soft cast, so other editing-control types pass through. The handler is removed
        /// before base.DetachEditingControl, while the grid still exposes the editing control.
        /// </summary>
        public override void DetachEditingControl()
        {
            var dataGridViewComboBoxEditingControl = this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            if (dataGridViewComboBoxEditingControl != null)
            {
                dataGridViewComboBoxEditingControl.SelectedIndexChanged -= new EventHandler(this.OnEditingComboBoxSelectedIndexChanged);
            }
            base.DetachEditingControl();
        }
        #endregion

        #region OnEditingComboBoxSelectedIndexChanged

        /// <summary>
        /// Runs on every selection change in the editing combo box. EndEdit pushes the chosen item
        /// into the cell value right away, so the user does not have to leave the cell to commit
        /// it.
        /// </summary>
        private void OnEditingComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Commit the value.

            IDataGridViewEditingControl dataGridViewEditingControl = this.DataGridView.EditingControl as IDataGridViewEditingControl;
            if (dataGridViewEditingControl != null)
            {
                this.DataGridView.EndEdit();
            }
        }
        #endregion

        #region OnClick

        /// <summary>
        /// Clicks on header cells, where a row or column index is -1, are ignored. The base OnClick
        /// is not called. _SuppressingComboEvents is true only while CurrentCell is being assigned,
        /// so any handler that checks it can tell events raised by this switch from the user's own
        /// actions.
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Determine whether the cell is selected.
            // If it is not, automatically select it, and reevaluate
            // the ComboBox list items to restrict them per the 
            // prerequisites of this cell's column.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) { return; }
            {
                this.RefreshItems();
                DataGridViewCell currentCell = this.DataGridView.CurrentCell;
                if (currentCell != this)
                {
                    this._SuppressingComboEvents = true;
                    this.DataGridView.CurrentCell = this;
                    this._SuppressingComboEvents = false;
                }
            }
        }
        #endregion

        #region OnDropDown

        private void OnDropDown()
        {
        }
        #endregion

        #region OnParameterValueRemoved

        private void OnParameterValueRemoved(object sender, EventArgs e)
        {
        }
        #endregion

        #region SetValue

        protected override bool SetValue(int rowIndex, object value)
        {
            // Call the base SetValue method to store the formatted value.
            // We will only consider the cell committed if the SetValue succeeds, otherwise not.
            if (base.SetValue(rowIndex, value))
            {
            }
            return true;
        }
        #endregion

        #region SelectNextParameterValue

        private void SelectNextParameterValue()
        {
        }
        #endregion

        #region Paint

        /// <summary>
        /// The base Paint is not called, so selection colours, error icons and focus cues are not
        /// drawn. Only the border, the background, the text and the arrow appear, and the last two
        /// only when formattedValue is not null.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Create a cell border.
            ControlPaint.DrawBorder(graphics, cellBounds, SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);

            // r is the text area inside the border. For cellBounds of (0,0,100,20), Inflate(-1,-1)
            // gives (1,1,98,18), and the two decrements make it 97 by 17.
            var r = cellBounds;
            r.Inflate(-1, -1);
            r.Width--;
            r.Height--;
        
            // The background fill covers the cell bounds inside the border drawn above.
            graphics.FillRectangle(ValbeZa.UserInterface.Common.ColorSchema.Current.DataGridView.EditDataGridView.Row.Background.Pen.Brush, cellBounds.X + 1, cellBounds.Y + 1, cellBounds.Width - 2, cellBounds.Height - 2);

            // Determine whether the formattedValue is null.
            if (formattedValue != null)
            {
                // The formatted value must be a DataTableRow; any other non-null value throws
                // InvalidCastException here.
                var strValue = ((ValbeZa.EODScreener.FV.DataType.DataTableRow)formattedValue).ToString();

                var fill = ValbeZa.UserInterface.Common.ColorSchema.Current.DataGridView.EditDataGridView.Row.Background.SelectedFont.Pen.Brush;
                var format = new StringFormat() { FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center };
                var sz = graphics.MeasureString(strValue, cellStyle.Font);
                // The text box is the measured width plus 10, capped at r.Width - 16 so it stays
                // clear of the arrow. With r.Width 97, text 40 wide gives 50, and text 100 wide
                // gives min(110, 81) = 81.
                var size = new SizeF((float)Math.Min(sz.Width + 10, r.Width - 16), r.Height);
                // Right-aligns the text box 6 px from r's right edge. With r.X 1, r.Width 97 and a
                // width of 50, the box starts at 1 + 97 - 50 - 6 = 42.
                var rf = new RectangleF(new PointF(r.X + (r.Width - size.Width - 6), r.Y), size);

                // Calculates the cell area to paint, including the part where 
                // the arrow button is.
                var rect = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, this.RowIndex, false);
                // The arrow area is 15 px wide and ends 2 px before the right edge of the
                // displayed cell. It comes from GetCellDisplayRectangle rather than from
                // cellBounds.
                var button = new Rectangle();
                button.Y = rect.Y + 1;
                button.X = rect.Right - 17;
                button.Width = 15;
                button.Height = rect.Height - 3;

                // Paint the original content of the cell
                // but exclude the button area.
                graphics.SetClip(rf);
                graphics.DrawString(strValue, this.DataGridView.Font, fill, rf, format);
                // Restore the clipping area to allow the painting of the button.
                graphics.ResetClip();
                
                // The arrow is depth px wide and depth/2 px tall, so 7 by 3.5.
                float depth = 7;
                
                rect.X = button.X;
                rect.Width = button.Width;

                // Calculate the triangle's three points os that it looks like a down arrow.
                PointF ptOne = new PointF(rect.Left + ((rect.Width - depth) / 2F), rect.Top + ((rect.Height - (depth / 2F)) / 2F));
                PointF ptTwo = new PointF(ptOne.X + depth, ptOne.Y);
                PointF ptThree = new PointF(ptOne.X + (depth / 2F), ptOne.Y + (depth / 2F));

                // The path is disposed in finally even if filling it throws.
                GraphicsPath myPath = new GraphicsPath();
                try
                {
                    // Draw the triangle.
                    myPath.AddLine(ptOne, ptTwo);
                    // Both lines belong to one figure, so the path also joins ptTwo to ptThree.
                    // FillPath closes the figure, which makes a filled triangle.
                    myPath.AddLine(ptThree, ptOne);
                    // The smoothing mode is set on the Graphics passed in and is not restored, so
                    // later drawing on it also uses no anti-aliasing.
                    graphics.SmoothingMode = SmoothingMode.None;
                    graphics.FillPath(Brushes.Black, myPath);
                }
                finally
                {
                    // Clean up.
                    myPath.Dispose();
                }
            }
        }
        #endregion

        #region DataGridViewFilterParameterCell

        public DataGridViewFilterParameterCell()
        {
        }
        #endregion

        #region RefreshItems

        private void RefreshItems()
        {
        }
        #endregion
        #endregion

        #region static
        #region DataGridViewFilterParameterCell

        static DataGridViewFilterParameterCell()
        {
        }
        #endregion
        #endregion
    }
}
