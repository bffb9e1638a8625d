#region Using

using System;
using System.Collections.Generic;

#endregion

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an argument of event DatafeedAccountChanged
    /// </summary>
    public sealed class DatafeedAccountChangedEventArgs : EventArgs,
                                                          ICloneable<DatafeedAccountChangedEventArgs>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedAccountChangedEventArgs"/> class.
        /// </summary>
        public DatafeedAccountChangedEventArgs() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedAccountChangedEventArgs"/> class.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="changedItem">The changed item.</param>
        /// <param name="value">The value.</param>
        public DatafeedAccountChangedEventArgs(string account, AccountItem changedItem, double value)
        {
            // Both fields are stored as given; no null check is made on the account or the item.
            Account = account;
            // A single change is wrapped in a one-element array, so Changes is fixed-size and Add
            // or Remove on it will throw.
            Changes = new[]
                      {
                          new Change(changedItem, value)
                      };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedAccountChangedEventArgs"/> class.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="changes">The changes.</param>
        public DatafeedAccountChangedEventArgs(string account, IList<Change> changes)
        {
            // The list is kept by reference, not copied; later edits by the caller show through
            // Changes until Clone is called.
            Account = account;
            Changes = changes;
        }

        #endregion
        private string _account;
        private IList<Change> _changes;

        /// <summary>
        /// One changed account item and its new value. Equality compares both parts, so instances
        /// can serve as dictionary keys or be matched in lists.
        /// </summary>
        public sealed class Change : IEquatable<Change>
        {
            #region Fields

            /// <summary>
            /// Readonly, so after construction a Change never varies and its hash code stays stable
            /// while it sits in a hashed set.
            /// </summary>
            private readonly AccountItem _changedItem;
            private readonly double _value;

            #endregion

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="Change"/> class.
            /// </summary>
            public Change() { }

            /// <summary>
            /// Initializes a new instance of the <see cref="Change"/> class.
            /// </summary>
            /// <param name="changedItem">The changed item.</param>
            /// <param name="value">The value.</param>
            public Change(AccountItem changedItem, double value)
            {
                _changedItem = changedItem;
                _value = value;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets the changed item.
            /// </summary>
            /// <value>The changed item.</value>
            public AccountItem ChangedItem
            {
                get { return _changedItem; }
            }

            /// <summary>
            /// Gets the value.
            /// </summary>
            /// <value>The value.</value>
            public double Value
            {
                get { return _value; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Indicates whether the current object is equal to another object of the same type.
            /// </summary>
            /// <param name="other">An object to compare with this object.</param>
            /// <returns>
            /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
            /// </returns>
            public bool Equals(Change other)
            {
                // Double.Equals treats NaN as equal to NaN, unlike ==, so two changes that both
                // carry NaN compare equal.
                return
                    other != null &&
                    other._changedItem.Equals(_changedItem) &&
                    other._value.Equals(_value);
            }

            /// <summary>
            /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
            /// </summary>
            /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
            /// <returns>
            /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
            /// </returns>
            public override bool Equals(object obj)
            {
                // The "as" cast yields null for null or for any other type, so both cases return
                // false before the typed Equals runs.
                return ReferenceEquals(obj as Change, null) == false && Equals((Change)obj);
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            /// <returns>
            /// A hash code for the current <see cref="T:System.Object"/>.
            /// </returns>
            public override int GetHashCode()
            {
                // Combined hash: start at 17, multiply by 31 and add each field in turn. With item
                // hash 2 and value hash 5 this gives (17*31+2)*31+5 = 16404.
                var hash = 17;
                hash = hash * 31 + _changedItem.GetHashCode();
                return hash * 31 + _value.GetHashCode();
            }

            #endregion
        }

        #region Properties

        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>The account.</value>
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        /// <summary>
        /// Gets or sets the changes.
        /// </summary>
        /// <value>The changes.</value>
        public IList<Change> Changes
        {
            get { return _changes; }
            set { _changes = value; }
        }

        #endregion

        #region ICloneable<DatafeedAccountChangedEventArgs> Members

        /// <summary>
        /// MemberwiseClone copies the reference fields as they are, so the change list is replaced
        /// to keep the clone from sharing it. The Account string is immutable and can be shared.
        /// </summary>
        public DatafeedAccountChangedEventArgs Clone()
        {
            var clone = (DatafeedAccountChangedEventArgs) MemberwiseClone();
            // Each Change is immutable, so sharing the elements is harmless; what matters is that
            // the list itself is separate.
            clone._changes = CloningHelper.ClonedList(_changes);
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
