using System;
using System.Collections.Generic;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represents a store with datafeed positions instance.
    /// </summary>
    /// <typeparam name="TAccount">The type of the account.</typeparam>
    /// <typeparam name="TInstrument">The type of the instrument.</typeparam>
    /// <typeparam name="TPosition">The type of the position.</typeparam>
    public sealed class DatafeedPositionsStore<TAccount, TInstrument, TPosition>
    {
        #region Private variables

        /// <summary>
        /// Positions are keyed by account and instrument value equality, so a new Key built from
        /// equal parts finds the same entry.
        /// </summary>
        private readonly Dictionary<Key, TPosition> _positions = new Dictionary<Key, TPosition>();

        #endregion

        #region Private classes

        /// <summary>
        /// Represents a unique key of the datafeed position.
        /// </summary>
        public sealed class Key
        {
            private readonly TAccount _account;
            private readonly TInstrument _instrument;

            /// <summary>
            /// Initializes a new instance of the <see cref="Key" /> class.
            /// </summary>
            /// <param name="account">The account.</param>
            /// <param name="instrument">The instrument.</param>
            public Key(TAccount account, TInstrument instrument)
            {
                _account = account;
                _instrument = instrument;
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            /// <returns>A hash code for the current <see cref="T:System.Object" />.</returns>
            public override int GetHashCode()
            {
                // The multiplication may overflow int; unchecked lets it wrap instead of throwing
                // in a checked build.
                unchecked
                {
                    // Multiplying the account hash by 397 before the XOR keeps swapped or matching
                    // account and instrument hashes from cancelling to the same value.
                    return (EqualityComparer<TAccount>.Default.GetHashCode(_account) * 397) ^
                           EqualityComparer<TInstrument>.Default.GetHashCode(_instrument);
                }
            }

            /// <summary>
            /// Determines whether the specified <see cref="Object" />, is equal to this instance.
            /// </summary>
            /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
            /// <returns>
            ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
            /// </returns>
            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Requires an exact Key type match; a null account or instrument compares equal to
                // another null through the default comparer.
                return obj.GetType() == GetType() &&
                       EqualityComparer<TAccount>.Default.Equals(_account, ((Key) obj)._account) &&
                       EqualityComparer<TInstrument>.Default.Equals(_instrument, ((Key) obj)._instrument);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the position stored for the specified account and instrument.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>The stored position, or the default value if none is stored.</returns>
        public TPosition GetPosition(TAccount account, TInstrument instrument)
        {
            TPosition recoveredPosition;
            var key = new Key(account, instrument);

            if (!_positions.TryGetValue(key, out recoveredPosition))
            {
                // Missing entries give default(TPosition), which for a value type cannot be told
                // apart from a stored default.
                return default(TPosition);
            }
            return recoveredPosition;
        }

        /// <summary>
        /// Updates the position.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="position">The position.</param>
        public void UpdatePosition(TAccount account, TInstrument instrument, TPosition position)
        {
            // Invalid input?
            if (position == null || account == null || instrument == null)
                return;

            var key = new Key(account, instrument);
            // The indexer overwrites, so the latest update wins and duplicate updates are
            // harmless.
            _positions[key] = position;
        }

        #endregion
    }
}
