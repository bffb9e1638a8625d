/*
 * Provides a drop-down of checkable items whose text box both filters the list and shows the
 * checked items. Typing in the text box rebuilds `_filteredItems` from `_items`, and
 * `ShowListView` sizes a virtual-mode list and shows it in a popup under the text box. The list
 * fetches its rows on demand from `_filteredItems`. A check toggle flows back through
 * `OnItemCheckChanged` into the shared `CheckListBoxItem`. `DisplayMemberChanged` then rewrites
 * `Text`, which lands in the text box and so triggers filtering again. `_listShown` follows the
 * popup's open and close events so the button does not reopen a visible list.
 */
using System;
using System.Windows.Forms;
using Nevron.Drawing;
using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Collections.Generic;
using ValbeZa.Plugins;
using Cursors = System.Windows.Forms.Cursors;
using Point = System.Drawing.Point;
using System.Linq;
using Size = System.Drawing.Size;

namespace ValbeZa.Controls
{
    public class CtlCheckComboBox : UserControl
    {
        /// <summary>
        /// Holds every item in the order added; it is the source for both filtering and the
        /// displayed text.
        /// </summary>
        private readonly List<CheckListBoxItem> _items = new List<CheckListBoxItem>();
        /// <summary>
        /// Holds the rows currently offered, rebuilt on each filter; each row's `Tag` holds its
        /// `CheckListBoxItem` and its index is the virtual row index.
        /// </summary>
        private readonly List<ListViewItem> _filteredItems = new List<ListViewItem>();
        /// <summary>
        /// In virtual mode the list keeps no rows of its own: `ItemCount` sets how many exist, and
        /// `RetrieveVirtualItem` supplies each one.
        /// </summary>
        private readonly NListView _listView = new NListView
        {
            AlternatingRowColor = Color.FromArgb(239, 239, 239),
            BorderColor = Color.FromArgb(191, 213, 234),
            VirtualMode = true, HoveredRowBackColor = Color.FromArgb(238, 238, 238),
            SelectedRowBackColor = Color.FromArgb(204, 232, 255),
            SelectedRowForeColor = Color.FromArgb(0),
            HorizontalScrollBarMode = NScrollBarMode.Disabled
        };
        /// <summary>
        /// Set by `ShowListView` and the popup's `Opened` event, and cleared by `Closed`.
        /// </summary>
        private bool _listShown;
        private EventHandler<Plugins.EventArgs<CheckListBoxItem>> _onCheckedChanged;
        private EventHandler<EventArgs> _onPopupShowing;
        private EventHandler<EventArgs> _onPopupHide;
        /// <summary>
        /// Must equal the ", " joiner in `DisplayMemberChanged`, so the text-changed handler can
        /// recognise the control's own text and show the full list.
        /// </summary>
        private static readonly string[] Separator = { ", " };
        private System.ComponentModel.IContainer components;
        private NPopup _popup;
        private NTextBox _textBox;
        private NButton _button;

        public CtlCheckComboBox()
        {
            InitializeComponent();
            InitializeItems();
        }

        public event EventHandler<Plugins.EventArgs<CheckListBoxItem>> CheckedChanged
        {
            add { _onCheckedChanged += value; }
            remove { _onCheckedChanged -= value; }
        }
        public event EventHandler<EventArgs> PopupShowing
        {
            add { _onPopupShowing += value; }
            remove { _onPopupShowing -= value; }
        }
        public event EventHandler<EventArgs> PopupHide
        {
            add { _onPopupHide += value; }
            remove { _onPopupHide -= value; }
        }

        protected NListView ListViewItemControl { get { return _listView; } }

        private void ListViewItemControlOnDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The focus rectangle is drawn for a selected row, or for every row when the list has
            // exactly one row.
            if (ListViewItemControl.Items.Count == 1 || (e.Item != null && e.Item.Selected))
            {
                e.DrawFocusRectangle();
            }
        }

