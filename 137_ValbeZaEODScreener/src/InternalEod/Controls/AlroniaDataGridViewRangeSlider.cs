using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    /// <summary>
    /// Range slider hosted as a DataGridView editing control; the formatted value is held in
    /// cachedValue rather than derived from the slider's selection.
    /// </summary>
    public class AlroniaDataGridViewRangeSlider : AlroniaRangeSlider, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private object cachedValue;
        private int rowIndex;
        private bool isDirty;
        private readonly Cursor handCursor;
        private readonly bool hoverCursor;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlroniaDataGridViewRangeSlider"/> class.
        /// </summary>
        public AlroniaDataGridViewRangeSlider()
        {
            InitializeComponent();

            // initialize hover cursor
            hoverCursor = true;
            handCursor = Cursors.Hand;
        }

        #region " IDataGridViewEditingControl Members "

        /// <summary>
        /// Applies the cell style to editing control.
        /// </summary>
        /// <param name="dataGridViewCellStyle">The data grid view cell style.</param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {

        }

        /// <summary>
        /// Edits the control wants input key.
        /// </summary>
        /// <param name="keyData">The key data.</param>
        /// <param name="dataGridViewWantsInputKey">if set to <c>true</c> [data grid view wants input key].</param>
        /// <returns>
        /// <c>true</c> if [is input key] [the specified key data]; otherwise, <c>false</c>.
        /// </returns>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Only the arrow keys are claimed by the control, so Tab, Enter and Escape still reach
            // the grid for navigation and ending the edit.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets the editing control formatted value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // Returns whatever was last assigned through EditingControlFormattedValue; moving the
            // thumbs does not change it.
            return cachedValue;
        }

        /// <summary>
        /// Prepares the editing control for edit.
        /// </summary>
        /// <param name="selectAll">if set to <c>true</c> [select all].</param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {

        }

        /// <summary>
        /// Gets or sets the editing control data grid view.
        /// </summary>
        /// <value>The editing control data grid view.</value>
        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        /// <summary>
        /// Gets or sets the editing control formatted value.
        /// </summary>
        /// <value>The editing control formatted value.</value>
        public object EditingControlFormattedValue
        {
            get { return cachedValue; }
            set { cachedValue = value; }
        }

        /// <summary>
        /// Gets or sets the index of the editing control row.
        /// </summary>
        /// <value>The index of the editing control row.</value>
        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [editing control value changed].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [editing control value changed]; otherwise, <c>false</c>.
        /// </value>
        public bool EditingControlValueChanged
        {
            // Nothing in this class sets the flag itself; it stays false until the grid or a
            // caller assigns it.
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Gets the editing panel cursor.
        /// </summary>
        /// <value>The editing panel cursor.</value>
        public Cursor EditingPanelCursor
        {
            // The hover cursor is fixed to Cursors.Hand in the constructor.
            get { return handCursor; }
        }

        /// <summary>
        /// Gets a value indicating whether [reposition editing control on value change].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [reposition editing control on value change]; otherwise, <c>false</c>.
        /// </value>
        public bool RepositionEditingControlOnValueChange
        {
            // Returning true lets the grid re-layout the editing control after every value change.
            get { return true; }
        }

        /// <summary>
        /// Notifies the data grid view of value change.
        /// </summary>
        internal void NotifyDataGridViewOfValueChange()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
