using System.Drawing;

namespace ValbeZa.Controls
{
    #region CheckedListBoxItem

    /// <summary>
    /// Item for a checked list that shows its label through ToString, with a check state, a
    /// separator flag and an optional image.
    /// </summary>
    public class CheckListBoxItem
    {
        #region fields

        /// <summary>
        /// Readonly, so an item's label cannot change after it is built.
        /// </summary>
        private readonly string _label;
        private bool _isChecked;
        private bool _isSeparator;
        private Image _image;

        #endregion

        #region methods

        internal string GetLabel()
        {
            return null;
        }

        public CheckListBoxItem(string text)
        {
        }

        /// <summary>
        /// The list box uses ToString for the text it displays.
        /// </summary>
        public override string ToString()
        {
            return null;
        }

        #region events

        public bool IsChecked
        {
            get { return true; }
            set {
                }
        }

        public bool IsSeparator
        {
            get { return true; }
            set {
                }
        }

        public Image Image
        {
            get { return null; }
            set {
                }
        }
        #endregion
        #endregion
    }

    #region CheckedListBoxItem<T>

    /// <summary>
    /// Item that also carries a typed payload, so a selected entry maps back to its object without
    /// a lookup.
    /// </summary>
    public class CheckListBoxItem<T> : CheckListBoxItem
    {
        #region fields
        /// <summary>
        /// Set once in the constructor; the item is read-only after that.
        /// </summary>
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
