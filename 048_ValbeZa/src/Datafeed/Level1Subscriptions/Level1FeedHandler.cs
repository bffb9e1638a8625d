using System.Collections.Generic;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace Datafeed.Level1Subscriptions
{
	internal class Level1FeedHandler
	{
		/// <summary>
		/// Cap on queued retries; once 20 instruments wait, a further failed subscribe is not
		/// queued.
		/// </summary>
		private const int MaxPendingSubscriptions = 20;

		/// <summary>
		/// Instruments Subscribe has accepted, whether the feed took them at once or they wait in
		/// the queue.
		/// </summary>
		private readonly HashSet<Instrument> subscribedInstruments;

		private readonly Queue<Instrument> pendingInstruments;

		private readonly IDatafeedLevel1 datafeed;

		/// <summary>
		/// Tracks the queue length so it can be compared with MaxPendingSubscriptions.
		/// </summary>
		private int pendingCount;

		internal Level1FeedHandler(IDatafeedLevel1 datafeed)
		{
			this.subscribedInstruments = new HashSet<Instrument>();
			this.pendingInstruments = new Queue<Instrument>();
			this.pendingCount = 0;
			this.datafeed = datafeed;
		}

		public void ProcessPendingSubscriptions(int a)
		{
			// Sends each queued symbol to the feed again in arrival order, then empties the queue
			// and zeroes its count.
			foreach (Instrument item in pendingInstruments)
			{
				this.datafeed.SubscribeSymbol(SymbolHelper.ToString(item));
			}
			pendingInstruments.Clear();
			this.pendingCount = 0;
		}

		internal void Subscribe(Instrument instrument)
		{
			// Add returns false for an instrument already held, so a repeat call does nothing.
			if (!this.subscribedInstruments.Add(instrument))
			{
				return;
			}
			Log.debug("Subscribing: " + instrument?.ToString());
			// True means the feed took the symbol now; false sends it to the retry queue.
			if (this.datafeed.SubscribeSymbol(SymbolHelper.ToString(instrument)))
			{
				Log.debug("Subscribing: " + instrument?.ToString() + " done");
				return;
			}
			// Past the cap the instrument stays in subscribedInstruments without being queued, so
			// later calls for it return early.
			if (this.pendingCount < MaxPendingSubscriptions)
			{
				this.pendingCount++;
				this.pendingInstruments.Enqueue(instrument);
				Log.debug("Subscribing: " + instrument?.ToString() + " need to wait for subscription");
			}
		}

		internal void Unsubscribe(Instrument instrument)
		{
			if (!this.subscribedInstruments.Remove(instrument))
			{
				return;
			}
			Log.debug("Unsubscribing: " + instrument?.ToString());
		}

		public void Reset()
		{
			this.pendingCount = 0;
		}
	}
}
