/*
 * Grid editing control for time frame cells that replaces the combo box's own list with a
 * CtrTimeFrame editor shown in a ToolStripDropDown. Opening the drop-down places that editor below
 * the cell. When the editor finishes, OK keeps its time frame in result and shows its display
 * name; anything else shows the select prompt. The grid reads result back as the formatted value,
 * and values it pushes in are converted to a time frame and handed to the editor.
 */
using ValbeZa.Plugins;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class DataGridViewTimeFrameEditingControl : ValbeZa.Controls.AlroniaDataGridViewComboBoxEditingControl
    {
        /// <summary>
        /// Editor shown inside the drop-down. It is built once and reused for every edit of this
        /// control.
        /// </summary>
        private readonly CtrTimeFrame backingEditor;
        private readonly ToolStripDropDown _toolStripDropDown;
        /// <summary>
        /// Time frame being edited. It is null until one is set or confirmed, and null is shown as
        /// the select prompt.
        /// </summary>
        private ITimeFrame result;

        #region Constructor

        public DataGridViewTimeFrameEditingControl()
            : base()
        {
            // A one-pixel list keeps the built-in drop-down from covering the hosted editor.
            this.DropDownHeight  = 1;
            this.DropDownWidth = 1;
            this.DropDownStyle = ComboBoxStyle.DropDown;

            backingEditor = new CtrTimeFrame() { AutoSize = true};
            backingEditor.BorderStyle = BorderStyle.None;
            backingEditor.ControlFinished += new EventHandler<EventArgs<DialogResult>>(backingEditor_ControlFinished);

            // Margin and padding are cleared so the drop-down is sized to the editor alone.
            var tsControlHost = new ToolStripControlHost(backingEditor);
            tsControlHost.Margin = Padding.Empty;
            tsControlHost.Padding = Padding.Empty;
           
            _toolStripDropDown = new ToolStripDropDown();
            _toolStripDropDown.Margin = Padding.Empty;
            _toolStripDropDown.Padding = Padding.Empty;
            _toolStripDropDown.DropShadowEnabled = false;
            _toolStripDropDown.Items.Add(tsControlHost);

        }

        protected override void Dispose(bool disposing)
        {
            // The handler is unhooked so the editor no longer calls into a disposed control.
            this.backingEditor.ControlFinished -= backingEditor_ControlFinished;
            base.Dispose(disposing);
        }

        void backingEditor_ControlFinished(object sender, EventArgs<DialogResult> e)
        {
            if (e.Value == DialogResult.OK)
            {
                // result is set only on OK; a cancel leaves the earlier time frame in place while
                // the text shows the prompt.
                result = backingEditor.TimeFrame;
                this.Text = backingEditor.TimeFrame.DisplayName;
            }
            else
                this.Text = Strings.PleaseSelect;

            // The drop-down is closed in every case, so any finish of the editor ends the pop-up.
            _toolStripDropDown.Close(ToolStripDropDownCloseReason.AppFocusChange);
        }

        #endregion

        #region Properties

        internal void SetTimeFrame(ITimeFrame timeFrame)
        {
            // Only result changes here. The editor receives the value when
            // EditingControlFormattedValue is set.
            result = timeFrame;
        }

        // needed, to hide default dropdown-list
        private void HideDefaultDropDownList()
        {
            this.Items.Clear();
            this.Visible = false;
        }

        private void AdjustSizeToDropDown()
        {
            this.Width = _toolStripDropDown.Width;
            this.Height = _toolStripDropDown.Height;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Each time the control becomes visible, it is added back to the grid's editing panel.
            base.OnVisibleChanged(e);
            // Mono's grid has no editing panel (it throws) and hosts the editor itself.
            if (Visible && Type.GetType("Mono.Runtime") == null)
                this.DataGridView.EditingPanel.Controls.Add(this);
        }

        public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The prompt stands for "no time frame" here, and ConvertValue turns the prompt back
            // into null.
            if (result == null)
                return Strings.PleaseSelect;
            else
                return result.DisplayName;
        }

        public override object EditingControlFormattedValue
        {
            // The getter returns the ITimeFrame object, while GetEditingControlFormattedValue
            // returns its display string.
            get { return result; }
            set 
            {
                // The value may be a time frame or its display name, such as "5 Minute" or just
                // "Minute" for a value of 1. Text naming no time frame gives null, which is still
                // passed to the editor.
                result = value as ITimeFrame ?? DataGridViewTimeFrameCell.ConvertValue(value) as ITimeFrame;

                backingEditor.SetTimeFrame(result); 
            }
        }

        /// <summary>
        /// Handle the dropdown event and display a time frame editor
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDown(EventArgs e)
        {
            this.Update();

            // Location of the edited cell in grid coordinates, used as the anchor for the pop-up.
            Point positionOnTimeGrid = this.DataGridView.GetCellDisplayRectangle(this.OwningColumn.DisplayIndex, this.RowIndex, true).Location;
            
            // Place the dropdown control just below the DataGridViewComboBoxEditingControl
            Int32 intColumnHeight = this.DataGridView.ColumnHeadersVisible  ? this.DataGridView.ColumnHeadersHeight : 0;
            // A negative RowIndex means no row is being edited, so no row height is added.
            Int32 intRowHeight = (RowIndex >= 0) ? this.DataGridView.Rows[this.RowIndex].GetHeight(this.RowIndex) : 0;
            Point dropDownLocation = new Point(positionOnTimeGrid.X, positionOnTimeGrid.Y + intRowHeight + intColumnHeight);
            this._toolStripDropDown.Show(this, dropDownLocation);

            DataGridView dataGridView = (DataGridView)this.EditingControlDataGridView;
            // Without a grid, the pop-up stays open but the base handling and the dirty notice are
            // skipped.
            if (dataGridView == null)
                return;

            // Call the base class so the default handling occurs
            base.OnDropDown(e);

            // Make sure the DataGridView knows we're starting an edit.
            dataGridView.NotifyCurrentCellDirty(true);
        }
        #endregion
    }
}
