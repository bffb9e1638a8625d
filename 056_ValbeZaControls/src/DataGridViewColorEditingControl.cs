/*
 * Serves as the editing control for color cells. It draws the current color as a swatch and, on
 * drop-down, shows a color picker in a popup below the control. colorValue is the state shared by
 * drawing, the formatted value and the popup. It is loaded from the formatted value when the
 * control becomes visible, replaced by the picker's color whenever the popup closes, and returned
 * to the grid as the formatted value. SetColor sets it directly and closes an open popup.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    internal sealed class DataGridViewColorEditingControl : AlroniaDataGridViewComboBoxEditingControl
    {
        private Color colorValue;
        private readonly NColorPicker colorPicker;
        private readonly ToolStripDropDown colorDropDown;
        private readonly Size colorSize;

        public DataGridViewColorEditingControl()
        {
            // A 400 by 400 picker in a popup two pixels larger in each direction.
            this.colorSize = new Size(400, 400);

            this.colorDropDown = new ToolStripDropDown
            {
                DropShadowEnabled = false,
                Padding = new Padding(0),
                Height = this.colorSize.Height + 2,
                MinimumSize = new Size(this.colorSize.Width + 2, this.colorSize.Height + 2)
            };

            this.colorPicker = new NColorPicker
            {
                Width = this.colorSize.Width,
                BorderStyle = BorderStyle.FixedSingle,
                Visible = true,
                Size = this.colorSize,
                AutoSize = false
            };

            ToolStripControlHost pickerHost = new ToolStripControlHost(this.colorPicker)
            {
                AutoSize = false,
                BackColor = this.colorPicker.BackColor,
                Height = this.colorSize.Height,
                Size = this.colorSize
            };

            this.colorDropDown.Items.Add(pickerHost);
            this.colorDropDown.Closed += OnDropDownClosed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The swatch height comes from the row's first cell: vertical padding plus 2 plus
            // internal height. Padding 1+1 with internal height 20 gives 2+2+20 = 24.
            int cellHeight = (DataGridView.Rows.SharedRow(DataGridView.CurrentCell.RowIndex).Cells[0].Style.Padding.Vertical + 2) +
                             DataGridViewTools.GetCellInternalHeight(DataGridView.Rows.SharedRow(DataGridView.CurrentCell.RowIndex).Cells[0]);

            // Only a state of exactly Focus takes this branch; combined flags draw the unfocused
            // look.
            if (e.State == DrawItemState.Focus)
            {
                e.Graphics.DrawRectangle(SystemPens.Highlight, e.Bounds);

                // The focused look is an outline plus a swatch offset by one item height, with no
                // name text.
                Rectangle rect = new Rectangle(e.Bounds.X + e.Bounds.Height + 1, e.Bounds.Y + 1, e.Bounds.Height - 1,
                    cellHeight - 3);

                e.Graphics.FillRectangle(new SolidBrush(this.colorValue), rect);
                e.Graphics.DrawRectangle(new Pen(Color.Black), rect);
            }
            else
            {
                using (var backgroungBrush = new SolidBrush(e.BackColor))
                    e.Graphics.FillRectangle(backgroungBrush, e.Bounds);

                // The unfocused swatch sits at the left edge, with the color name drawn to its
                // right.
                Rectangle rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Height - 1, cellHeight - 2);

                e.Graphics.FillRectangle(new SolidBrush(this.colorValue), rect);
                e.Graphics.DrawRectangle(new Pen(Color.Black), rect);

                using (var foreColorBrush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(this.colorValue.Name, DataGridView.Font, foreColorBrush, e.Bounds.X + e.Bounds.Height + 2, e.Bounds.Y + 4);
            }
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // The handler is detached before disposal, so closing during teardown does not
                // touch the picker.
                colorDropDown.Closed -= OnDropDownClosed;
                colorDropDown.Dispose();
            }
        }

        private void OnDropDownClosed(object sender, EventArgs e)
        {
            // The picker's color is taken however the popup closes, then the change is raised.
            this.colorValue = this.colorPicker.Color;
            OnValueChanged();
        }

        internal void SetColor(Color color)
        {
            colorValue = color;
            // Closing an open popup runs OnDropDownClosed, which sets colorValue again from the
            // picker.
            if (colorDropDown.Visible)
                colorDropDown.Close();
        }

        private void CallItemSelected()
        {
            var cell = DataGridView.CurrentCell as DataGridViewColorCell;

            if (cell != null)
            {
                cell.Value = this.colorPicker.Color;
                Value = cell.Value;
                this.colorValue = (Color)cell.Value;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // A null formatted value starts the edit at White.
            if (Visible == true)
                this.colorValue = (Color)(EditingControlFormattedValue ?? Color.White);

            base.OnVisibleChanged(e);
        }

        public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.colorValue;
        }

        public override object EditingControlFormattedValue
        {
            get
            {
                return this.colorValue;
            }
            set
            {
                // Values that are not Color become Color.Empty, so names must be converted first,
                // as the color cell does.
                this.colorValue = value is Color ? (Color)value : Color.Empty;
                base.OnValueChanged();
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The popup is matched to the current cell's width before it opens.
            if (ApplicationTools.NeedsInvoke(this))
                BeginInvoke(new EventHandler(SetDropDownWidth), new object[] { this, e });
            else
                SetDropDownWidth(this, e);

            colorDropDown.Show(this, new Point(0, Height));
            colorPicker.Focus();
        }
        private void SetDropDownWidth(object sender, EventArgs e)
        {
            if (colorDropDown.Width != DataGridView.CurrentCell.Size.Width)
                colorDropDown.Width = DataGridView.CurrentCell.Size.Width;
        }
    }
}
