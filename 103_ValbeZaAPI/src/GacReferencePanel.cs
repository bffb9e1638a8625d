#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ValbeZa.API
{
    public sealed class GacReferencePanel : UserControl, IReferencePanel
    {
        #region Fields

        /// <summary>
        /// The list, check box, dialog and comparer are readonly and so are assigned only in the
        /// constructor.
        /// </summary>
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
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
        }

        private void _EntryColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        /// <summary>
        /// AddReference exists twice. Calls on a GacReferencePanel reference run this body, and
        /// calls through IReferencePanel run the explicit one below, so the caller's static type
        /// decides which runs.
        /// </summary>
        public void AddReference()
        {
        }

        private void BuildListView()
        {
        }

        private static List<ListViewItem> ConvertToListViewItems()
        {
            return null;
        }

        #region IReferencePanel Members

        /// <summary>
        /// Reached only when the panel is used as an IReferencePanel.
        /// </summary>
        void IReferencePanel.AddReference()
        {
        }

        #endregion

        private void _EntryFilterTextChanged(object sender, EventArgs e)
        {
        }

        private void _SearchHintTextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Class

        /// <summary>
        /// Non-generic IComparer, the form ListView.ListViewItemSorter accepts.
        /// </summary>
        private class MyListViewItemComparer : System.Collections.IComparer
        {
            private int col = 0;
            private bool lastReverse = false;

            /// <summary>
            /// The getter is private, so outside code can set the sort column but only the comparer
            /// itself reads it.
            /// </summary>
            public int Column
            {
                private get { return 0; }
                set { }
            }

            public int Compare(object x, object y)
            {
                return 0;
            }
        }

        #endregion
    }
}
