/*
 * A multi-select drop-down control: clicking it opens a popup with a search box and a grid of
 * checkable items, and it shows the checked items' texts joined by "; " in a label. _items holds
 * every item, _checkedItems the checked subset in the order it was checked, and _dgvClbi caches
 * the rows the virtual-mode grid reads. Grid edits, mouse presses, Backspace and SetItemCheck all
 * go through CheckItem or UncheckItem and then AdjustTextBox. While the popup is open, the parent
 * form's Deactivate, Move and LocationChanged handlers close it, and OnClosing detaches them
 * again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class CtlSocialComboBox : AlroniaBaseUserControl, INPaletteProvider
    {
        #region Members

        private readonly List<CheckListBoxItem> _items;
        /// <summary>
        /// Order of checking sets the order of texts in the label, not the order of _items.
        /// </summary>
        private readonly List<CheckListBoxItem> _checkedItems;
        /// <summary>
        /// Row index in the grid equals the index here. Each entry is {checked flag, text, item}.
        /// After a search it holds only matching items, so its indexes need not match _items.
        /// </summary>
        private readonly List<object[]> _dgvClbi;
        private bool _mouseIn;
        private bool _popupVisible;
        private NPalette _palette;
        private PaletteInheritance _paletteInheritance;

        private IContainer components;
        private NPopup nPopup1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;
        private AlignedWatermarkedTextBox m_nwWatermarkedTextBox1;
        private DataGridViewCheckBoxColumn colChecked;
        private DataGridViewImageColumn colImage;
        private AlroniaDataGridViewTextBoxColumn colText;
        private TableLayoutPanel tableLayoutPanel1;
        private AlroniaDataGridView m_nwDataGridView1;

        #endregion

        #region Events

        /// <summary>
        /// Raised only for user-driven changes (grid checkbox edits, mouse presses on a row,
        /// Backspace), not by AddItem or SetItemCheck.
        /// </summary>
        public event System.EventHandler<EventArgs<CheckListBoxItem>> CheckedChanged;
        public event System.EventHandler<System.EventArgs> PopupShowing;
        public event System.EventHandler<System.EventArgs> PopupHide;

        #endregion

        #region Constructor

        public CtlSocialComboBox()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            _items = new List<CheckListBoxItem>();
            _checkedItems = new List<CheckListBoxItem>();
            _dgvClbi = new List<object[]>();
        }

        #endregion

        #region Public Accessors

        public Size ImageSize
        {
            get { return Size.Empty; }
        }

        /// <summary>
        /// Always reports true and ignores assignments, so designers or callers cannot turn
        /// auto-sizing off.
        /// </summary>
        public override bool AutoSize
        {
            get { return true; }
            set { }
        }

        public IList<CheckListBoxItem> Items
        {
            get { return _items; }
        }

        public ICollection<CheckListBoxItem> CheckedItems
        {
            get { return _checkedItems; }
        }

        public NPalette Palette
        {
            get { return _palette; }
            set { ApplyPalette(value); }
        }

        public PaletteInheritance PaletteInheritance
        {
            get { return _paletteInheritance; }
            set { _paletteInheritance = value; }
        }

        public void ApplyPalette(NPalette palette)
        {
            _palette = palette;
            Invalidate();
        }

        public void AddItem(CheckListBoxItem item)
        {
            if (item == null) return;

            _items.Add(item);
            // An item that is already checked joins the checked list at once, and is never listed
            // twice there.
            if (item.Checked && !_checkedItems.Contains(item))
                _checkedItems.Add(item);

            // FillRows only appends rows for items that have none, so a filtered row set stays as
            // it is and the new item is appended even if it does not match the current search
            // text.
            FillRows();
            AdjustTextBox();
        }

        public void RemoveItem(CheckListBoxItem item)
        {
            if (item == null) return;

            _items.Remove(item);
            _checkedItems.Remove(item);
            // Slot 2 is typed object, so == compares references and removes only rows holding this
            // exact instance.
            _dgvClbi.RemoveAll(r => r[2] == item);

            // Shrinking RowCount makes the virtual grid drop the extra rows and read the others
            // again through CellValueNeeded.
            m_nwDataGridView1.RowCount = _dgvClbi.Count;
            AdjustTextBox();
        }

        public void RemoveRange(ICollection<CheckListBoxItem> items)
        {
            if (items == null) return;

            // Taking a copy first lets a caller pass this control's own CheckedItems: the removals
            // below would otherwise test membership against the same list they are removing from.
            items = new List<CheckListBoxItem>(items);
            _items.RemoveAll(x => items.Contains(x));
            _checkedItems.RemoveAll(x => items.Contains(x));
            _dgvClbi.RemoveAll(r => items.Contains((CheckListBoxItem)r[2]));

            m_nwDataGridView1.RowCount = _dgvClbi.Count;
            AdjustTextBox();
        }

        public void AddRange(IEnumerable<CheckListBoxItem> items)
        {
            if (items == null) return;

            // Each item goes through AddItem, so FillRows and AdjustTextBox run once per item.
            foreach (CheckListBoxItem item in items)
                AddItem(item);
        }

        public void ClearItems()
        {
            _items.Clear();
            _checkedItems.Clear();
            _dgvClbi.Clear();

            m_nwDataGridView1.RowCount = 0;
            AdjustTextBox();
        }

        /// <summary>
        /// Sets the item's flag, keeps the checked list and the row's checkbox cell in step, and
        /// refreshes the label without raising CheckedChanged.
        /// </summary>
        public void SetItemCheck(CheckListBoxItem item, bool isChecked)
        {
            if (item == null) return;

            item.Checked = isChecked;
            if (isChecked)
                CheckItem(item);
            else
                UncheckItem(item);

            AdjustTextBox();
        }

        #endregion

        #region Overrides

        protected override void OnLeave(System.EventArgs e)
        {
            // Moving focus out of the control closes the popup.
            OnClosing();
        }
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Keeps only the three columns built in InitializeComponent. FillRows then creates
            // rows for items added before the control loaded.
            m_nwDataGridView1.AutoGenerateColumns = false;
            FillRows();
        }

        #endregion

        #region Methods

        private void Control_Click(object sender, System.EventArgs e)
        {
            ShowPopup();
        }

        private void m_nwWatermarkedTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace in an empty search box unchecks the item at the grid's current row.
            // CheckedChanged handlers run after item.Checked is false but before the item leaves
            // CheckedItems and the label updates.
            if (e.KeyCode == Keys.Back)
            {
                if (m_nwDataGridView1.CurrentCell != null && m_nwWatermarkedTextBox1.Text.Length == 0)
                {
                    int index = m_nwDataGridView1.CurrentCell.RowIndex;
                    if (index < 0 || index >= _dgvClbi.Count) return;
                    object[] data = _dgvClbi[index];

                    if (data[2] != null)
                    {
                        CheckListBoxItem item = (CheckListBoxItem)data[2];
                        item.Checked = false;

                        if (CheckedChanged != null)
                            CheckedChanged(this, new EventArgs<CheckListBoxItem>(item));
                        RemoveOption(index);
                    }
                }
            }
        }
        private void m_nwDataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Column 0 reads the cached flag and column 2 the cached text. The image column (1) is
            // never given a value.
            if (e.RowIndex < 0 || e.RowIndex >= _dgvClbi.Count) return;
            object[] data = _dgvClbi[e.RowIndex];

            if (e.ColumnIndex == 0)
                e.Value = data[0];
            else if (e.ColumnIndex == 2)
                e.Value = data[1];
        }
        private void m_nwDataGridView1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only checkbox edits are stored. A value that is not a bool counts as false.
            if (e.RowIndex < 0 || e.RowIndex >= _dgvClbi.Count || e.ColumnIndex != 0) return;

            object[] data = _dgvClbi[e.RowIndex];
            data[0] = e.Value is bool && (bool)e.Value;

            CheckListBoxItem item = (CheckListBoxItem)data[2];
            item.Checked = (bool)data[0];

            if (item.Checked)
                CheckItem(item);
            else
                UncheckItem(item);

            AdjustTextBox();
            if (CheckedChanged != null)
                CheckedChanged(this, new EventArgs<CheckListBoxItem>(item));
        }

        /// <summary>
        /// Toggles the selected row on any mouse press outside the checkbox column, where
        /// CellValuePushed applies the click.
        /// </summary>
        private void m_nwDataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Presses on the checkbox column are left to the grid's own edit, which arrives
            // through CellValuePushed.
            if (m_nwDataGridView1.HitTest(e.X, e.Y).ColumnIndex == 0) return;
            if (m_nwDataGridView1.SelectedCells.Count > 0)
            {
                int index = m_nwDataGridView1.SelectedCells[0].RowIndex;
                if (index < 0 || index >= _dgvClbi.Count) return;
                object[] data = _dgvClbi[index];
                if (data == null) return;

                if (data[2] != null)
                {
                    CheckListBoxItem item = (CheckListBoxItem)data[2];
                    item.Checked = !item.Checked;

                    if (item.Checked)
                        CheckItem(item);
                    else
                        UncheckItem(item);

                    AdjustTextBox();
                    if (CheckedChanged != null)
                        CheckedChanged(this, new EventArgs<CheckListBoxItem>(item));

                    // Clears the last space-separated word of the search text. Replace removes
                    // every occurrence of it: "ab cab ab" gives " c ". The text change runs
                    // SearchItem again and rebuilds the rows.
                    string lastWord = m_nwWatermarkedTextBox1.Text.Split(' ').Last();
                    if (lastWord.Length > 0)
                        m_nwWatermarkedTextBox1.Text = m_nwWatermarkedTextBox1.Text.Replace(lastWord, string.Empty);
                    m_nwWatermarkedTextBox1.Focus();
                }
            }
        }
        private void AlroniaBaseUserControl_MouseEnter(object sender, System.EventArgs e) => ConfigureBorderColors(true);
        private void AlroniaBaseUserControl_MouseLeave(object sender, System.EventArgs e) => ConfigureBorderColors(false);

        private void NPopup1_PopupMouseEnter(object sender, System.EventArgs e) => ConfigureBorderColors(true);
        private void NPopup1_PopupMouseLeave(object sender, System.EventArgs e) => ConfigureBorderColors(false);

        private void m_nwWatermarkedTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            SearchItem(m_nwWatermarkedTextBox1.Text);
        }

        private void CloseDropUp(object sender, System.EventArgs e)
        {
            OnClosing();
        }

        private void ConfigureBorderColors(bool highlighted)
        {
            _mouseIn = highlighted;
            // Light blue while the pointer is over the control or popup, white otherwise.
            BackColor = highlighted ? Color.FromArgb(233, 243, 250) : Color.White;
            Invalidate();
        }

        /// <summary>
        /// The index refers to the current, possibly filtered, row cache, not to Items.
        /// </summary>
        private void RemoveOption(int index)
        {
            if (index < 0 || index >= _dgvClbi.Count) return;

            CheckListBoxItem item = (CheckListBoxItem)_dgvClbi[index][2];
            UncheckItem(item);
            AdjustTextBox();
        }

        private void OnClosing()
        {
            // Deactivate, Move and LocationChanged can all fire for one form change. This guard
            // makes only the first of them close the popup and raise PopupHide.
            if (!_popupVisible) return;

            _popupVisible = false;
            nPopup1.Visible = false;
            DetachFormHandlers(FindParentForm(this));

            PopupHide?.Invoke(this, System.EventArgs.Empty);
        }

        #endregion

        #region Internals

        private void SetRowChecked(int index, bool isChecked)
        {
            // FindIndex returns -1 for an item filtered out of the grid. That index is ignored
            // here, so only the item and the checked list change.
            if (index < 0 || index >= _dgvClbi.Count) return;

            _dgvClbi[index][0] = isChecked;
            // Marking the cell dirty and calling UpdateCellValue makes the grid read the checkbox
            // again from the cache through CellValueNeeded.
            m_nwDataGridView1.NotifyCurrentCellDirty(true);
            m_nwDataGridView1.UpdateCellValue(0, index);
        }

        private void CheckItem(CheckListBoxItem item)
        {
            if (!_checkedItems.Contains(item))
                _checkedItems.Add(item);

            SetRowChecked(_dgvClbi.FindIndex(q => q[2] == item), true);
        }

        private void UncheckItem(CheckListBoxItem item)
        {
            _checkedItems.Remove(item);

            SetRowChecked(_dgvClbi.FindIndex(q => q[2] == item), false);
        }

        private void AdjustTextBox()
        {
            // Checked "A" then "B" gives "A; B". With nothing checked the label is empty.
            string s = CheckedItems.Count > 0 ? string.Join("; ", CheckedItems.Select(x => x.Text).ToArray()) : "";

            SuspendLayout();
            label1.Text = s;
            ResumeLayout(true);
        }

        private void FillRows()
        {
            // An empty cache is filled from all Items in order. Otherwise only items with no row
            // (compared by reference) are appended at the end.
            if (_dgvClbi.Count == 0)
                for (int i = 0; i < Items.Count; i++)
                    _dgvClbi.Add(new object[3] { Items[i].Checked, Items[i].Text, Items[i] });
            else
                foreach (var x in Items)
                    if (!_dgvClbi.Any(r => (CheckListBoxItem)r[2] == x))
                        _dgvClbi.Add(new object[3] { x.Checked, x.Text, x });

            m_nwDataGridView1.RowCount = _dgvClbi.Count;
        }

        private void SearchItem(string searchText)
        {
            // Rows are rebuilt from each item's current Checked flag, so checkboxes stay correct
            // across searches.
            _dgvClbi.Clear();

            foreach (CheckListBoxItem i in Items)
                if (string.IsNullOrEmpty(searchText) || (i.Text != null && i.Text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0))
                    _dgvClbi.Add(new object[3] { i.Checked, i.Text, i });

            m_nwDataGridView1.RowCount = _dgvClbi.Count;
            m_nwDataGridView1.Invalidate();

            AdjustPopupHeight();
        }

        private void AdjustPopupHeight()
        {
            m_nwDataGridView1.SuspendLayout();

            // Height comes from the total Items count, not the filtered rows. Up to 4 items get 22
            // px each, more get 17 px capped at 4 rows. So 3 items add 66 px and 10 items add 68
            // px, while 4 items add 88 px.
            int h = (Items.Count <= 4) ? 22 : 17;
            int hB = (Items.Count <= 4) ? Items.Count : 4;

            nPopup1.Height = m_nwWatermarkedTextBox1.Height + hB * h;

            m_nwDataGridView1.ResumeLayout(false);
        }

        private void ShowPopup()
        {
            if (!_popupVisible)
            {
                _popupVisible = true;

                NShowPopupArgs ps = new NShowPopupArgs();
                ps.AnimationType = NAnimationType.Slide;
                ps.AnimationDuration = 200;

                // Opens just below the control with a 200 ms slide, then sets the height.
                nPopup1.ShowPopup(this, 0, Height, ps);

                AdjustPopupHeight();
                // Handlers are attached on each opening and detached on each close, so they do not
                // pile up.
                AttachFormHandlers();

                if (PopupShowing != null)
                    PopupShowing(this, System.EventArgs.Empty);
            }
        }

        private static Control FindParentForm(Control control)
        {
            // Walks up the Parent chain. Returns null when the control is not hosted on a Form.
            while (null != control && !(control is Form))
                control = control.Parent;

            return control;
        }

        private void AttachFormHandlers()
        {
            Form f = FindParentForm(this) as Form;
            if (null != f)
            {
                f.Deactivate += CloseDropUp;
                f.Move += CloseDropUp;
                f.LocationChanged += CloseDropUp;
            }
        }

        private void DetachFormHandlers(Control form)
        {
            Form f = form as Form;
            if (null != f)
            {
                f.Deactivate -= CloseDropUp;
                f.Move -= CloseDropUp;
                f.LocationChanged -= CloseDropUp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            // Form event delegates reference this control, so they are removed here in case the
            // popup is still open.
            DetachFormHandlers(FindParentForm(this));

            base.Dispose(disposing);
        }

        /// <summary>
        /// The order checkbox, image, text fixes the column indexes 0, 1 and 2 used by the cell
        /// handlers. The control, the panel and the label each open the popup on click.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            nPopup1 = new NPopup();
            tableLayoutPanel1 = new TableLayoutPanel();
            m_nwWatermarkedTextBox1 = new AlignedWatermarkedTextBox();
            m_nwDataGridView1 = new AlroniaDataGridView();
            colChecked = new DataGridViewCheckBoxColumn();
            colImage = new DataGridViewImageColumn();
            colText = new AlroniaDataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            label1 = new Label();

            SuspendLayout();

            colChecked.Width = 22;
            colImage.Width = 22;
            colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colText.ReadOnly = true;

            m_nwDataGridView1.VirtualMode = true;
            m_nwDataGridView1.AllowUserToAddRows = false;
            m_nwDataGridView1.ColumnHeadersVisible = false;
            m_nwDataGridView1.RowHeadersVisible = false;
            m_nwDataGridView1.Dock = DockStyle.Fill;
            m_nwDataGridView1.Columns.AddRange(new DataGridViewColumn[] { colChecked, colImage, colText });
            m_nwDataGridView1.CellValueNeeded += m_nwDataGridView1_CellValueNeeded;
            m_nwDataGridView1.CellValuePushed += m_nwDataGridView1_CellValuePushed;
            m_nwDataGridView1.MouseDown += m_nwDataGridView1_MouseDown;

            m_nwWatermarkedTextBox1.Dock = DockStyle.Fill;
            m_nwWatermarkedTextBox1.KeyDown += m_nwWatermarkedTextBox1_KeyDown;
            m_nwWatermarkedTextBox1.TextChanged += m_nwWatermarkedTextBox1_TextChanged;

            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Controls.Add(m_nwWatermarkedTextBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(m_nwDataGridView1, 0, 1);

            nPopup1.Controls.Add(tableLayoutPanel1);
            nPopup1.MouseEnter += NPopup1_PopupMouseEnter;
            nPopup1.MouseLeave += NPopup1_PopupMouseLeave;

            label1.AutoSize = true;
            label1.Click += Control_Click;

            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Click += Control_Click;

            Controls.Add(flowLayoutPanel1);
            MouseEnter += AlroniaBaseUserControl_MouseEnter;
            MouseLeave += AlroniaBaseUserControl_MouseLeave;
            Click += Control_Click;

            ResumeLayout(false);
        }

        #endregion
    }
}
