using System.Collections.Generic;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace Datafeed.Level1Subscriptions
{
	internal class Level1FeedHandler
	{
		private const int MaxPendingSubscriptions = 20;

		private readonly HashSet<Instrument> subscribedInstruments;

		private readonly Queue<Instrument> pendingInstruments;

		private readonly IDatafeedLevel1 datafeed;

		private int pendingCount;

		internal Level1FeedHandler(IDatafeedLevel1 a)
		{
			this.subscribedInstruments = new HashSet<Instrument>();
			this.pendingInstruments = new Queue<Instrument>();
			this.pendingCount = 0;
			this.datafeed = a;
		}

		public void ProcessPendingSubscriptions(int a)
		{
			// The retry result is ignored; every queued instrument is dropped from the queue
			// either way.
			foreach (Instrument item in pendingInstruments)
			{
				this.datafeed.SubscribeSymbol(SymbolHelper.ToString(item));
			}
			pendingInstruments.Clear();
			this.pendingCount = 0;
		}

		internal void Subscribe(Instrument a)
		{
			// Add returns false for an instrument already in the set, so a repeat call neither
			// resubscribes nor queues it again.
			if (!this.subscribedInstruments.Add(a))
			{
				return;
			}
			Log.debug("Subscribing: " + ((object)a)?.ToString());
			if (this.datafeed.SubscribeSymbol(SymbolHelper.ToString(a)))
			{
				Log.debug("Subscribing: " + ((object)a)?.ToString() + " done");
				return;
			}
			// Only the first 20 failed subscriptions are queued; beyond that the instrument stays
			// marked subscribed but is never retried.
			if (this.pendingCount < MaxPendingSubscriptions)
			{
				this.pendingCount++;
				this.pendingInstruments.Enqueue(a);
				Log.debug("Subscribing: " + ((object)a)?.ToString() + " need to wait for subscription");
			}
		}

		internal void Unsubscribe(Instrument a)
		{
			if (!this.subscribedInstruments.Remove(a))
			{
				return;
			}
			Log.debug("Unsubscribing: " + ((object)a)?.ToString());
		}

		public void Reset()
		{
			// Clears only the counter, not the queue, so up to 20 more failures can be queued on
			// top of entries still waiting.
			this.pendingCount = 0;
		}
	}
}
