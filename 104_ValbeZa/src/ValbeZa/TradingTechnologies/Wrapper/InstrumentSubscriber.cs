/*
 * Wraps trading-API instrument lookups, price feeds and time-and-sales feeds behind one object
 * that turns instrument keys into trade subscriptions and re-raises market data as its own events.
 * InstrumentKeyEx is built from a pipe-separated symbol or from instrument details, and it names a
 * product plus an optional expiration month. SubscribeAsync groups the keys by product and keeps
 * one ProductSubscription per ProductKey in _subscribers. It waits for that product's lookup to
 * finish or time out, then picks the matching InstrumentTradeSubscriptionEx from the product's
 * list. Callers pass that wrapper to the Subscribe methods, and Dispose tears everything down:
 * wrapper feeds first, then product subscriptions, then the session.
 */
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.TradingTechnologies.Wrapper.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TradingTechnologies.TTAPI;
using TradingTechnologies.TTAPI.Tradebook;

namespace ValbeZa.TradingTechnologies.Wrapper
{
    internal sealed class InstrumentSubscriber:IDisposable
    {
        /// <summary>
        /// Owned after construction: Dispose disposes this session along with everything else.
        /// </summary>
        private readonly Session _session;
        /// <summary>
        /// One entry per product key; SubscribeAsync adds entries and nothing removes them, so
        /// later requests for the same product reuse its lookup and trade subscriptions.
        /// </summary>
        private readonly Dictionary<ProductKey, ProductSubscription> _subscribers = new Dictionary<ProductKey, ProductSubscription>();

        public InstrumentSubscriber(Session session)
        {
            _session = session;
        }    

        public event EventHandler<FieldsUpdatedEventArgs> Level1Update;
        public event EventHandler<FieldsUpdatedEventArgs> Level2Update;
        public event EventHandler<TimeAndSalesEventArgs> TimeAndSalesUpdate;

        /// <summary>
        /// Creates a Level 1 price subscription on the instrument's own dispatcher and stores it on
        /// the wrapper so UnsubscribeLeve1 can find it. It also seeds Level1Quote from the
        /// wrapper's AtSymbol and AtExchange. The handler is attached before Start so updates
        /// raised once started reach it.
        /// </summary>
        public void SubscribeLevel1(InstrumentTradeSubscriptionEx subscription)
        {
            var settings = new PriceSubscriptionSettings(PriceSubscriptionType.Level1);
            var instrument = subscription.Subscription;
            var sub = new PriceSubscription(instrument.Instrument, instrument.Dispatcher) { Settings = settings };
            sub.FieldsUpdated += OnLevel1SubscriptionFieldsUpdated;
            subscription.Level1Subscription = sub;
            subscription.Level1Quote = new Level1QuoteMsg
            {
                Symbol = subscription.AtSymbol,
                Exchange = subscription.AtExchange
            };
            sub.Start();
        }

        /// <summary>
        /// Same pattern as Level 1 but with a Level 2 price subscription and no quote object;
        /// updates surface through Level2Update.
        /// </summary>
        public void SubscribeLevel2(InstrumentTradeSubscriptionEx subscription)
        {
            var settings = new PriceSubscriptionSettings(PriceSubscriptionType.Level2);
            var instrument = subscription.Subscription;
            var sub = new PriceSubscription(instrument.Instrument, instrument.Dispatcher) { Settings = settings };
            subscription.Level2Subscription = sub;
            sub.FieldsUpdated += OnLevel2SubscriptionFieldsUpdated;
            sub.Start();
        }

        /// <summary>
        /// Attaches a time-and-sales subscription to the wrapper and forwards every update through
        /// TimeAndSalesUpdate.
        /// </summary>
        public void SubscribeTimeAndSales(InstrumentTradeSubscriptionEx subscription)
        {
            var instrument = subscription.Subscription;
            subscription.TimeAndSalesSubscription = new TimeAndSalesSubscription(instrument.Instrument, instrument.Dispatcher);
            subscription.TimeAndSalesSubscription.Update += OnTimeAndSalesSubscriptionUpdate;
            subscription.TimeAndSalesSubscription.Start();
        }

