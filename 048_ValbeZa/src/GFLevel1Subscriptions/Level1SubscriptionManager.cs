/*
 * Holds the level-1 subscription state for one datafeed: a set of subscribed instruments, a FIFO
 * queue of pending ones and a subscription limit. The constructor starts both collections empty
 * and stores the datafeed it is given, and SetSubscriptionLimit only records the limit.
 */
using System.Collections.Generic;

using ValbeZa.Plugins;

namespace GFLevel1Subscriptions
{
  internal class Level1SubscriptionManager
  {
    /// <summary>
    /// A HashSet, so an instrument appears at most once, as judged by its equality.
    /// </summary>
    private readonly HashSet<Instrument> subscribedInstruments;
    private readonly Queue<Instrument> pendingInstruments;
    private readonly IDatafeedLevel1 datafeed;
    /// <summary>
    /// Stays 0 until SetSubscriptionLimit is called; any int, including zero or a negative one, is
    /// stored as given.
    /// </summary>
    private int maxCount;

    private int SubscribedCount => this.subscribedInstruments.Count;

    private int PendingCount => this.pendingInstruments.Count;

    internal Level1SubscriptionManager(IDatafeedLevel1 newClientApi)
    {
      this.subscribedInstruments = new HashSet<Instrument>();
      this.pendingInstruments = new Queue<Instrument>();
      this.datafeed = newClientApi;
    }

    public void SetSubscriptionLimit(int maxCount)
    {
      this.maxCount = maxCount;
    }

    internal void Subscribe(Instrument instrument)
    {
    }

    internal void Unsubscribe(Instrument instrument)
    {
    }

    public void ProcessPendingInstruments()
    {
    }
  }
}
