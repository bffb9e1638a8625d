/*
 * Bundles the subscription state for a single instrument: public flags and counters, and private
 * handles to the GF general, price, histogram and DOM subscriptions. Each handle is reached
 * through its own get/set pair and holds whatever was last stored, null until then. The
 * constructor only creates an empty symbol-name list.
 */
using System.Collections.Generic;

using ValbeZa.Plugins;
using GF.Api.Subscriptions;
using GF.Api.Subscriptions.Doms;
using GF.Api.Subscriptions.Histograms;
using GF.Api.Subscriptions.Price;

namespace GFMarketDataSubscriptions
{
  internal sealed class InstrumentSubscriptionState
  {
    public readonly Level1Quote CurrentQuote;
    public bool IsSubscribed;
    public int UpdateCount;
    public int Depth;
    private readonly List<string> symbolNames;
    private ISubscription subscription;
    private bool isActive;
    private IPriceSubscription priceSubscription;
    private IHistogramSubscription histogramSubscription;
    private IDomSubscription domSubscription;

    public InstrumentSubscriptionState(IInstrument instrument)
    {
      this.symbolNames = new List<string>();
    }

    public ISubscription GetSubscription()
    {
      return this.subscription;
    }

    public void SetSubscription(ISubscription value)
    {
      this.subscription = value;
    }

    public bool GetIsActive()
    {
      return this.isActive;
    }

    public void SetIsActive(bool value)
    {
      this.isActive = value;
    }

    public IPriceSubscription GetPriceSubscription()
    {
      return this.priceSubscription;
    }

    public void SetPriceSubscription(IPriceSubscription value)
    {
      this.priceSubscription = value;
    }

    public IHistogramSubscription GetHistogramSubscription()
    {
      return this.histogramSubscription;
    }

    /// <summary>
    /// Internal, unlike the price setter, so only code in this assembly can replace the histogram
    /// handle.
    /// </summary>
    internal void SetHistogramSubscription(IHistogramSubscription value)
    {
      this.histogramSubscription = value;
    }

    public IDomSubscription GetDomSubscription()
    {
      return this.domSubscription;
    }

    /// <summary>
    /// Internal like the histogram setter, so only this assembly can replace the DOM handle.
    /// </summary>
    internal void SetDomSubscription(IDomSubscription value)
    {
      this.domSubscription = value;
    }

    /// <summary>
    /// An index outside 0..Count-1 returns null instead of throwing, so with the list still empty
    /// every index gives null.
    /// </summary>
    public string GetSymbolName(int index)
    {
      if (index < 0 || index >= this.symbolNames.Count)
        return null;
      return this.symbolNames[index];
    }
  }
}
