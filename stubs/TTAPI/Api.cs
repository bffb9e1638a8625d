// Stand-in for the trading vendor's .NET API (TradingTechnologies.TTAPI), not served by any package
// registry: the members the Trading Technologies wrapper program (104) calls. The vendor's login
// and trading servers route orders to exchanges and can't be had here, so this is a plain stand-in:
// every login is answered as failed, with its reason, and the subscriptions behind a login stay
// empty.
using System;
using System.Collections.Generic;
using TradingTechnologies.TTAPI.Tradebook;

namespace TradingTechnologies.TTAPI
{
    public delegate void InitializationCompleteHandler(TTAPI api, ApiCreationException ex);

    public abstract class TTAPI
    {
        public static event EventHandler ShutdownCompleted;

        /// <summary>Ends the API; ShutdownCompleted follows at once.</summary>
        public static void Shutdown()
        {
            ShutdownCompleted?.Invoke(null, EventArgs.Empty);
        }
    }

    public class UniversalLoginTTAPI : TTAPI
    {
        private readonly Dispatcher _dispatcher;
        private readonly string _user;

        private UniversalLoginTTAPI(Dispatcher dispatcher, string user)
        {
            _dispatcher = dispatcher;
            _user = user;
            Session = new Session();
        }

        public event EventHandler<AuthenticationStatusUpdateEventArgs> AuthenticationStatusUpdate;

        public Session Session { get; }

        /// <summary>Creates the API on the dispatcher's thread and hands it to the callback.</summary>
        public static void CreateUniversalLoginTTAPI(Dispatcher dispatcher, string user, string password, InitializationCompleteHandler callback)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
            {
                dispatcher.BeginInvoke(() => callback(null, new ApiCreationException("A user name and a password are needed.")));
                return;
            }
            var api = new UniversalLoginTTAPI(dispatcher, user);
            dispatcher.BeginInvoke(() => callback(api, null));
        }

