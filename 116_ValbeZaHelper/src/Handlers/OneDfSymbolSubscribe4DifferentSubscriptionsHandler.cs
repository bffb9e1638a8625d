using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Handlers
{
    /// <summary>
    /// Handler that can subscribe one instrument in different SubscriptionsTypes. 
    /// </summary>
    public class OneDfSymbolSubscribe4DifferentSubscriptionsHandler<TCustomData> where TCustomData : class, new()
    {
        #region Private variables

        /// <summary>
        /// Invoked once when an instrument is first added and again each time a flag it lacked is
        /// added, so it must tolerate being called repeatedly for the same instrument and data
        /// object.
        /// </summary>
        private readonly Action<Instrument, TCustomData> _subscribeCallback;
        private readonly Action<Instrument, TCustomData> _unsubscribeCallback;
        /// <summary>
        /// One entry per instrument; the entry's flags are the union of every type requested and
        /// not yet removed.
        /// </summary>
        private readonly Dictionary<Instrument, SubscriptionData> _instruments;

        private class SubscriptionData
        {
            public SubscribeType SubscribeType;
            public readonly TCustomData Data;

            public SubscriptionData(SubscribeType type, TCustomData data)
            {
                SubscribeType = type;
                Data = data;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OneDfSymbolSubscribe4DifferentSubscriptionsHandler{TCustomData}" /> class.
        /// </summary>
        /// <param name="subscribeCallback">Callback that should genereate Datafeed-Symbol string and subscribe it if necessary.</param>
        /// <param name="unsubscribeCallback">Callback that should unsubscribe Datafeed-Symbol and disposes data feed element.</param>
        /// <exception cref="System.ArgumentNullException">subscribeCallback
        /// or
        /// unsubscribeCallback</exception>
        public OneDfSymbolSubscribe4DifferentSubscriptionsHandler(Action<Instrument, TCustomData> subscribeCallback,
            Action<Instrument, TCustomData> unsubscribeCallback)
        {
            // Both callbacks are invoked later without null checks, so they are rejected here.
            if (subscribeCallback == null) throw new ArgumentNullException(nameof(subscribeCallback));
            if (unsubscribeCallback == null) throw new ArgumentNullException(nameof(unsubscribeCallback));

            _subscribeCallback = subscribeCallback;
            _unsubscribeCallback = unsubscribeCallback;
            _instruments = new Dictionary<Instrument, SubscriptionData>();
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets the subscribed instruments.
        /// </summary>
        public IEnumerable<Instrument> SubscribedInstruments => _instruments.Keys;

        /// <summary>
        /// Gets the instrument subscriptions.
        /// </summary>
        /// <param name="instrument">Instrument object</param>
        /// <returns>Subscriptions associated with instrument or SubscribeType.None if instrument is null or not subscribed.</returns>
        public SubscribeType GetSubscriptions(Instrument instrument)
        {
            SubscriptionData data;
            // A null instrument is answered with None here, while Subscribe, Unsubscribe and
            // GetInstrumentData pass it straight to the dictionary, which throws on a null key.
            if (instrument == null || !_instruments.TryGetValue(instrument, out data))
                return SubscribeType.None;

            return data.SubscribeType;
        }


        /// <summary>
        /// Subscribes of the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="type">The subscription type.</param>
        /// <returns>Custom data.</returns>
        public TCustomData Subscribe(Instrument instrument, SubscribeType type)
        {
            // Correct subscription type.
            if (type == SubscribeType.None)
                type = SubscribeType.All;

            SubscriptionData data;

            // Check, wether we already subscribed the instrument.
            if (!_instruments.TryGetValue(instrument, out data))
            {
                // The custom data object is created once per instrument and reused for every later
                // subscribe and the final unsubscribe call.
                data = new SubscriptionData(type, new TCustomData());
                // The callback runs before the entry is stored, so if it throws, the instrument is
                // not recorded as subscribed.
                _subscribeCallback(instrument, data.Data);
                _instruments.Add(instrument, data);
            }

            // Is now subscribed wit correct observation type?
            if ((data.SubscribeType.HasFlag(type)) == false)
            {
                // For a new entry this branch is skipped, because the entry was created with
                // exactly this type. For an existing entry with Level1, a request for Level1 plus
                // another flag adds only the missing flag but fires the callback again.
                data.SubscribeType |= type;
                _subscribeCallback(instrument, data.Data);
            }

            return data.Data;
        }

        /// <summary>
        /// Unsubscribes the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="type">The subscription type.</param>
        /// <returns>True if subscriptions are no longer available, otherwise false.</returns>
        public bool Unsubscribe(Instrument instrument, SubscribeType type)
        {
            // Correct subscription type.
            if (type == SubscribeType.None)
                type = SubscribeType.All;

            SubscriptionData data;

            // Check, wether we already subscribed the instrument.
            if (_instruments.TryGetValue(instrument, out data))
            {
                // Remove flad from subscription type.
                data.SubscribeType &= ~type;

                // No subscriptions?
                if (data.SubscribeType == SubscribeType.None)
                {
                    // The unsubscribe callback fires only when the last flag is cleared; clearing
                    // some flags leaves the feed subscribed and returns false.
                    _unsubscribeCallback(instrument, data.Data);
                    _instruments.Remove(instrument);
                    return true;
                }
                return false;
            }
            // An instrument that was never subscribed counts as fully unsubscribed, so repeated
            // unsubscribes return true without calling back.
            return true;
        }

        /// <summary>
        /// Gets the instrument data.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <returns>TCustomData</returns>
        public TCustomData GetInstrumentData(Instrument instrument)
        {
            SubscriptionData data;
            if (_instruments.TryGetValue(instrument, out data))
                return data.Data;
            // Null here means not subscribed, since TCustomData is constrained to a class.
            return null;
        }

        #endregion

    }
}
