/*
 * Holds one quote record read from or written to JSON through Newtonsoft.Json, keeping each value
 * in a private field behind a plain get/set property with no checks or conversions. The
 * JsonProperty attributes pair every property with its wire key, so a C# property can be renamed
 * safely, but editing a key string breaks the mapping for that value. Option-related keys are
 * marked to skip nulls, so a quote without them serializes without those keys, and a JSON null
 * there leaves the property as it was.
 */
namespace Tradier.Market.Quotes
{
  using System;
  using Newtonsoft.Json;
  using ValbeZa.Tradier;
  using ValbeZa.Plugins;

  /// <summary>
  /// Has no constructor or logic, so a new instance holds null strings and nullables and zero longs
  /// and doubles until the serializer or a caller fills it.
  /// </summary>
  internal class Quote
  {
    private string symbol;

    private string description;

    private string exchange;

    /// <summary>
    /// Read through Newtonsoft's default enum handling, which accepts a member name or a number;
    /// text that matches no member makes deserialization throw.
    /// </summary>
    private ValbeZa.Tradier.Commands.TypeEnum type;

    /// <summary>
    /// Most prices are nullable, so a JSON null or a missing key comes through as null rather than
    /// as a misleading zero.
    /// </summary>
    private double? last;

    private double? change;

    /// <summary>
    /// Volumes, sizes and the date fields are non-nullable longs. A missing key leaves 0, which
    /// cannot be told apart from a real zero. A JSON null cannot be converted to long, so the read
    /// throws instead.
    /// </summary>
    private long volume;

    private double? open;

    private double? high;

    private double? low;

    private double? close;

    private double? bid;

    private double? ask;

    private string underlying;

    private double? strike;

    private double? changePercentage;

    private long averageVolume;

    private long lastVolume;

    /// <summary>
    /// Kept as the raw integer from the payload; nothing here turns it into a date or time.
    /// </summary>
    private long tradeDate;

    private double? prevClose;

    /// <summary>
    /// Unlike the other prices, the 52-week range is a non-nullable double, so a missing key reads
    /// as 0 and a JSON null fails conversion.
    /// </summary>
    private double week52High;

    private double week52Low;

    private long bidSize;

    private string bidExchange;

    private long bidDate;

    private long askSize;

    private string askExchange;

    private long askDate;

    private double? openInterest;

    private double? contractSize;

    /// <summary>
    /// Filled by the serializer's own date parsing of the key's text; absent or null leaves it
    /// null.
    /// </summary>
    private DateTimeOffset? expirationDate;

    private string expirationType;

    private OptionType? optionType;

    private string rootSymbol;

    /// <summary>
    /// Kept as one undivided string; any list it carries is not split here.
    /// </summary>
    private string rootSymbols;

    [JsonPropertyAttribute("symbol")]
    public string Symbol
    {
      get{ return this.symbol; }
      set{ this.symbol = value; }
    }

    [JsonPropertyAttribute("description")]
    public string Description
    {
      get{ return this.description; }
      set{ this.description = value; }
    }

    /// <summary>
    /// Several wire keys differ from the property names, such as exch, prevclose, bidexch and
    /// askexch, so check the attribute before matching a payload key to a property.
    /// </summary>
    [JsonPropertyAttribute("exch")]
    public string Exchange
    {
      get{ return this.exchange; }
      set{ this.exchange = value; }
    }

    [JsonPropertyAttribute("type")]
    public ValbeZa.Tradier.Commands.TypeEnum Type
    {
      get{
         return this.type;
      }
      set{
         this.type = value;
      }
    }

    [JsonPropertyAttribute("last")]
    public double? Last
    {
      get{ return this.last; }
      set{ this.last = value; }
    }

    [JsonPropertyAttribute("change")]
    public double? Change
    {
      get{ return this.change; }
      set{ this.change = value; }
    }

    [JsonPropertyAttribute("volume")]
    public long Volume
    {
      get{ return this.volume; }
      set{ this.volume = value; }
    }

    [JsonPropertyAttribute("open")]
    public double? Open
    {
      get{ return this.open; }
      set{ this.open = value; }
    }

    [JsonPropertyAttribute("high")]
    public double? High
    {
      get{ return this.high; }
      set{ this.high = value; }
    }

    [JsonPropertyAttribute("low")]
    public double? Low
    {
      get{ return this.low; }
      set{ this.low = value; }
    }

    [JsonPropertyAttribute("close")]
    public double? Close
    {
      get{ return this.close; }
      set{ this.close = value; }
    }

    [JsonPropertyAttribute("bid")]
    public double? Bid
    {
      get{ return this.bid; }
      set{ this.bid = value; }
    }

    [JsonPropertyAttribute("ask")]
    public double? Ask
    {
      get{ return this.ask; }
      set{ this.ask = value; }
    }

