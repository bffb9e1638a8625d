using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represents a class that acts as a helper to handle concurrent position updates
    /// </summary>
    public sealed class PositionUpdatesSynchronizer
    {
        #region Private variables

        private readonly KeyDictionary _positions = new KeyDictionary();

        /// <summary>
        /// Event which can be subscribed to and will be triggered when positions are updated.
        /// </summary>
        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        /// <summary>
        /// Represents the last known position of an account/instrument combination
        /// together with the quantity changes that belong to it.
        /// </summary>
        private sealed class PositionEntry
        {
            public DatafeedPosition Position { get; set; }

            /// <summary>
            /// Each item is one quantity step; items without a Position come from fills and items
            /// with one come from datafeed reports.
            /// </summary>
            public List<PositionData> Items { get; } = new List<PositionData>();
        }

        /// <summary>
        /// Represents a signed quantity change of a position.
        /// </summary>
        private sealed class PositionData
        {
            public int PreviousSignedQuantity { get; set; }
            public int CurrentSignedQuantity { get; set; }
            public DatafeedPosition Position { get; set; }

            /// <summary>
            /// Records whose before and after quantities match are filtered out before deciding
            /// whether to fire.
            /// </summary>
            public bool HasChanged => PreviousSignedQuantity != CurrentSignedQuantity;

            public bool IsComplete => Position != null;
        }

        /// <summary>
        /// Dictionary indexed by account and instrument, holding the position entry
        /// of that account/instrument combination.
        /// </summary>
        private sealed class KeyDictionary : Dictionary<DatafeedPositionKey, PositionEntry>
        {
            /// <summary>
            /// An utility that takes a position and returns a specific position entry
            /// </summary>
            /// <param name="datafeedPosition">The datafeed position.</param>
            /// <returns>A position entry of the datafeed position</returns>
            public PositionEntry PositionDataByDatafeedPosition(DatafeedPosition datafeedPosition)
            {
                // A missing account name falls back to "Demo", so positions without an account
                // share one key per instrument.
                var key = new DatafeedPositionKey(datafeedPosition.Account ?? "Demo", datafeedPosition.Instrument);
                PositionEntry entry;

                if (!TryGetValue(key, out entry))
                {
                    entry = new PositionEntry { Position = datafeedPosition };
                    this[key] = entry;
                }
                return entry;
            }

            /// <summary>
            /// An utility that takes account identifier and instrument identificator and returns a specific position entry
            /// </summary>
            /// <param name="account">The account.</param>
            /// <param name="instrument">The instrument.</param>
            /// <returns>PositionEntry.</returns>
            private PositionEntry GetOrCreate(string account, IInstrument instrument)
            {
                var key = new DatafeedPositionKey(account, instrument);
                PositionEntry entry;

                if (!TryGetValue(key, out entry))
                {
                    entry = new PositionEntry { Position = new DatafeedPosition { Account = account, Instrument = instrument as Instrument } };
                    this[key] = entry;
                }
                return entry;
            }

            /// <summary>
            /// Retrieves the position entry by account and instrument and records a quantity change
            /// </summary>
            /// <param name="account">The account.</param>
            /// <param name="instrument">The instrument.</param>
            /// <param name="signedQuantity">The signed quantity change.</param>
            /// <returns>PositionEntry.</returns>
            public PositionEntry GetOrCreate(string account, IInstrument instrument, int signedQuantity)
            {
                var entry = GetOrCreate(account, instrument);
                var last = entry.Items.LastOrDefault();
                // Each fill continues from the last recorded quantity, or from the stored position
                // if there are no items yet. For example, a long 5 position followed by a sell
                // fill of 2 records the step 5 to 3.
                var quantity = last?.CurrentSignedQuantity ?? GetSignedQuantity(entry.Position);

                // Update what we know about this position
                entry.Items.Add(new PositionData
                {
                    PreviousSignedQuantity = quantity,
                    CurrentSignedQuantity = quantity + signedQuantity
                });
                return entry;
            }

            /// <summary>
            /// Resets the history to one unchanged item, so a later AddPosition starts from this
            /// known quantity.
            /// </summary>
            public void Update(DatafeedPosition position, int absoluteQuantity)
            {
                var entry = PositionDataByDatafeedPosition(position);
                entry.Position = position;
                entry.Items.Clear();
                entry.Items.Add(new PositionData
                {
                    PreviousSignedQuantity = absoluteQuantity,
                    CurrentSignedQuantity = absoluteQuantity,
                    Position = position
                });
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds the order (to the collection).
        /// </summary>
        /// <param name="account">The account (Id).</param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="orderDirection">The order direction.</param>
        /// <param name="filledQuantity">The (signed) filled quantity of the order.</param>
        public void AddOrder(string account, IInstrument instrument, OrderDirection orderDirection, int filledQuantity)
        {
            var quantity = GetSignedQuantity(orderDirection, filledQuantity);
            _positions.GetOrCreate(account, instrument, quantity);
        }

        /// <summary>
        /// Sets the initial position.
        /// </summary>
        /// <param name="position">The position.</param>
        public void SetInitialPosition(DatafeedPosition position)
        {
            var signedQuantity = GetSignedQuantity(position);
            _positions.Update(position, signedQuantity);
        }

        /// <summary>
        /// Adds the position.
        /// </summary>
        /// <param name="position">The position.</param>
        public void AddPosition(DatafeedPosition position)
        {
            var entry = _positions.PositionDataByDatafeedPosition(position);
            // The previous quantity is read before the entry's position is replaced.
            var previousQuantity = GetSignedQuantity(entry.Position);

            // Update our notion of the signed absolute quantity
            entry.Position = position;
            entry.Items.Add(new PositionData
            {
                PreviousSignedQuantity = previousQuantity,
                CurrentSignedQuantity = GetSignedQuantity(position),
                Position = position
            });

            CheckAndFire(entry.Items);
        }

        #endregion

        #region Privaet methods

        private static int GetSignedQuantity(OrderDirection orderDirection, int filledQuantity)
        {
            // Any direction other than Buy counts as a sale and gives a negative quantity.
            return OrderDirection.Buy == orderDirection ? filledQuantity : -(filledQuantity);
        }

        private static int GetSignedQuantity(DatafeedPosition position)
        {
            // Anything other than Long, including a flat direction, is treated as short, so its
            // volume is negated.
            return position.Type == PositionType.Long
                ? position.Quantity
                : -position.Quantity;
        }

        private static int Compare(DatafeedPosition a, DatafeedPosition b)
        {
            if (a == null || b == null)
                return 0;

            var delta = a.LastChangeDateTime - b.LastChangeDateTime;
            // Times that differ by less than a whole second compare as equal, because only
            // whole-second components are checked.
            if (delta.Days == 0 && delta.Hours == 0 && delta.Minutes == 0 && delta.Seconds == 0)
                return 0;
            return delta.TotalSeconds < 0 ? -1 : 1;
        }

        private void CheckAndFire(List<PositionData> items)
        {
            // This rebinds only the local variable; the entry's item list itself is not shortened.
            items = items.Where(item => item.HasChanged).ToList();

            // Among reported positions that changed, the one with the largest signed quantity
            // wins, with ties going to the newest time.
            var data = items.Where(item => item.IsComplete)
                .OrderByDescending(item => item.CurrentSignedQuantity)
                .ThenByDescending(item => item.Position, Comparer<DatafeedPosition>.Create(Compare))
                .FirstOrDefault();

            // Changes that only come from fills never fire an event until a datafeed position
            // reports a change.
            if (data == null)
                return;

            // The changed items are marked as unchanged so they cannot fire again on the next
            // update.
            foreach (var item in items)
                item.PreviousSignedQuantity = item.CurrentSignedQuantity;

            OnPositionChanged(data.Position);
        }

        private void OnPositionChanged(DatafeedPosition position)
        {
            // The handler is copied first so that an unsubscribe on another thread cannot null it
            // between the check and the call.
            var handler = PositionChanged;
            handler?.Invoke(this, new DatafeedPositionEventArgs(position));
        }

        #endregion
    }
}
