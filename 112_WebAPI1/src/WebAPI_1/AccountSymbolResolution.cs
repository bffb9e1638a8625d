/*
 * Defines protobuf-net message contracts for accounts, symbol resolution, last-statement balances,
 * currency rates and session-information requests. Each class maps its properties to numbered
 * protobuf fields through attributes, and the serializer reads and writes through those
 * properties, which wrap private backing fields. Fields marked required are always written, while
 * optional fields with a DefaultValue are left out when they hold that default. Repeated fields
 * are get-only lists created together with the object, so deserialization appends into them and
 * callers fill them with Add. Every class keeps an extension object that holds fields read from
 * the wire but not declared here, so they are written back on re-serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using global::ProtoBuf;

namespace WebAPI_1
{
  /// <summary>
  /// Account record; tags 1 to 4 are required, so they are written even when zero or empty, and
  /// tags 5 to 9 are optional.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Account")]
  public class Account : IExtensible
  {
    private int _account_id;
    private string _brokerage_account_id;
    private string _name;
    private long _last_statement_date;
    private bool _is_view_only;
    private bool _is_unauthorized;
    private long _account_cluster_id;
    private uint _account_connection_status;
    private google.protobuf.Timestamp _account_connection_status_utc_timestamp;
    /// <summary>
    /// Named status values 1 to 4; the account_connection_status property below is a raw uint, so
    /// these names exist only for callers that cast it.
    /// </summary>
    [ProtoContract(Name=@"AccountConnectionStatus")]
    public enum AccountConnectionStatus
    {
            
      [ProtoEnum(Name=@"OFFLINE", Value=1)]
      OFFLINE = 1,
            
      [ProtoEnum(Name=@"DISCONNECTED", Value=2)]
      DISCONNECTED = 2,
            
      [ProtoEnum(Name=@"CONNECTING", Value=3)]
      CONNECTING = 3,
            
      [ProtoEnum(Name=@"CONNECTED", Value=4)]
      CONNECTED = 4
    }

      
    /// <summary>
    /// ZigZag encoding maps signed values to small unsigned varints: -1 becomes 1, 1 becomes 2 and
    /// -2 becomes 3, so small negative ids stay one byte long.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"account_id", DataFormat = DataFormat.ZigZag)]
    public int account_id
    {
      get => this._account_id;
        
      set => this._account_id = value;
    }
      
    [ProtoMember(2, IsRequired = true, Name=@"brokerage_account_id", DataFormat = DataFormat.Default)]
    public string brokerage_account_id
    {
      get => this._brokerage_account_id;
        
      set => this._brokerage_account_id = value;
    }
      
    [ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get => this._name;
        
      set => this._name = value;
    }
      
    /// <summary>
    /// Encoded as zigzag sint64; because the field is required, a value of 0 is still written.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"last_statement_date", DataFormat = DataFormat.ZigZag)]
    public long last_statement_date
    {
      get => this._last_statement_date;
        
      set => this._last_statement_date = value;
    }
      
    /// <summary>
    /// Optional with default false, so only true is written; a message without the field reads back
    /// as false.
    /// </summary>
    [DefaultValue(false), ProtoMember(5, IsRequired = false, Name=@"is_view_only", DataFormat = DataFormat.Default)]
    public bool is_view_only
    {
      get => this._is_view_only;
        
      set => this._is_view_only = value;
    }
      
    [DefaultValue(false), ProtoMember(6, IsRequired = false, Name=@"is_unauthorized", DataFormat = DataFormat.Default)]
    public bool is_unauthorized
    {
      get => this._is_unauthorized;
        
      set => this._is_unauthorized = value;
    }
      
    /// <summary>
    /// Omitted from the output when 0, so a zero cluster id and an absent one read back the same
    /// way.
    /// </summary>
    [DefaultValue(default(long)), ProtoMember(7, IsRequired = false, Name=@"account_cluster_id", DataFormat = DataFormat.ZigZag)]
    public long account_cluster_id
    {
      get => this._account_cluster_id;
        
      set => this._account_cluster_id = value;
    }
      
    /// <summary>
    /// FixedSize makes this a fixed32 field that always takes four bytes, for example a status of 4
    /// uses four bytes rather than one. The value is not checked against the enum, so numbers
    /// outside 1 to 4 pass through unchanged.
    /// </summary>
    [DefaultValue(default(long)), ProtoMember(8, IsRequired = false, Name=@"account_connection_status", DataFormat = DataFormat.FixedSize)]
    public uint account_connection_status
    {
      get => this._account_connection_status;
        
      set => this._account_connection_status = value;
    }
      
    /// <summary>
    /// Optional nested timestamp message; a null reference writes nothing, and reading a message
    /// without tag 9 leaves the property null.
    /// </summary>
    [DefaultValue((string)null), ProtoMember(9, IsRequired = false, Name=@"account_connection_status_utc_timestamp", DataFormat = DataFormat.Default)]
    public google.protobuf.Timestamp account_connection_status_utc_timestamp
    {
      get => this._account_connection_status_utc_timestamp;
        
      set => this._account_connection_status_utc_timestamp = value;
    }
    /// <summary>
    /// Lazily created store for unknown fields; GetExtensionObject returns null while it is unset
    /// and createIfMissing is false.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Single-field request carrying the symbol text to resolve; the field is required, so it is
  /// written even when the string is empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SymbolResolutionRequest")]
  public class SymbolResolutionRequest : IExtensible
  {
    private string _symbol;
      
    [ProtoMember(1, IsRequired = true, Name=@"symbol", DataFormat = DataFormat.Default)]
    public string symbol
    {
      get => this._symbol;
        
      set => this._symbol = value;
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Carries resolved contract metadata as a required nested message, plus an optional deleted flag
  /// that is written only when true.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SymbolResolutionReport")]
  public class SymbolResolutionReport : IExtensible
  {
    private WebAPI_1.ContractMetadata _contract_metadata;
    private bool _deleted;
      
    [ProtoMember(1, IsRequired = true, Name=@"contract_metadata", DataFormat = DataFormat.Default)]
    public WebAPI_1.ContractMetadata contract_metadata
    {
      get => this._contract_metadata;
        
      set => this._contract_metadata = value;
    }
      
    [DefaultValue(false), ProtoMember(2, IsRequired = false, Name=@"deleted", DataFormat = DataFormat.Default)]
    public bool deleted
    {
      get => this._deleted;
        
      set => this._deleted = value;
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Declares no fields, so an instance serializes to an empty payload and only unknown fields can
  /// appear in its extension object.
  /// </summary>
  [Serializable, ProtoContract(Name=@"LastStatementBalancesRequest")]
  public class LastStatementBalancesRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Wraps zero or more Balance entries under repeated tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name=@"LastStatementBalancesReport")]
  public class LastStatementBalancesReport : IExtensible
  {
    /// <summary>
    /// Readonly and initialized here, so the list is never null; deserializing into an existing
    /// instance appends to it rather than replacing it.
    /// </summary>
    private readonly List<Balance> _balance = new List<WebAPI_1.Balance>();
    [ProtoMember(1, Name=@"balance", DataFormat = DataFormat.Default)]
    public List<Balance> balance => this._balance;
      
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// One statement balance line for an account and currency; all twelve fields are required and
  /// always written.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Balance")]
  public class Balance : IExtensible
  {
    /// <summary>
    /// The integer identifiers and the statement date below use zigzag encoding; the currency is a
    /// length-prefixed string.
    /// </summary>
    private int _id;
    private int _account_id;
    private long _statement_date;
    private string _currency;
    /// <summary>
    /// The monetary fields are doubles, which protobuf always stores as eight-byte fixed64, so
    /// FixedSize on them matches the standard encoding.
    /// </summary>
    private double _balance;
    private double _total_value;
    private double _ote;
    private double _upl;
    private double _mvo;
    private double _cash_excess;
    private double _collateral;
    private double _initial_margin;
      
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.ZigZag)]
    public int id
    {
      get => this._id;
        
      set => this._id = value;
    }
      
    [ProtoMember(2, IsRequired = true, Name=@"account_id", DataFormat = DataFormat.ZigZag)]
    public int account_id
    {
      get => this._account_id;
        
      set => this._account_id = value;
    }
      
    [ProtoMember(3, IsRequired = true, Name=@"statement_date", DataFormat = DataFormat.ZigZag)]
    public long statement_date
    {
      get => this._statement_date;
        
      set => this._statement_date = value;
    }
      
    [ProtoMember(4, IsRequired = true, Name=@"currency", DataFormat = DataFormat.Default)]
    public string currency
    {
      get => this._currency;
        
      set => this._currency = value;
    }
      
    [ProtoMember(5, IsRequired = true, Name=@"balance", DataFormat = DataFormat.FixedSize)]
    public double balance
    {
      get => this._balance;
        
      set => this._balance = value;
    }
      
    [ProtoMember(6, IsRequired = true, Name=@"total_value", DataFormat = DataFormat.FixedSize)]
    public double total_value
    {
      get => this._total_value;
        
      set => this._total_value = value;
    }
      
    [ProtoMember(7, IsRequired = true, Name=@"ote", DataFormat = DataFormat.FixedSize)]
    public double ote
    {
      get => this._ote;
        
      set => this._ote = value;
    }
      
    [ProtoMember(8, IsRequired = true, Name=@"upl", DataFormat = DataFormat.FixedSize)]
    public double upl
    {
      get => this._upl;
        
      set => this._upl = value;
    }
      
    [ProtoMember(9, IsRequired = true, Name=@"mvo", DataFormat = DataFormat.FixedSize)]
    public double mvo
    {
      get => this._mvo;
        
      set => this._mvo = value;
    }
      
    [ProtoMember(10, IsRequired = true, Name=@"cash_excess", DataFormat = DataFormat.FixedSize)]
    public double cash_excess
    {
      get => this._cash_excess;
        
      set => this._cash_excess = value;
    }
      
    [ProtoMember(11, IsRequired = true, Name=@"collateral", DataFormat = DataFormat.FixedSize)]
    public double collateral
    {
      get => this._collateral;
        
      set => this._collateral = value;
    }
      
    [ProtoMember(12, IsRequired = true, Name=@"initial_margin", DataFormat = DataFormat.FixedSize)]
    public double initial_margin
    {
      get => this._initial_margin;
        
      set => this._initial_margin = value;
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Declares no fields; like the balances request, it serializes to an empty payload.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CurrencyRatesRequest")]
  public class CurrencyRatesRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Wraps zero or more per-brokerage rate sets under repeated tag 1; an empty list writes nothing.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CurrencyRatesReport")]
  public class CurrencyRatesReport : IExtensible
  {
    private readonly List<BrokerageCurrencyRates> _brokerage_currency_rates = new List<WebAPI_1.BrokerageCurrencyRates>();
    [ProtoMember(1, Name=@"brokerage_currency_rates", DataFormat = DataFormat.Default)]
    public List<BrokerageCurrencyRates> brokerage_currency_rates => this._brokerage_currency_rates;
      
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Rates for one brokerage, expressed against master_currency, on a statement date, with a
  /// repeated list of CurrencyRate entries.
  /// </summary>
  [Serializable, ProtoContract(Name=@"BrokerageCurrencyRates")]
  public class BrokerageCurrencyRates : IExtensible
  {
    /// <summary>
    /// Fixed32 on the wire, so every brokerage id takes four bytes whatever its value.
    /// </summary>
    private uint _brokerage_id;
    private string _master_currency;
    private long _statement_date;
    /// <summary>
    /// Get-only and pre-created; an empty list writes no tag-4 entries, and decoding appends each
    /// repeated tag-4 message in order.
    /// </summary>
    private readonly List<CurrencyRate> _currency_rate = new List<WebAPI_1.CurrencyRate>();
      
    [ProtoMember(1, IsRequired = true, Name=@"brokerage_id", DataFormat = DataFormat.FixedSize)]
    public uint brokerage_id
    {
      get => this._brokerage_id;
        
      set => this._brokerage_id = value;
    }
      
    [ProtoMember(2, IsRequired = true, Name=@"master_currency", DataFormat = DataFormat.Default)]
    public string master_currency
    {
      get => this._master_currency;
        
      set => this._master_currency = value;
    }
      
    [ProtoMember(3, IsRequired = true, Name=@"statement_date", DataFormat = DataFormat.ZigZag)]
    public long statement_date
    {
      get => this._statement_date;
        
      set => this._statement_date = value;
    }
      
    [ProtoMember(4, Name=@"currency_rate", DataFormat = DataFormat.Default)]
    public List<CurrencyRate> currency_rate => this._currency_rate;
      
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// One currency and its rate; fields are tagged 2 and 3, and tag numbers rather than declaration
  /// order identify them on the wire, so renumbering breaks compatibility with existing peers.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CurrencyRate")]
  public class CurrencyRate : IExtensible
  {
    private string _currency;
    private double _rate;
      
    [ProtoMember(2, IsRequired = true, Name=@"currency", DataFormat = DataFormat.Default)]
    public string currency
    {
      get => this._currency;
        
      set => this._currency = value;
    }
      
    /// <summary>
    /// Stored as an eight-byte double and always written, even when the rate is 0.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"rate", DataFormat = DataFormat.FixedSize)]
    public double rate
    {
      get => this._rate;
        
      set => this._rate = value;
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }
    
  /// <summary>
  /// Asks for session information by id, with an optional time range given as sint64 values.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SessionInformationRequest")]
  public class SessionInformationRequest : IExtensible
  {
    private int _session_info_id;
    private long _from_utc_time;
    private long _to_utc_time;
      
    [ProtoMember(1, IsRequired = true, Name=@"session_info_id", DataFormat = DataFormat.ZigZag)]
    public int session_info_id
    {
      get => this._session_info_id;
        
      set => this._session_info_id = value;
    }
      
    /// <summary>
    /// Both range bounds default to 0 and are omitted when 0, so a request that leaves them unset
    /// and one that sets them to 0 encode to identical bytes.
    /// </summary>
    [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name=@"from_utc_time", DataFormat = DataFormat.ZigZag)]
    public long from_utc_time
    {
      get => this._from_utc_time;
        
      set => this._from_utc_time = value;
    }
      
    [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name=@"to_utc_time", DataFormat = DataFormat.ZigZag)]
    public long to_utc_time
    {
      get => this._to_utc_time;
        
      set => this._to_utc_time = value;
    }
    /// <summary>
    /// Same lazily created unknown-field store as in the other messages; it stays null until the
    /// serializer or a caller requests it with createIfMissing set.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
  }

}