        /// <summary>
        /// Does nothing when no Level 1 subscription is attached. Otherwise it detaches the handler
        /// before disposing and clears the reference, so a second call is a no-op.
        /// </summary>
        public void UnsubscribeLeve1(InstrumentTradeSubscriptionEx subscription)
        {
            var sub = subscription.Level1Subscription;
            if (sub != null)
            {
                sub.FieldsUpdated -= OnLevel1SubscriptionFieldsUpdated;
                sub.Dispose();
                subscription.Level1Subscription = null;
            }
        }

        /// <summary>
        /// Same as UnsubscribeLeve1 for the Level 2 subscription.
        /// </summary>
        public void UnsubscribeLeve2(InstrumentTradeSubscriptionEx subscription)
        {
            var sub = subscription.Level2Subscription;
            if (sub != null)
            {
                sub.FieldsUpdated -= OnLevel2SubscriptionFieldsUpdated;
                sub.Dispose();
                subscription.Level2Subscription = null;
            }
        }

        /// <summary>
        /// Same teardown for the time-and-sales subscription: the handler is detached, the
        /// subscription disposed and the reference cleared.
        /// </summary>
        public void UnsubscribeTimeAndSales(InstrumentTradeSubscriptionEx subscription)
        {
            var sub = subscription.TimeAndSalesSubscription;
            if (sub != null)
            {
                sub.Update -= OnTimeAndSalesSubscriptionUpdate;
                sub.Dispose();
                subscription.TimeAndSalesSubscription = null;
            }
        }

        /// <summary>
        /// Resolves a single key and returns its instrument, or null when no trade subscription
        /// matched the key.
        /// </summary>
        public async Task<Instrument> GetInstrumentAsync(InstrumentKeyEx key, Action<Instrument> callback)
        {
            var item = await GetInstrumentSubscriptionAsync(key);
            return item?.Subscription.Instrument;
        }

        /// <summary>
        /// Yields null when the product's catalog held no instrument matching the key, because the
        /// matching step in SubscribeAsync uses FirstOrDefault.
        /// </summary>
        public async Task<InstrumentTradeSubscriptionEx> GetInstrumentSubscriptionAsync(InstrumentKeyEx key)
        {
            var items = await GetInstrumentSubscriptionsAsync(new[] { key });
            return items.FirstOrDefault();
        }

        public Task<IEnumerable<InstrumentTradeSubscriptionEx>> GetInstrumentSubscriptionsAsync()
        {
            return GetInstrumentSubscriptionsAsync(null);
        }

        public async Task<IEnumerable<InstrumentTradeSubscriptionEx>> GetInstrumentSubscriptionsAsync(
            IEnumerable<InstrumentKeyEx> instrumentKeys)
        {
            // A null key list means "return everything already subscribed" and starts no lookups;
            // any other list goes through SubscribeAsync.
            if (instrumentKeys != null)
            {
                return await SubscribeAsync(instrumentKeys);
            }
            return _subscribers.Values.SelectMany(x => x.TradeSubscriptions).ToArray();
        }

        public async Task<IEnumerable<InstrumentTradeSubscriptionEx>> SubscribeAsync(
            IEnumerable<InstrumentKeyEx> instrumentKeys)
        {
            // Distinct uses default object equality, because InstrumentKeyEx only adds an Equals
            // overload taking InstrumentDetails. Grouping by ProductKey then makes keys for the
            // same product but different months share one ProductSubscription and one lookup.
            var items = await Task.WhenAll(
                instrumentKeys.Distinct().ToArray().GroupBy(x => x.ProductKey)
                .ToArray()
                .Select(async x =>
                {
                    ProductSubscription sub;

                    if (!_subscribers.TryGetValue(x.Key, out sub))
                    {
                        sub = new ProductSubscription();
                        _subscribers.Add(x.Key, sub);
                    }

                    // For a product that has already started, this returns the existing task, so a
                    // repeated request waits on the same lookup instead of starting another.
                    await sub.StartAsync(_session, x.Key);
                    // Each key maps to the first trade subscription whose instrument has the same
                    // product and, if the key has an expiration, the same MMMyy month. Unmatched
                    // keys yield null, so the result holds one entry per key, grouped by product.
                    return x.Select(y => sub.TradeSubscriptions.FirstOrDefault(z => y.Equals(z.Subscription.Instrument.InstrumentDetails)));
                }));

            return items.SelectMany(x => x).ToArray();
        }