    /// <summary>
    /// NullValueHandling.Ignore cuts both ways: a null Underlying is omitted when serializing, and
    /// a JSON null is skipped when deserializing, so the setter is not called and any earlier value
    /// stays.
    /// </summary>
    [JsonPropertyAttribute("underlying", NullValueHandling = NullValueHandling.Ignore)]
    public string Underlying
    {
      get{ return this.underlying; }
      set{ this.underlying = value; }
    }

    [JsonPropertyAttribute("strike", NullValueHandling = NullValueHandling.Ignore)]
    public double? Strike
    {
      get{ return this.strike; }
      set{ this.strike = value; }
    }

    [JsonPropertyAttribute("change_percentage")]
    public double? ChangePercentage
    {
      get{ return this.changePercentage; }
      set{ this.changePercentage = value; }
    }

    [JsonPropertyAttribute("average_volume")]
    public long AverageVolume
    {
      get{ return this.averageVolume; }
      set{ this.averageVolume = value; }
    }

    [JsonPropertyAttribute("last_volume")]
    public long LastVolume
    {
      get{ return this.lastVolume; }
      set{ this.lastVolume = value; }
    }

    /// <summary>
    /// Same raw long form as the bid and ask dates below; comparing it with ExpirationDate needs a
    /// conversion done elsewhere.
    /// </summary>
    [JsonPropertyAttribute("trade_date")]
    public long TradeDate
    {
      get{ return this.tradeDate; }
      set{ this.tradeDate = value; }
    }

    [JsonPropertyAttribute("prevclose")]
    public double? PrevClose
    {
      get{ return this.prevClose; }
      set{ this.prevClose = value; }
    }

    [JsonPropertyAttribute("week_52_high")]
    public double Week52High
    {
      get{ return this.week52High; }
      set{ this.week52High = value; }
    }

    [JsonPropertyAttribute("week_52_low")]
    public double Week52Low
    {
      get{ return this.week52Low; }
      set{ this.week52Low = value; }
    }

    [JsonPropertyAttribute("bidsize")]
    public long BidSize
    {
      get{ return this.bidSize; }
      set{ this.bidSize = value; }
    }

    [JsonPropertyAttribute("bidexch")]
    public string BidExchange
    {
      get{ return this.bidExchange; }
      set{ this.bidExchange = value; }
    }

    [JsonPropertyAttribute("bid_date")]
    public long BidDate
    {
      get{ return this.bidDate; }
      set{ this.bidDate = value; }
    }

    [JsonPropertyAttribute("asksize")]
    public long AskSize
    {
      get{ return this.askSize; }
      set{ this.askSize = value; }
    }

    [JsonPropertyAttribute("askexch")]
    public string AskExchange
    {
      get{ return this.askExchange; }
      set{ this.askExchange = value; }
    }

    [JsonPropertyAttribute("ask_date")]
    public long AskDate
    {
      get{ return this.askDate; }
      set{ this.askDate = value; }
    }

    [JsonPropertyAttribute("open_interest", NullValueHandling = NullValueHandling.Ignore)]
    public double? OpenInterest
    {
      get{ return this.openInterest; }
      set{ this.openInterest = value; }
    }

    [JsonPropertyAttribute("contract_size", NullValueHandling = NullValueHandling.Ignore)]
    public double? ContractSize
    {
      get{ return this.contractSize; }
      set{ this.contractSize = value; }
    }

    [JsonPropertyAttribute("expiration_date", NullValueHandling = NullValueHandling.Ignore)]
    public DateTimeOffset? ExpirationDate
    {
      get{ return this.expirationDate; }
      set{ this.expirationDate = value; }
    }

    [JsonPropertyAttribute("expiration_type", NullValueHandling = NullValueHandling.Ignore)]
    public string ExpirationType
    {
      get{ return this.expirationType; }
      set{ this.expirationType = value; }
    }

    /// <summary>
    /// The property has the same name as its enum type, which C# allows. Nulls are skipped as with
    /// the other option keys.
    /// </summary>
    [JsonPropertyAttribute("option_type", NullValueHandling = NullValueHandling.Ignore)]
    public OptionType? OptionType
    {
      get{ return this.optionType; }
      set{ this.optionType = value; }
    }

    [JsonPropertyAttribute("root_symbol", NullValueHandling = NullValueHandling.Ignore)]
    public string RootSymbol
    {
      get{ return this.rootSymbol; }
      set{ this.rootSymbol = value; }
    }

    [JsonPropertyAttribute("root_symbols", NullValueHandling = NullValueHandling.Ignore)]
    public string RootSymbols
    {
      get{ return this.rootSymbols; }
      set{ this.rootSymbols = value; }
    }
  }
}
