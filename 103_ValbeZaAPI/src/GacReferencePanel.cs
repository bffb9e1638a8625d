/*
 * Lists the assemblies in the global assembly cache folders in a sortable, filterable list view
 * and hands the selected ones to the select-reference dialog. OnLoad scans the cache once into
 * _items. The filter box rebuilds _filteredItems from _items and refills the list. Column clicks
 * change the shared comparer and re-sort. A double-click on a row, or a call to AddReference,
 * sends each selected row's name, file path and parsed assembly name to the dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.ScriptControl;

#endregion

namespace ValbeZa.API
{
    public sealed class GacReferencePanel : UserControl, IReferencePanel
    {
        #region Fields

        private readonly NListView _listView;
        private readonly CheckBox _checkBox;
        private readonly ISelectReferenceDialog _selectDialog;
        private readonly MyListViewItemComparer _comparer;
        private ListViewItem[] _items;
        private ListViewItem[] _filteredItems;

        #endregion

        #region Constructor

        public GacReferencePanel(ISelectReferenceDialog selectDialog)
        {
            _selectDialog = selectDialog;
            _comparer = new MyListViewItemComparer();
            // The same comparer instance is kept in _comparer, so _EntryColumnClick can change its
            // column before calling Sort.
            _listView = new NListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, ListViewItemSorter = _comparer };
            _listView.Columns.Add("Name", 260);
            _listView.Columns.Add("Version", 90);
            _listView.Columns.Add("Public key", 130);
            _listView.Columns.Add("Location", 400);
            _listView.ColumnClick += _EntryColumnClick;
            _listView.DoubleClick += (s, e) => AddReference();
            var filter = new TextBox { Dock = DockStyle.Top, Name = "Filter" };
            filter.TextChanged += _EntryFilterTextChanged;
            // Order matters for docking: WinForms docks from the last-added control backward. The
            // filter therefore takes the top strip first, and the Fill list view gets the
            // remaining space.
            Controls.Add(_listView);
            Controls.Add(filter);
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The cache is scanned once per load. Filtering only reselects from this array and
            // never touches the disk again.
            _items = ConvertToListViewItems().ToArray();
            // Until the filter text changes, every scanned assembly is shown.
            _filteredItems = _items;
            BuildListView();
        }

        private void _EntryColumnClick(object sender, ColumnClickEventArgs e)
        {
            _comparer.Column = e.Column;
            _listView.Sort();
        }

        public void AddReference()
        {
            // SubItems[3] is the Location column, which holds the dll path. Tag carries the
            // GacAssemblyName built during the scan.
            foreach (ListViewItem item in _listView.SelectedItems)
                _selectDialog.AddReference(ReferenceType.Gac, item.Text, item.SubItems[3].Text, item.Tag);
        }

        private void BuildListView()
        {
            // BeginUpdate and EndUpdate suppress redrawing while the list is cleared and refilled,
            // so it repaints once.
            _listView.BeginUpdate();
            _listView.Items.Clear();
            _listView.Items.AddRange(_filteredItems);
            _listView.EndUpdate();
        }

        /// <summary>
        /// The assemblies of the global assembly cache: Name/Version__PublicKeyToken/Name.dll under the runtime's cache
        /// folder (Mono's gac beside its profiles, the framework's GAC_MSIL, GAC_32 and GAC_64).
        /// </summary>
        private static List<ListViewItem> ConvertToListViewItems()
        {
            // Two GetDirectoryName calls step from the core library's file up to its grandparent
            // folder, where the gac folder is looked for.
            var runtime = Path.GetDirectoryName(Path.GetDirectoryName(typeof(object).Assembly.Location));
            var windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            // Missing roots are dropped by Directory.Exists; if none exist, the scan returns an
            // empty list.
            var roots = new[] { Path.Combine(runtime, "gac") }
                .Concat(new[] { "GAC_MSIL", "GAC_32", "GAC_64" }.Select(g => Path.Combine(windows, "Microsoft.NET", "assembly", g)))
                .Where(Directory.Exists);
            var items = new List<ListViewItem>();
            foreach (var nameDir in roots.SelectMany(Directory.GetDirectories))
                foreach (var versionDir in Directory.GetDirectories(nameDir))
                {
                    var file = Path.Combine(versionDir, Path.GetFileName(nameDir) + ".dll");
                    var parts = Path.GetFileName(versionDir).Split(new[] { "__" }, StringSplitOptions.None);
                    if (!File.Exists(file) || parts.Length != 2)
                        continue;
                    var name = new GacAssemblyName(Path.GetFileName(nameDir) + ", Version=" + parts[0].Replace("v4.0_", "") + ", PublicKeyToken=" + parts[1]);
                    items.Add(new ListViewItem(new[] { name.Name, name.Version, name.PublicKey, file }) { Tag = name });
                }
            return items;
        }

        #region IReferencePanel Members

        /// <summary>
        /// The explicit interface member forwards to the public AddReference, so both routes add
        /// the same selection.
        /// </summary>
        void IReferencePanel.AddReference()
        {
            AddReference();
        }

        #endregion

        /// <summary>
        /// Shows the assemblies whose name holds the filter text, case aside.
        /// </summary>
        private void _EntryFilterTextChanged(object sender, EventArgs e)
        {
            // Trimming keeps leading or trailing spaces from blocking matches.
            var text = ((Control)sender).Text.Trim();
            // IndexOf with OrdinalIgnoreCase matches the text anywhere in the item's Name column,
            // so "xml" finds System.Xml.
            _filteredItems = _items.Where(i => i.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
            BuildListView();
        }

        private void _SearchHintTextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Class

        private class MyListViewItemComparer : System.Collections.IComparer
        {
            /// <summary>
            /// col starts at 0, so the first click on column 0 counts as a repeat and reverses that
            /// column.
            /// </summary>
            private int col = 0;
            private bool lastReverse = false;

            public int Column
            {
                private get { return col; }
                set
                {
                    // A second click on the same column reverses its order.
                    lastReverse = value == col && !lastReverse;
                    col = value;
                }
            }

            public int Compare(object x, object y)
            {
                // Cells are compared as text, ordinal and case-insensitive, so versions sort
                // lexically: "10.0" comes before "9.0".
                var result = string.Compare(((ListViewItem)x).SubItems[Column].Text, ((ListViewItem)y).SubItems[Column].Text, StringComparison.OrdinalIgnoreCase);
                // Negating the result flips the order without a second comparison.
                return lastReverse ? -result : result;
            }
        }

        #endregion
    }
}
