/*
 * Keeps, per instrument, the subscriber lists for level 1, level 2, time and sales, option and
 * price histogram feeds, and per-option caches that merge partial option updates. The Add and
 * Remove helpers report true only when a list goes from none to one subscriber or from one to
 * none. GetRealTimeSubscribers is the one lookup behind every method: add paths create the entry,
 * while remove and read paths never do. An option cache is created only by
 * GetCummulativeOptionUpdate, and CacheOptionUpdate stores updates only for instruments that
 * already have one, so that call must come first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ValbeZa.Plugins;
using System;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.RealtimeManager
{
    /// <summary>
    /// Holds subscribers for different instument as well
    /// as last quote to be used to supply with last quote to new subscribers
    /// </summary>
    internal sealed partial class RealTimeSubscribersPerInstrument : IEnumerable<RealTimeSubscribers>
    {
        /// <summary>
        /// All subscribers.
        /// </summary>
        private readonly Dictionary<IInstrument, RealTimeSubscribers> subscribersPerInstrument;

        /// <summary>
        /// Realtime data cache for instruments. It is help to cache
        /// initial data required for options.
        /// </summary>
        private readonly Dictionary<IInstrument, RealTimeDataCache> realtimeData;

        public RealTimeSubscribersPerInstrument ()
        {
            // Both maps are keyed by IInstrument, so every lookup depends on the instrument's
            // Equals and GetHashCode.
            subscribersPerInstrument = new Dictionary<IInstrument, RealTimeSubscribers>();
            realtimeData = new Dictionary<IInstrument, RealTimeDataCache>();
        }

        /// <summary>
        /// Counts every instrument with an entry, including those whose lists have all been emptied
        /// to null.
        /// </summary>
        public int Count => subscribersPerInstrument.Count;

        public IEnumerator<RealTimeSubscribers> GetEnumerator ()
		{
			// This enumerates the live dictionary values, so adding an instrument during the loop
			// makes the enumerator throw InvalidOperationException.
			return subscribersPerInstrument.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return subscribersPerInstrument.Values.GetEnumerator();
		}

		public bool AddLevel1Subscriber (IInstrument instrument, Level1SubscribeDelegate subscriber)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, true);

			// The flag is true only for the instrument's first level 1 subscriber; later or
			// duplicate subscribers give false.
			bool needToAdd;
			subscribers.L1Subscribers = Add(subscribers.L1Subscribers, subscriber, out needToAdd);

			return needToAdd;
		}

		/// <summary>
		/// Unlike the other Remove methods, this returns the remaining list rather than the flag:
		/// null after the last subscriber leaves. exists is true whenever the instrument has an
		/// entry, even if the subscriber was not in the list.
		/// </summary>
		public List<Level1SubscribeDelegate> RemoveLevel1Subscriber (IInstrument instrument, Level1SubscribeDelegate subscriber, out bool exists)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				bool needToRemove;
				var l1Subscribers = Remove(subscribers.L1Subscribers, subscriber, out needToRemove);

				subscribers.L1Subscribers = l1Subscribers;
				exists = true;
				return l1Subscribers;
			}

			exists = false;

			return null;
		}

		public bool AddOptionSubscriber (IInstrument instrument, OptionUpdatesSubscribeDelegate subscriber)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, true);

			bool needToAdd;
			subscribers.OptionSubscribers = Add(subscribers.OptionSubscribers, subscriber, out needToAdd);

			return needToAdd;
		}

		public bool RemoveOptionSubscriber (IInstrument instrument, OptionUpdatesSubscribeDelegate subscriber, out bool exists)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				bool needToRemove;
				subscribers.OptionSubscribers = Remove(subscribers.OptionSubscribers, subscriber, out needToRemove);

				exists = true;

				// True only when this call removed the last option subscriber.
				return needToRemove;
			}

			exists = false;

			return false;
		}

		public bool AddLevel2Subscriber (IInstrument instrument, Level2SubscribeDelegate subscriber)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, true);

			bool needToAdd;
			subscribers.L2Subscribers = Add(subscribers.L2Subscribers, subscriber, out needToAdd);

			return needToAdd;
		}

		public bool RemoveLevel2Subscriber (IInstrument instrument, Level2SubscribeDelegate subscriber, out bool exists)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				bool needToRemove;
				subscribers.L2Subscribers = Remove(subscribers.L2Subscribers, subscriber, out needToRemove);

				exists = true;

				return needToRemove;
			}

			exists = false;

			return false;
		}

		public void ClearMarketMakers (IInstrument instrument)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
				subscribers.MarketMakers = null;
		}
		public void ClearLastQuote (IInstrument instrument)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
				subscribers.LastQuote = null;
		}

		public bool AddTimeSalesSubscriber (IInstrument instrument, TimeSalesSubscribeDelegate subscriber)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, true);

			bool needToAdd;
			subscribers.TSSubscribers = Add(subscribers.TSSubscribers, subscriber, out needToAdd);

			return needToAdd;
		}

		public bool RemoveTimeSalesSubscriber (IInstrument instrument, TimeSalesSubscribeDelegate subscriber, out bool exists)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				bool needToRemove;
				subscribers.TSSubscribers = Remove(subscribers.TSSubscribers, subscriber, out needToRemove);

				exists = true;

				return needToRemove;
			}

			exists = false;

			return false;
		}

		public bool AddPriceHistogramSubscriber (IInstrument instrument,
			PriceHistogramParams parameters, PriceHistogramSubscribeDelegate subscriber, out RealTimeSubscribers.PriceHistogramSubscribersHolder holder)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, true);

			// The holder is matched with the == operator on PriceHistogramParams and is created if
			// none matches, so Subscribers is then null and Add makes the first list.
			holder = subscribers.GetPriceHistogramSubscribersHolder(parameters, true);
			bool needToAdd;
			holder.Subscribers = Add(holder.Subscribers, subscriber, out needToAdd);

			return needToAdd;
		}

		public bool RemovePriceHistogramSubscriber (IInstrument instrument,
			PriceHistogramParams parameters, PriceHistogramSubscribeDelegate subscriber, out RealTimeSubscribers.PriceHistogramSubscribersHolder holder, out bool exists)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				holder = subscribers.GetPriceHistogramSubscribersHolder(parameters, false);
				if (holder != null)
				{
					bool needToRemove;
					holder.Subscribers = Remove(holder.Subscribers, subscriber, out needToRemove);

					if (!needToRemove)
					{
						// emulation destruction is here
						if (holder.IsEmulation)
						{
							// Only IsEmulation and the histogram are cleared here;
							// EmulationHistReqId and EmulationNewHistogramTimestamp keep their
							// values, unlike Reset.
							holder.IsEmulation = false;
							holder.PriceHistogram = null;
						}
					}

					exists = true;

					return needToRemove;
				}
			}

			// Reached both when the instrument has no entry and when no holder matches the
			// parameters.
			exists = false;
			holder = null;

			return false;
		}

		public Level1Quote GetLastQuote (IInstrument instrument)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			return (subscribers != null) ? subscribers.LastQuote : null;
		}

		/// <summary>
		/// Merges a partial option update with the cached state. A cache is created on first use
		/// only when the instrument is an option; null is returned for other instruments
		/// with no cache.
		/// </summary>
		public OptionUpdate GetCummulativeOptionUpdate (IInstrument instrument, OptionUpdate optionUpdate)
		{
			RealTimeDataCache subscribers;

			// An existing cache is used for any instrument type; only creation is limited to
			// options. For example, a stock with no cache gives null.
			if (realtimeData.ContainsKey(instrument))
			{
				subscribers = realtimeData[instrument];
				return subscribers.CombineWithUpdate(optionUpdate);
			}
			else if (instrument.InstrumentType == InstrumentType.Option)
			{
				// The new cache has a null LastUpdate, so this first call returns a plain clone of
				// optionUpdate. Nothing is stored here; CacheOptionUpdate does that.
				subscribers = new RealTimeDataCache(instrument);
				realtimeData.Add(instrument, subscribers);
				return subscribers.CombineWithUpdate(optionUpdate);
			}

			return null;
		}

		public List<OptionUpdate> GetLastOptionUpdates(IInstrument instrument)
		{
			RealTimeDataCache subscribers;
			var result = new List<OptionUpdate>();

			if (realtimeData.ContainsKey(instrument))
			{
				subscribers = realtimeData[instrument];
			    // ToList takes a snapshot of the history, and each element is passed through
			    // Clone, so callers get Clone results rather than the cached objects.
			    foreach (var optionUpdate in subscribers.LastOptionUpdates.ToList())
			    {
			        result.Add((OptionUpdate)optionUpdate.Clone());
                }
				return result;
			}

			// With no cache the result is an empty list, never null.
			return result;
		}

		public MarketMakers GetMarketMakers (IInstrument instrument)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				return subscribers.MarketMakers;
			}

			return null;
		}

		public void GetMarketMakers (IInstrument instrument, Action<MarketMakers> copyCallback)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				// The callback runs while holding the monitor on the RealTimeSubscribers entry and
				// is skipped when no market makers are stored.
				lock (subscribers)
				{
					var mm = subscribers.MarketMakers;
					if (mm != null)
						copyCallback(mm);
				}
			}
		}

		public PriceHistogram GetPriceHistogram (IInstrument instrument, PriceHistogramParams parameters)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
			{
				RealTimeSubscribers.PriceHistogramSubscribersHolder holder = subscribers.GetPriceHistogramSubscribersHolder(parameters, false);

				if (holder != null)
					return holder.PriceHistogram;
			}

			return null;
		}

		public DayOHLCV GetDayOHLCV(IInstrument instrument)
		{
			RealTimeSubscribers subscribers = GetRealTimeSubscribers(instrument, false);
			if (subscribers != null)
				return subscribers.DayOHLCV;

			return null;
		}

		public RealTimeSubscribers GetSubscribers (IInstrument instrument)
		{
			return GetRealTimeSubscribers(instrument, false);
		}

		public int GetLevel1SubscribedInstrumentsCount ()
		{
			// Entries whose lists were set to null by Remove, or are empty, are not counted.
			int count = subscribersPerInstrument
				.Count(pair => pair.Value.L1Subscribers != null && pair.Value.L1Subscribers.Count > 0);
			return count;
		}

		public IList<IInstrument> GetLevel1SubscribedInstruments ()
		{
			// Despite its name, this holds the instrument keys that have at least one level 1
			// subscriber.
			var count = subscribersPerInstrument
				.Where(pair => pair.Value.L1Subscribers != null && pair.Value.L1Subscribers.Count > 0)
				.Select(pair => pair.Key).ToList();
			return count;
		}

		public int GetLevel2SubscribedInstrumentsCount ()
		{
			int count = subscribersPerInstrument
				.Count(pair => pair.Value.L2Subscribers != null && pair.Value.L2Subscribers.Count > 0);
			return count;
		}

		public int GetTSSubscribedInstrumentsCount ()
		{
			int count = subscribersPerInstrument
				.Count(pair => pair.Value.TSSubscribers != null && pair.Value.TSSubscribers.Count > 0);
			return count;
		}

		/// <summary>
		/// needToRemove is true only when the last subscriber leaves; the emptied list is dropped
		/// (null), as Add creates it for the first one.
		/// </summary>
		private static List<T> Remove<T> (List<T> list, T subscriber, out bool needToRemove)
		{
			needToRemove = false;
			// A null list or a subscriber that is not found returns the list unchanged with the
			// flag false.
			if (list == null || !list.Remove(subscriber))
				return list;
			if (list.Count > 0)
				return list;

			// For example, removing a from [a] empties the list, so null is returned with true;
			// removing a from [a, b] returns [b] with false.
			needToRemove = true;
			return null;
		}

		private static List<T> Add<T> (List<T> list, T subscriber, out bool needToAdd)
		{
			// For example, null plus s gives [s] and true; [s] plus t gives [s, t] and false; [s]
			// plus s leaves [s] and gives false.
			if (list == null)
			{
				list = new List<T>(1);
				list.Add(subscriber);
				needToAdd = true;
			}
			else if (!list.Contains(subscriber))
			{
				list.Add(subscriber);
				needToAdd = false;
			}
			else
			{
				needToAdd = false;
			}

			return list;
		}


        /// <summary>
        /// Returns subsribers for given instrument
        /// </summary>
        /// <param name="instrument">Instrument</param>
        /// <param name="bCreateIfNeed">Should create subscribers if it is not found</param>
        public RealTimeSubscribers GetRealTimeSubscribers (IInstrument instrument, bool bCreateIfNeed)
		{
			RealTimeSubscribers subscribers;

			// An existing entry is returned whatever bCreateIfNeed says.
			if (subscribersPerInstrument.TryGetValue(instrument, out subscribers))
				return subscribers;

			if (!bCreateIfNeed)
				return null;


			// A new entry starts with all subscriber lists and cached values null.
			subscribers = new RealTimeSubscribers(instrument);
			subscribersPerInstrument.Add(instrument, subscribers);

			return subscribers;
		}

		private void DeleteSubscribers (RealTimeSubscribers subscribers)
		{
            // The removal is keyed by the entry's own instrument, and an unknown instrument is
            // ignored.
            if(subscribersPerInstrument.ContainsKey(subscribers.Instrument))
	            subscribersPerInstrument.Remove (subscribers.Instrument);
		}

		public void CacheOptionUpdate (OptionUpdate update)
		{
			RealTimeDataCache realTimeRquests;

			// A null update is ignored, since its Instrument is needed for the lookup.
			if (update == null)
				return;

			// The update is stored only when a cache exists, which GetCummulativeOptionUpdate
			// creates for option instruments; otherwise it is dropped.
			if (realtimeData.TryGetValue(update.Instrument, out realTimeRquests))
				realTimeRquests.Cache(update);
		}

		public void ClearOptionUpdate (IInstrument instrument)
		{
			RealTimeDataCache realTimeRquests;
			// Only the merged state is cleared: the LastOptionUpdates history stays, so
			// GetLastOptionUpdates still returns it, and the next CombineWithUpdate returns a
			// plain clone.
			if (realtimeData.TryGetValue(instrument, out realTimeRquests))
				realTimeRquests.LastUpdate = null;
		}
	}
}
