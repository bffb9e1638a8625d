/*
 * List entries that pair a fixed label with a changeable check flag, a separator flag and an
 * optional image; the generic subclass also carries a typed payload. The label is set once by the
 * constructor and returned by ToString, GetLabel, Text and DisplayValue, so list and combo
 * controls show it whichever member they read.
 */
using System.Drawing;

namespace ValbeZa.Controls
{
    #region CheckedListBoxItem

    public class CheckListBoxItem
    {
        #region fields

        /// <summary>
        /// Readonly, so relabelling an entry means creating a new item.
        /// </summary>
        private readonly string _label;
        private bool _isChecked;
        private bool _isSeparator;
        private Image _image;

        #endregion

        #region methods

        internal string GetLabel()
        {
            return _label;
        }

        /// <summary>
        /// A null text gives a null label, and ToString then returns null.
        /// </summary>
        public CheckListBoxItem(string text)
        {
            _label = text;
        }

        public override string ToString()
        {
            return _label;
        }

        #region events

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        /// <summary>
        /// The check state under the name the combo boxes read it by.
        /// </summary>
        public bool Checked
        {
            get { return IsChecked; }
            // Checked and IsChecked share one field, so a value set through either is seen by
            // both.
            set { IsChecked = value; }
        }

        /// <summary>
        /// The label, as the combo boxes read it.
        /// </summary>
        public string Text => _label;

        public string DisplayValue => _label;

        public bool IsSeparator
        {
            get { return _isSeparator; }
            set { _isSeparator = value; }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
        #endregion
        #endregion
    }

    #region CheckedListBoxItem<T>

    /// <summary>
    /// Item is fixed at construction, while the check, separator and image state stay on the base
    /// class and can change.
    /// </summary>
    public class CheckListBoxItem<T> : CheckListBoxItem
    {
        #region fields
        private readonly T _item;

        #endregion

        public CheckListBoxItem(string text, T item) : base(text)
        {
            _item = item;
        }

        #region events
        public T Item
        {
            get { return _item; }
        }
        #endregion
    }

    #endregion
    #endregion
}