        private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // A new `ListViewItem` is built on every request; its `Tag` still refers to the shared
            // `CheckListBoxItem`.
            var item = _filteredItems.ElementAtOrDefault(e.ItemIndex);
            e.Item = new ListViewItem { Text = item.Text, Checked = item.Checked, Tag = item.Tag };
        }

        private void OnItemClick(object sender, MouseEventArgs e)
        {
            // Flips the check of the row under the pointer; clicks that hit no row do nothing.
            var item = (ListViewItem)ListViewItemControl.GetItemAt(e.Location);
            if (item != null)
            {
                item.Checked = !item.Checked;
            }
        }

        private void OnItemMouseDown(object sender, MouseEventArgs e)
        {
            var listViewItem = (ListViewItem)ListViewItemControl.GetItemAt(e.Location);
            if (listViewItem != null)
            {
                listViewItem.ForeColor = Color.FromArgb(255, 255, 255);
            }
        }

        private void OnItemCheckChanged(Int32 itemIndex)
        {
            // `itemIndex` indexes the filtered rows, not `_items`.
            CheckListBoxItem item = _filteredItems[itemIndex].Tag as CheckListBoxItem;
            if (item == null)
                return;
            // The model flips only when it disagrees with the row, so a repeated notice for the
            // same state cannot toggle twice. The text is then rewritten and `CheckedChanged`
            // receives the model item.
            if (item.Checked != _listView.VirtualListItems[itemIndex].Checked)
            {
                item.Checked = !item.Checked;
                DisplayMemberChanged();
                if (_onCheckedChanged != null) _onCheckedChanged(this, new Plugins.EventArgs<CheckListBoxItem>(item));
            }
        }

        public void ClearItems()
        {
            // Unchecks every item but keeps all of them; `ItemCount` 0 empties the visible list,
            // and `Text` is not rewritten here.
            foreach (var item in _items)
            {
                item.Checked = false;
            }

            _listView.ItemCount = 0;
        }

        /// <summary>
        /// Checks or unchecks provided item and refreshes its visible state
        /// if it is found in listview
        /// </summary>
        public void SetItemCheck(CheckListBoxItem item, Boolean @checked)
        {
            if (item != null)
            {
                item.Checked = @checked;
                // Rows are matched by reference on `Tag`; an item that is filtered out only has
                // its model state changed.
                var listViewItem = _listView.VirtualListItems.FirstOrDefault(i => ReferenceEquals(i.Tag, item));
                if (listViewItem != null)
                    listViewItem.Checked = @checked;
            }

            // The text is rewritten even when `item` is null.
            DisplayMemberChanged();
        }

        private void FilterItems(string text)
        {
            // `Split()` with no arguments splits on whitespace. Every keyword must occur in the
            // row text. Doubled spaces give an empty keyword, which `IndexOf` finds at 0, so that
            // keyword matches every row.
            var keywords = text.Split();
            _filteredItems.Clear();
            _filteredItems.AddRange(_items.Select(i => new ListViewItem { Text = i.DisplayValue, Checked = i.Checked, Tag = i }).Where(i => keywords.Select(k => i.Text.IndexOf(k, StringComparison.InvariantCultureIgnoreCase)).All(idx => idx >= 0)));
            ShowListView();
        }

        private void ShowListView()
        {
            int count = _filteredItems.Count;
            _listView.ItemCount = count;
            // Height is a 25-pixel allowance plus the rows, capped at 200. For example, with
            // `ItemHeight` 20, 3 rows give 85 and 15 rows give 225.
            Size listViewSize = new Size(_listView.Width, 25 + Math.Min(_listView.ItemHeight * count, 200));

            _listView.Size = listViewSize;
            // A new `PopupControl` is made on each call and the list view is moved into it. The
            // popup content is cleared first so only this host remains.
            PopupControl popupControl = new PopupControl();
            popupControl.Controls.Add(_listView);
            popupControl.Size = listViewSize;
            _listView.Focus();

            if (_onPopupShowing != null) _onPopupShowing(this, EventArgs.Empty);

            _popup.ArrowBounds = Rectangle.Empty;
            _popup.PlacementBounds = new Rectangle(0, 0, _textBox.Width, _textBox.Height);
            _popup.PopupSize = listViewSize;
            _popup.Content.RemoveChildren();
            _popup.Content.AppendChild(popupControl);

            // The popup's screen position is the text box's bottom-left corner, one pixel lower.
            _popup.Show(_textBox, _textBox.ClientToScreen(new Point(0, _textBox.Height)).X, _textBox.ClientToScreen(new Point(0, _textBox.Height)).Y + 1);
            _listShown = true;
        }

        private void NTextBox1TextChanged(object sender, EventArgs e)
        {
            string value = _textBox.Text;
            // An empty text, "*" or the text of the checked items shows all items. "*" is also the
            // text written when every item is checked, so the full list is offered again. Otherwise
            // whitespace-separated keywords must all appear in DisplayValue, ignoring case.
            string checkedText = string.Join(Separator[0], _items.Where(i => i.Checked).Select(i => i.DisplayValue));
            List<CheckListBoxItem> tempItems = value == "" || value == "*" || value == checkedText ? _items.ToList() : _items.Where(i => value.Split().Select(v => i.DisplayValue.IndexOf(v, StringComparison.InvariantCultureIgnoreCase)).All(index => index >= 0)).ToList();

            // Rows are rebuilt from the model's `Checked` values, so check states survive
            // refiltering.
            _filteredItems.Clear();
            _filteredItems.AddRange(tempItems.Select(CreateListViewItem));

            ShowListView();
        }

        private static ListViewItem CreateListViewItem(CheckListBoxItem item)
        {
            return new ListViewItem { Text = item.DisplayValue, Checked = item.Checked, Tag = item };
        }

        private void NTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow moves focus into the list only when it has rows.
            if (e.KeyData == Keys.Down && _filteredItems.Count > 0)
            {
                _listView.Focus();
            }
        }
        private void OnNTextBoxGotFocus(object sender, EventArgs e)
        {
            // Focus reopens the list only if the last filter left rows.
            if (_filteredItems.Count > 0)
            {
                ShowListView();
            }
        }

        private void OnPopupShown(object sender, EventArgs e)
        {
            _listShown = true;
        }

        private void OnPopupHide(object sender, EventArgs e)
        {
            _listShown = false;
            if (_onPopupHide != null) _onPopupHide(this, EventArgs.Empty);
        }

        private void NButton1Click(object sender, EventArgs e)
        {
            if (!_listShown)
            {
                if (_onPopupShowing != null) _onPopupShowing(this, EventArgs.Empty);
                ShowListView();
            }
        }

        private static Control GetParentForm(Control control)
        {
            // Walks up the parent chain; returns null when no ancestor is a `Form`.
            while (control != null && !(control is Form))
            {
                control = control.Parent;
            }
            return control;
        }

        protected override void OnLeave(EventArgs e)
        {
            _popup.Hide();
            base.OnLeave(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // In the designer, the containing form's `AcceptButton` is cleared.
            if (DesignMode)
            {
                var form = GetParentForm(this) as Form;
                if (form != null)
                {
                    form.AcceptButton = null;
                }
            }
            base.OnLoad(e);
        }

        private void InitializeItems()
        {
            _listView.DrawItem += ListViewItemControlOnDrawItem;
            _listView.RetrieveVirtualItem += OnRetrieveVirtualItem;
            _listView.MouseClick += OnItemClick;
            _listView.MouseDown += OnItemMouseDown;
            // The event carries only a row index; `OnItemCheckChanged` finds the item through
            // `_filteredItems`.
            _listView.ItemCheckChange += (o, args) => OnItemCheckChanged(args.ItemIndex);
        }

        public IList<CheckListBoxItem> Items { get { return _items; } }

        public void AddItem(CheckListBoxItem item)
        {
            _items.Add(item);
            // Writing `Text` reaches the text box and so reruns filtering.
            DisplayMemberChanged();
        }

        private void DisplayMemberChanged()
        {
            // Items A, B, C with A and C checked give "A, C"; all checked gives "*", and so does
            // an empty item list, since `All` is true on empty.
            Text = _items.All(i => i.Checked) ? "*" : string.Join(", ", _items.Where(i => i.Checked).Select(i => i.DisplayValue));
        }

        private int HighestTextLengthInItems()
        {
            // Returns 0 when no rows are shown.
            if (_filteredItems.Count == 0) return 0;
            int i = _filteredItems.Select(x => x.Text.Length).Max();
            return i;
        }

        private SizeF HighestTextRectInItems()
        {
            // Needs at least one filtered row, since `First` throws on empty. It measures the row
            // with the most characters, bounded by the screen size.
            SizeF sizeF = TextRenderer.MeasureText(
              _filteredItems.OrderByDescending(i => i.Text.Length).First().Text,
              _listView.Font,
              new Size(Screen.FromControl(this).Bounds.Width, Screen.FromControl(this).Bounds.Height), TextFormatFlags.ExpandTabs);
            return sizeF;
        }

        public void AddRange(IEnumerable<CheckListBoxItem> items)
        {
            _items.AddRange(items);
            DisplayMemberChanged();
        }

        /// <summary>
        /// Reading or writing `Text` goes straight to the text box, so writes take the text-changed
        /// path.
        /// </summary>
        public override string Text { get { return _textBox.Text; } set { _textBox.Text = value; } }

        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <value>The control.</value>
        public NTextBox Editor { get { return _textBox; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button docks right at 20 pixels wide, the text box fills the rest, and the popup's
        /// open and close events keep `_listShown` current.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _popup = new NPopup();
            _textBox = new NTextBox();
            _button = new NButton();
            SuspendLayout();
            //
            // _textBox
            //
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += NTextBox1TextChanged;
            _textBox.KeyDown += NTextBoxKeyDown;
            _textBox.GotFocus += OnNTextBoxGotFocus;
            //
            // _button
            //
            _button.Dock = DockStyle.Right;
            _button.Width = 20;
            _button.Click += NButton1Click;
            //
            // _popup
            //
            _popup.Opened += OnPopupShown;
            _popup.Closed += OnPopupHide;
            //
            // CtlCheckComboBox
            //
            Controls.Add(_textBox);
            Controls.Add(_button);
            ResumeLayout(false);
        }
    }
}