        /// <summary>Starts the login; no login server stands behind this stand-in, so it fails.</summary>
        public void Start()
        {
            _dispatcher.BeginInvoke(() => AuthenticationStatusUpdate?.Invoke(this, new AuthenticationStatusUpdateEventArgs(
                new AuthenticationStatus(false, "no login server answers for user " + _user))));
        }
    }

    public class ApiCreationException : Exception
    {
        public ApiCreationException(string message) : base(message)
        {
        }
    }

    public class AuthenticationStatus
    {
        public AuthenticationStatus(bool isSuccess, string statusMessage)
        {
            IsSuccess = isSuccess;
            StatusMessage = statusMessage;
        }

        public bool IsSuccess { get; }
        public string StatusMessage { get; }
    }

    public class AuthenticationStatusUpdateEventArgs : EventArgs
    {
        public AuthenticationStatusUpdateEventArgs(AuthenticationStatus status)
        {
            Status = status;
        }

        public AuthenticationStatus Status { get; }
    }

    public class Session : IDisposable
    {
        public void Dispose()
        {
        }
    }

    /// <summary>Base of the subscriptions: started on a dispatcher, disposed when done.</summary>
    public abstract class SubscriptionBase : IDisposable
    {
        protected SubscriptionBase(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public Dispatcher Dispatcher { get; }

        public virtual void Start()
        {
        }

        public virtual void Dispose()
        {
        }
    }

    public enum ProductType
    {
        Future,
        Stock,
        Index,
        Forex,
        Option,
        CFD
    }

    public struct MarketKey
    {
        public MarketKey(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static bool TryParse(string text, bool ignoreCase, ref MarketKey key)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            key = new MarketKey(ignoreCase ? text.ToUpperInvariant() : text);
            return true;
        }

        public override string ToString() => Name;
    }

    public struct ProductKey
    {
        public ProductKey(MarketKey marketKey, ProductType type, string name)
        {
            MarketKey = marketKey;
            Type = type;
            Name = name;
        }

        public MarketKey MarketKey { get; }
        public ProductType Type { get; }
        public string Name { get; }

        public override string ToString() => string.Join("|", Name, MarketKey.Name, Type);
    }

    public struct InstrumentKey
    {
        public InstrumentKey(ProductKey productKey, string seriesKey)
        {
            ProductKey = productKey;
            SeriesKey = seriesKey;
        }

        public ProductKey ProductKey { get; }
        public string SeriesKey { get; }
    }

    public class Product
    {
        public ProductKey Key { get; set; }
    }

    public class InstrumentDetails
    {
        public InstrumentKey Key { get; set; }
        public ExpirationDate ExpirationDate { get; set; }
    }

    /// <summary>A contract's expiration, as the API holds it.</summary>
    public struct ExpirationDate
    {
        private readonly DateTime _date;

        public ExpirationDate(DateTime date)
        {
            _date = date;
        }

        public DateTime ToDateTime() => _date;
    }

    public class OrderFeed
    {
    }

    public class Instrument
    {
        public InstrumentDetails InstrumentDetails { get; set; } = new InstrumentDetails();

        public IEnumerable<OrderFeed> GetValidOrderFeeds() => new OrderFeed[0];
    }

    /// <summary>A price as the API holds it; a double here.</summary>
    public struct Price
    {
        private readonly double _value;

        private Price(double value)
        {
            _value = value;
        }

        public double ToDouble() => _value;

        public static Price FromDouble(object context, double value) => new Price(value);

        public static Price FromString(object context, string text) =>
            new Price(double.Parse(text, System.Globalization.CultureInfo.InvariantCulture));

        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public struct Quantity
    {
        private readonly int _value;

        private Quantity(int value)
        {
            _value = value;
        }

        public int ToInt() => _value;

        public static Quantity FromInt(object context, int value) => new Quantity(value);

        public static implicit operator long(Quantity q) => q._value;

        public override string ToString() => _value.ToString();
    }

    public enum FieldId
    {
        LastTradedPrice,
        TradedVolume,
        BidPrice,
        BidQuantity,
        AskPrice,
        AskQuantity
    }

    public enum UpdateType
    {
        Snapshot,
        Update
    }

    public enum PriceSubscriptionType
    {
        Level1,
        Level2
    }

    public class PriceSubscriptionSettings
    {
        public PriceSubscriptionSettings(PriceSubscriptionType type)
        {
            Type = type;
        }

        public PriceSubscriptionType Type { get; }
    }

    public class Field
    {
        public FieldId FieldId { get; set; }
        public object Value { get; set; }
    }

    /// <summary>The fields of a price subscription's update, by id and depth level.</summary>
    public class FieldsSet
    {
        private readonly List<Dictionary<FieldId, Field>> _levels = new List<Dictionary<FieldId, Field>> { new Dictionary<FieldId, Field>() };

        public PriceSubscription Subscription { get; set; }

        public Field this[FieldId id] => GetField(id, 0);

        public Field GetField(FieldId id, int level) => _levels[level][id];

        public int GetMaxDepthLevel() => _levels.Count;

        public IEnumerable<FieldId> GetFieldIds() => GetFieldIds(0);

        public IEnumerable<FieldId> GetFieldIds(int level) => _levels[level].Keys;

        public IEnumerable<FieldId> GetChangedFieldIds() => GetFieldIds(0);

        public IEnumerable<FieldId> GetChangedFieldIds(int level) => GetFieldIds(level);
    }

    public class FieldsUpdatedEventArgs : EventArgs
    {
        public FieldsSet Fields { get; set; }
        public UpdateType UpdateType { get; set; }
        public Exception Error { get; set; }
    }

    public class PriceSubscription : SubscriptionBase
    {
        public PriceSubscription(Instrument instrument, Dispatcher dispatcher) : base(dispatcher)
        {
            Instrument = instrument;
        }

        public Instrument Instrument { get; }
        public PriceSubscriptionSettings Settings { get; set; }

        public event EventHandler<FieldsUpdatedEventArgs> FieldsUpdated;
    }

    public class TimeAndSalesData
    {
        public Price TradePrice { get; set; }
        public Quantity TradeQuantity { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public class TimeAndSalesEventArgs : EventArgs
    {
        public Instrument Instrument { get; set; }
        public IList<TimeAndSalesData> Data { get; set; } = new List<TimeAndSalesData>();
    }

    public class TimeAndSalesSubscription : SubscriptionBase
    {
        public TimeAndSalesSubscription(Instrument instrument, Dispatcher dispatcher) : base(dispatcher)
        {
            Instrument = instrument;
        }

        public Instrument Instrument { get; }

        public event EventHandler<TimeAndSalesEventArgs> Update;
    }

    public class ProductLookupSubscriptionEventArgs : EventArgs
    {
        public Product Product { get; set; }
        public Exception Error { get; set; }
        public bool IsFinal { get; set; }
    }

    /// <summary>Looks a product up; with no server behind it, the one answer is final and empty.</summary>
    public class ProductLookupSubscription : SubscriptionBase
    {
        public ProductLookupSubscription(Session session, Dispatcher dispatcher, ProductKey productKey) : base(dispatcher)
        {
            Session = session;
            ProductKey = productKey;
        }

        public Session Session { get; }
        public ProductKey ProductKey { get; }

        public event EventHandler<ProductLookupSubscriptionEventArgs> Update;

        public override void Start()
        {
            Dispatcher.BeginInvoke(() => Update?.Invoke(this, new ProductLookupSubscriptionEventArgs
            {
                Error = new InvalidOperationException("Product " + ProductKey + " not found"),
                IsFinal = true
            }));
        }
    }

    public class InstrumentCatalogUpdatedEventArgs : EventArgs
    {
        public IList<Instrument> Added { get; set; } = new List<Instrument>();
        public Exception Error { get; set; }
    }

    public class InstrumentCatalogSubscription : SubscriptionBase
    {
        public InstrumentCatalogSubscription(Product product, Dispatcher dispatcher) : base(dispatcher)
        {
            Product = product;
        }

        public Product Product { get; }
        public Dictionary<InstrumentKey, Instrument> Instruments { get; } = new Dictionary<InstrumentKey, Instrument>();

        public event EventHandler<InstrumentCatalogUpdatedEventArgs> InstrumentsUpdated;
    }
}