        /// <summary>
        /// Updates that carry an error are dropped rather than forwarded.
        /// </summary>
        private void OnLevel1SubscriptionFieldsUpdated(object sender, FieldsUpdatedEventArgs e)
        {
            if (e.Error != null)
            {
                return;
            }

            Level1Update?.Invoke(sender, e);
        }

        private void OnLevel2SubscriptionFieldsUpdated(object sender, FieldsUpdatedEventArgs e)
        {
            if (e.Error != null)
            {
                return;
            }

            Level2Update?.Invoke(sender, e);
        }

        /// <summary>
        /// Time-and-sales updates are forwarded as they arrive, with no error filtering.
        /// </summary>
        private void OnTimeAndSalesSubscriptionUpdate(object sender, TimeAndSalesEventArgs e)
        {
            TimeAndSalesUpdate?.Invoke(sender, e);
        }

        /// <summary>
        /// Order matters: each wrapper's price and time-and-sales subscriptions are removed first,
        /// then each product's lookup and catalog subscriptions, and the session last.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in _subscribers)
            {
                foreach (var sub in item.Value.TradeSubscriptions)
                {
                    UnsubscribeLeve1(sub);
                    UnsubscribeLeve2(sub);
                    UnsubscribeTimeAndSales(sub);
                }

                item.Value.Dispose();
            }

            _session?.Dispose();
        }
    }

    /// <summary>
    /// Identifies an instrument by product key plus an optional expiration, which Equals compares
    /// only at month granularity.
    /// </summary>
    internal sealed class InstrumentKeyEx
    {
        public ProductKey ProductKey { get; }

        public DateTime? Expiration { get; }

        public InstrumentKeyEx(ProductKey productKey)
        {
            this.ProductKey = productKey;
        }

        public InstrumentKeyEx(ProductKey productKey, DateTime? expiration): this(productKey)
        {
            this.Expiration = expiration;
        }

        /// <summary>
        /// Only futures and options keep an expiration; other product types get null, so in Equals
        /// they match any instrument of their product.
        /// </summary>
        public static InstrumentKeyEx Create(InstrumentDetails instrument)
        {
            DateTime? expiration;

            if (instrument.Key.ProductKey.Type == ProductType.Future
                || instrument.Key.ProductKey.Type == ProductType.Option)
            {
                expiration = instrument.ExpirationDate.ToDateTime();
            }
            else
            {
                expiration = null;
            }

            return new InstrumentKeyEx(instrument.Key.ProductKey, expiration);
        }

        /// <summary>
        /// Parses a four-part "symbol|market|type|expiry" string. For instance, a string whose type
        /// part is Stock yields a Stock product key with no expiration, and the fourth part is
        /// ignored. A wrong part count or an unknown market throws ArgumentException, and a bad
        /// expiry for a future or option makes DateTime.Parse throw.
        /// </summary>
        public static InstrumentKeyEx Create(string symbol)
        {
            var items = symbol.Trim().Split('|');

            if (items.Length != 4)
            {
                throw new ArgumentException(string.Format(Resources.Str_TTClient_UnknownMapping, symbol));
            }

            var sym = items[0].Trim();

            var mk = default(MarketKey);
            if (!MarketKey.TryParse(items[1].Trim(), true, ref mk))
            {
                throw new ArgumentException("Incorrect exchange name or this exchange is not supported.");
            }

            var expStr = items[3].Trim();

            // Parsed case-sensitively and the result is ignored: on failure instrumentType keeps
            // its default value of zero, which the switch either maps or rejects with
            // ArgumentOutOfRangeException.
            Enum.TryParse<ValbeZa.Plugins.InstrumentType>(items[2].Trim(), false, out ValbeZa.Plugins.InstrumentType instrumentType);

            ProductType pt;
            DateTime? exp = null;
            switch (instrumentType)
            {
                case ValbeZa.Plugins.InstrumentType.Future:
                    pt = ProductType.Future;
                    exp = DateTime.Parse(expStr, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case ValbeZa.Plugins.InstrumentType.Stock:
                    pt = ProductType.Stock;
                    break;
                case ValbeZa.Plugins.InstrumentType.Index:
                    pt = ProductType.Index;
                    break;
                case ValbeZa.Plugins.InstrumentType.Currency:
                    pt = ProductType.Forex;
                    break;
                case ValbeZa.Plugins.InstrumentType.Option:
                    pt = ProductType.Option;
                    exp = DateTime.Parse(expStr, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case ValbeZa.Plugins.InstrumentType.CFD:
                    pt = ProductType.CFD;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(instrumentType), instrumentType, null);
            }

            return new InstrumentKeyEx(new ProductKey(mk, pt, sym), exp);
        }

        /// <summary>
        /// Same mapping for a two-part "symbol|market" string, with the type and expiry given as
        /// separate arguments. For a future or option, a null expiry makes DateTime.Parse throw.
        /// </summary>
        public static InstrumentKeyEx Create(string symbol, ValbeZa.Plugins.InstrumentType instrumentType, string expiry = null)
        {
            var items = symbol.Trim().Split('|');

            if (items.Length != 2)
            {
                throw new ArgumentException(string.Format(Resources.Str_TTClient_UnknownMapping, symbol));
            }

            var sym = items[0].Trim();

            var mk = default(MarketKey);
            if (!MarketKey.TryParse(items[1].Trim(), true, ref mk))
            {
                throw new ArgumentException("Incorrect exchange name or this exchange is not supported.");
            }
            ProductType pt;
            DateTime? exp = null;
            switch (instrumentType)
            {
                case ValbeZa.Plugins.InstrumentType.Future:
                    pt = ProductType.Future;
                    exp = DateTime.Parse(expiry, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case ValbeZa.Plugins.InstrumentType.Stock:
                    pt = ProductType.Stock;
                    break;
                case ValbeZa.Plugins.InstrumentType.Index:
                    pt = ProductType.Index;
                    break;
                case ValbeZa.Plugins.InstrumentType.Currency:
                    pt = ProductType.Forex;
                    break;
                case ValbeZa.Plugins.InstrumentType.Option:
                    pt = ProductType.Option;
                    exp = DateTime.Parse(expiry, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case ValbeZa.Plugins.InstrumentType.CFD:
                    pt = ProductType.CFD;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(instrumentType), instrumentType, null);
            }

            return new InstrumentKeyEx(new ProductKey(mk, pt, sym), exp);
        }

        /// <summary>
        /// The product key must match exactly. When an expiration is set, only the month and
        /// two-digit year are compared in invariant culture, so instruments with any day in that
        /// month match.
        /// </summary>
        public bool Equals(InstrumentDetails instrument)
        {
            var pk = ProductKey;

            if (pk.Equals(instrument.Key.ProductKey))
            {
                if (Expiration.HasValue)
                {
                    return Expiration.Value.ToString("MMMyy", System.Globalization.CultureInfo.InvariantCulture) ==
                        instrument.ExpirationDate.ToDateTime().ToString("MMMyy", System.Globalization.CultureInfo.InvariantCulture);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Joins product name and market name with pipes and appends the expiration when present;
        /// the expiration uses DateTime's default ToString formatting.
        /// </summary>
        public string ToAtSymbol()
        {
            return (Expiration.HasValue) ?
                string.Join("|", ProductKey.Name, ProductKey.MarketKey.Name, Expiration) :
                string.Join("|", ProductKey.Name, ProductKey.MarketKey.Name);
        }
    }

    /// <summary>
    /// Looks up one product, then its instrument catalog, and creates a trade subscription for each
    /// catalog instrument. _productTimer completes true when instruments arrive, and false when the
    /// final lookup produced no catalog or the timeout elapses first.
    /// </summary>
    internal sealed class ProductSubscription: IDisposable
    {
        private const int TimerInterval = 15000; // 15 seconds
        private TaskCompletionSource<bool> _productTimer;
        private InstrumentCatalogSubscription _instrumentCatalogSubscription;
        private ProductLookupSubscription _productLookupSubscription;

        public List<InstrumentTradeSubscriptionEx> TradeSubscriptions { get; }

        /// <summary>
        /// Both properties read from the lookup subscription, so they are only usable after
        /// StartAsync has run and before Dispose clears it.
        /// </summary>
        public Session Session => _productLookupSubscription.Session;

        public Dispatcher Dispatcher => _productLookupSubscription.Dispatcher;
        
        /// <summary>
        /// Builds a new list on every read; it is empty while the catalog subscription has not
        /// started.
        /// </summary>
        public List<Instrument> Instruments => _instrumentCatalogSubscription?.Instruments?.Values.ToList() ??
            Enumerable.Empty<Instrument>().ToList();

        public ProductSubscription()
        {
            TradeSubscriptions = new List<InstrumentTradeSubscriptionEx>();
        }

        /// <summary>
        /// Only the first call starts the lookup; later calls return _productTimer's task directly,
        /// without the timeout race. The first call's task completes when the result is set or
        /// after 15000 ms, at which point the delay sets false, and it does not expose the boolean
        /// itself.
        /// </summary>
        public Task StartAsync(Session session, ProductKey productKey)
        {
            if (_productTimer != null)
            {
                return _productTimer.Task;
            }

            _productTimer = new TaskCompletionSource<bool>();

            // Captures the calling thread's dispatcher; the catalog subscription and trade
            // subscriptions later reuse it through the Dispatcher property.
            _productLookupSubscription = new ProductLookupSubscription(session, Dispatcher.Current, productKey);
            _productLookupSubscription.Update += OnProductLookupSubscriptionUpdate;
            _productLookupSubscription.Start();

            return Task.WhenAny(_productTimer.Task, Task.Delay(TimerInterval).ContinueWith(_ => SetResult(false)));
        }

        private void OnProductLookupSubscriptionUpdate(object s, ProductLookupSubscriptionEventArgs e)
        {
            // Only the first successful product update creates a catalog subscription; every
            // update after that is ignored.
            if (_instrumentCatalogSubscription != null)
            {
                return;
            }
            if (e.Product != null && e.Error == null)
            {
                _instrumentCatalogSubscription = new InstrumentCatalogSubscription(e.Product, Dispatcher);
                _instrumentCatalogSubscription.InstrumentsUpdated += OnInstrumentCatalogSubscriptionInstrumentsUpdated;
                _instrumentCatalogSubscription.Start();
            }

            // A final update that produced no catalog ends the wait with false instead of letting
            // it run to the timeout.
            if (e.IsFinal && _instrumentCatalogSubscription == null)
            {
                SetResult(false);
            }
        }

        private void OnInstrumentCatalogSubscriptionInstrumentsUpdated(object s, InstrumentCatalogUpdatedEventArgs e)
        {
            // Once the result is set, including after a timeout, further catalog updates are
            // ignored, so each product builds its trade list at most once. The loop subscribes
            // every instrument in the catalog, not only those in e.Added.
            if (e.Added != null
                && e.Added.Count > 0
                && e.Error == null
                && !_productTimer.Task.IsCompleted)
            {
                Instruments.ForEach(x =>
                {
                    var ex = new InstrumentTradeSubscription(Session, Dispatcher, x) { EnablePNL = true};
                    ex.Start();

                    TradeSubscriptions.Add(new InstrumentTradeSubscriptionEx(ex));
                });

                SetResult(true);
            }
        }

        /// <summary>
        /// The completion check lets the timeout continuation and both event handlers call this
        /// without SetResult throwing on a second completion.
        /// </summary>
        private void SetResult(bool res)
        {
            if (!_productTimer.Task.IsCompleted)
            {
                _productTimer.SetResult(res);
            }
        }

        /// <summary>
        /// Handlers are detached before the subscriptions are disposed, and both fields are then
        /// cleared.
        /// </summary>
        public void Dispose()
        {
            _productLookupSubscription.Update -= OnProductLookupSubscriptionUpdate;
            if (_instrumentCatalogSubscription != null)
            {
                _instrumentCatalogSubscription.InstrumentsUpdated -= OnInstrumentCatalogSubscriptionInstrumentsUpdated;
            }
            _productLookupSubscription?.Dispose();
            _instrumentCatalogSubscription?.Dispose();

            _productLookupSubscription = null;
            _instrumentCatalogSubscription = null;
        }
    }
}
