/*
 * Defines protobuf-net message contracts for a logon exchange and a password-change exchange: a
 * Logon request, a LogonResult reply, and client/server routine wrappers, paired by name, that
 * carry an opening message, lists of password requests or responses, a result, or an abort. The
 * classes hold only properties; protobuf-net reads the ProtoContract and ProtoMember attributes to
 * map each property to a numbered wire field and to pick its encoding. All six classes implement
 * IExtensible, so fields with tags a class does not declare are kept rather than dropped when a
 * message is read and written again. LogonRoutineServer embeds LogonResult, so that class's field
 * rules also apply inside the wrapper.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace WebAPI_1
{
  /// <summary>
  /// Logon request. Each optional member's initializer matches its DefaultValue. When writing,
  /// protobuf-net skips a field equal to its DefaultValue. When reading, an absent field keeps the
  /// initializer. Change both together, or an omitted field reads back as a different value than
  /// was sent.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Logon")]
  public class Logon : IExtensible
  {
    private string _user_name = "";
    [DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default)]
    public string user_name
    {
      get { return this._user_name; }
      set { this._user_name = value; }
    }
    private string _password = "";
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = DataFormat.Default)]
    public string password
    {
      get { return this._password; }
      set { this._password = value; }
    }
    /// <summary>
    /// Tag 14 is declared between tags 2 and 3. Only the number identifies the field on the wire,
    /// so declaration order does not matter. Renumbering any member, however, breaks decoding for
    /// peers that use the old numbers.
    /// </summary>
    private string _access_token = "";
    [DefaultValue("")]
    [ProtoMember(14, IsRequired = false, Name=@"access_token", DataFormat = DataFormat.Default)]
    public string access_token
    {
      get { return this._access_token; }
      set { this._access_token = value; }
    }
    private string _one_time_password = "";
    [DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"one_time_password", DataFormat = DataFormat.Default)]
    public string one_time_password
    {
      get { return this._one_time_password; }
      set { this._one_time_password = value; }
    }
    private string _private_label = "";
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name=@"private_label", DataFormat = DataFormat.Default)]
    public string private_label
    {
      get { return this._private_label; }
      set { this._private_label = value; }
    }
    /// <summary>
    /// Required with no initializer or DefaultValue, so it starts as null. Once set, it is emitted
    /// even when it equals a default such as an empty string.
    /// </summary>
    private string _client_app_id;
    [ProtoMember(5, IsRequired = true, Name=@"client_app_id", DataFormat = DataFormat.Default)]
    public string client_app_id
    {
      get { return this._client_app_id; }
      set { this._client_app_id = value; }
    }
    private string _client_version;
    [ProtoMember(6, IsRequired = true, Name=@"client_version", DataFormat = DataFormat.Default)]
    public string client_version
    {
      get { return this._client_version; }
      set { this._client_version = value; }
    }
    private bool _drop_concurrent_session = false;
    [DefaultValue(false)]
    [ProtoMember(7, IsRequired = false, Name=@"drop_concurrent_session", DataFormat = DataFormat.Default)]
    public bool drop_concurrent_session
    {
      get { return this._drop_concurrent_session; }
      set { this._drop_concurrent_session = value; }
    }
    /// <summary>
    /// TwosComplement on a uint writes a plain varint, seven bits per byte. For example, 300 takes
    /// two bytes and 0 is skipped because it matches DefaultValue.
    /// </summary>
    private uint _collapsing_level = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(8, IsRequired = false, Name=@"collapsing_level", DataFormat = DataFormat.TwosComplement)]
    public uint collapsing_level
    {
      get { return this._collapsing_level; }
      set { this._collapsing_level = value; }
    }
    private uint _protocol_version_minor = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(9, IsRequired = false, Name=@"protocol_version_minor", DataFormat = DataFormat.TwosComplement)]
    public uint protocol_version_minor
    {
      get { return this._protocol_version_minor; }
      set { this._protocol_version_minor = value; }
    }
    private uint _protocol_version_major = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(10, IsRequired = false, Name=@"protocol_version_major", DataFormat = DataFormat.TwosComplement)]
    public uint protocol_version_major
    {
      get { return this._protocol_version_major; }
      set { this._protocol_version_major = value; }
    }
    /// <summary>
    /// The property has no setter, so deserialization appends to this existing list instead of
    /// replacing it. Reading twice into the same object accumulates entries. Without IsPacked, each
    /// element is written as its own tagged varint.
    /// </summary>
    private readonly List<uint> _session_settings = new List<uint>();
    [ProtoMember(11, Name=@"session_settings", DataFormat = DataFormat.TwosComplement)]
    public List<uint> session_settings
    {
      get { return this._session_settings; }
    }
      
    private uint _bandwidth = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(12, IsRequired = false, Name=@"bandwidth", DataFormat = DataFormat.TwosComplement)]
    public uint bandwidth
    {
      get { return this._bandwidth; }
      set { this._bandwidth = value; }
    }
    private string _dialect_id = "";
    [DefaultValue("")]
    [ProtoMember(13, IsRequired = false, Name=@"dialect_id", DataFormat = DataFormat.Default)]
    public string dialect_id
    {
      get { return this._dialect_id; }
      set { this._dialect_id = value; }
    }
    private string _fingerprint = "";
    [DefaultValue("")]
    [ProtoMember(15, IsRequired = false, Name=@"fingerprint", DataFormat = DataFormat.Default)]
    public string fingerprint
    {
      get { return this._fingerprint; }
      set { this._fingerprint = value; }
    }
    private string _operating_system = "";
    [DefaultValue("")]
    [ProtoMember(16, IsRequired = false, Name=@"operating_system", DataFormat = DataFormat.Default)]
    public string operating_system
    {
      get { return this._operating_system; }
      set { this._operating_system = value; }
    }
    private string _browser = "";
    [DefaultValue("")]
    [ProtoMember(17, IsRequired = false, Name=@"browser", DataFormat = DataFormat.Default)]
    public string browser
    {
      get { return this._browser; }
      set { this._browser = value; }
    }
    private string _device_model = "";
    [DefaultValue("")]
    [ProtoMember(18, IsRequired = false, Name=@"device_model", DataFormat = DataFormat.Default)]
    public string device_model
    {
      get { return this._device_model; }
      set { this._device_model = value; }
    }
    private IExtension extensionObject;
  
    /// <summary>
    /// Wire names and values come from the ProtoEnum attributes. session_settings is typed uint,
    /// not this enum, so values outside 1 and 2 pass through the serializer unchecked.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SessionSetting")]
    public enum SessionSetting
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALLOW_SESSION_RESTORE", Value=1)]
      ALLOW_SESSION_RESTORE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALLOW_SESSION_JOIN", Value=2)]
      ALLOW_SESSION_JOIN = 2
    }
  
    /// <summary>
    /// Returns the store for unrecognized fields. protobuf-net creates it lazily only when
    /// createIfMissing is true, and the assignment caches it in extensionObject so later calls
    /// reuse the same instance.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return extensionObject = global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Logon reply. Six fields are marked required and are written even at their default, so a zero
  /// result_code or server_time still appears on the wire.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"LogonResult")]
  public class LogonResult : IExtensible
  {
    /// <summary>
    /// Kept as uint rather than ResultCode, so compare by casting. For example, a reply carrying
    /// 106 matches (uint)ResultCode.REDIRECTED, and an unlisted code such as 102 decodes without
    /// error.
    /// </summary>
    private uint _result_code;
    [ProtoMember(1, IsRequired = true, Name=@"result_code", DataFormat = DataFormat.TwosComplement)]
    public uint result_code
    {
      get { return this._result_code; }
      set { this._result_code = value; }
    }
    /// <summary>
    /// Required string with no initializer, so it is null until assigned.
    /// </summary>
    private string _base_time;
    [ProtoMember(2, IsRequired = true, Name=@"base_time", DataFormat = DataFormat.Default)]
    public string base_time
    {
      get { return this._base_time; }
      set { this._base_time = value; }
    }
    private string _session_token = "";
    [DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"session_token", DataFormat = DataFormat.Default)]
    public string session_token
    {
      get { return this._session_token; }
      set { this._session_token = value; }
    }
    private string _text_message = "";
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name=@"text_message", DataFormat = DataFormat.Default)]
    public string text_message
    {
      get { return this._text_message; }
      set { this._text_message = value; }
    }
    private string _redirect_url = "";
    [DefaultValue("")]
    [ProtoMember(5, IsRequired = false, Name=@"redirect_url", DataFormat = DataFormat.Default)]
    public string redirect_url
    {
      get { return this._redirect_url; }
      set { this._redirect_url = value; }
    }
    private uint _protocol_version_minor;
    [ProtoMember(6, IsRequired = true, Name=@"protocol_version_minor", DataFormat = DataFormat.TwosComplement)]
    public uint protocol_version_minor
    {
      get { return this._protocol_version_minor; }
      set { this._protocol_version_minor = value; }
    }
    private uint _protocol_version_major;
    [ProtoMember(7, IsRequired = true, Name=@"protocol_version_major", DataFormat = DataFormat.TwosComplement)]
    public uint protocol_version_major
    {
      get { return this._protocol_version_major; }
      set { this._protocol_version_major = value; }
    }
    /// <summary>
    /// ZigZag maps signed values to unsigned before varint encoding: 0→0, -1→1, 1→2, -2→3. A small
    /// negative id therefore takes one byte instead of the ten a two's-complement negative would
    /// take.
    /// </summary>
    private int _user_id = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.ZigZag)]
    public int user_id
    {
      get { return this._user_id; }
      set { this._user_id = value; }
    }
    /// <summary>
    /// Required and ZigZag-encoded as a 64-bit value, so negative times stay compact. Zero is still
    /// written because the field is required.
    /// </summary>
    private long _server_time;
    [ProtoMember(9, IsRequired = true, Name=@"server_time", DataFormat = DataFormat.ZigZag)]
    public long server_time
    {
      get { return this._server_time; }
      set { this._server_time = value; }
    }
    private uint _inactivity_timeout = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(10, IsRequired = false, Name=@"inactivity_timeout", DataFormat = DataFormat.TwosComplement)]
    public uint inactivity_timeout
    {
      get { return this._inactivity_timeout; }
      set { this._inactivity_timeout = value; }
    }
    private IExtension extensionObject;
  
    /// <summary>
    /// Names the codes that result_code can carry. SUCCESS is 0, the failures run from 101 upward,
    /// and no member has the value 102.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResultCode")]
    public enum ResultCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAILURE", Value=101)]
      FAILURE = 101,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_ONETIME_PASSWORD", Value=103)]
      NO_ONETIME_PASSWORD = 103,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PASSWORD_EXPIRED", Value=104)]
      PASSWORD_EXPIRED = 104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CONCURRENT_SESSION", Value=105)]
      CONCURRENT_SESSION = 105,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REDIRECTED", Value=106)]
      REDIRECTED = 106,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ROUTINE_ERROR", Value=107)]
      ROUTINE_ERROR = 107,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCESS_TOKEN_EXPIRED", Value=108)]
      ACCESS_TOKEN_EXPIRED = 108
    }
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return extensionObject = global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Client side of the logon routine. The reference members default to null, and a null member is
  /// not written, so after decoding a reader tells which parts were sent by testing them for null.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"LogonRoutineClient")]
  public class LogonRoutineClient : IExtensible
  {
    private LogonInit _logon_init = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"logon_init", DataFormat = DataFormat.Default)]
    public LogonInit logon_init
    {
      get { return this._logon_init; }
      set { this._logon_init = value; }
    }
    /// <summary>
    /// Getter-only list: decoding appends elements to this instance, and an empty list writes
    /// nothing for tag 2.
    /// </summary>
    private readonly List<PasswordResponse> _password_response = new List<PasswordResponse>();
    [ProtoMember(2, Name=@"password_response", DataFormat = DataFormat.Default)]
    public List<PasswordResponse> password_response
    {
      get { return this._password_response; }
    }
      
    /// <summary>
    /// False is both the initializer and DefaultValue, so only true is written. An absent field and
    /// an explicit false read back the same way.
    /// </summary>
    private bool _trader_agreement_accepted = false;
    [DefaultValue(false)]
    [ProtoMember(3, IsRequired = false, Name=@"trader_agreement_accepted", DataFormat = DataFormat.Default)]
    public bool trader_agreement_accepted
    {
      get { return this._trader_agreement_accepted; }
      set { this._trader_agreement_accepted = value; }
    }
    /// <summary>
    /// Stays null unless the sender included tag 4, so a non-null value is the signal that it was
    /// present.
    /// </summary>
    private AbortRoutine _abort_logon = null;
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"abort_logon", DataFormat = DataFormat.Default)]
    public AbortRoutine abort_logon
    {
      get { return this._abort_logon; }
      set { this._abort_logon = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return extensionObject = global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Server side of the logon routine. The embedded LogonResult is written as a length-prefixed
  /// sub-message, and its required fields are emitted inside that sub-message whenever logon_result
  /// is non-null.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"LogonRoutineServer")]
  public class LogonRoutineServer : IExtensible
  {
    private LogonResult _logon_result = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"logon_result", DataFormat = DataFormat.Default)]
    public LogonResult logon_result
    {
      get { return this._logon_result; }
      set { this._logon_result = value; }
    }
    /// <summary>
    /// Repeated field with no setter, filled in place on decode, so a reused instance keeps earlier
    /// entries.
    /// </summary>
    private readonly List<PasswordRequest> _password_request = new List<PasswordRequest>();
    [ProtoMember(2, Name=@"password_request", DataFormat = DataFormat.Default)]
    public List<PasswordRequest> password_request
    {
      get { return this._password_request; }
    }
      
    /// <summary>
    /// An empty string is skipped on write and restored by the initializer on read, so absence and
    /// an empty value are indistinguishable.
    /// </summary>
    private string _trader_agreement_url = "";
    [DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"trader_agreement_url", DataFormat = DataFormat.Default)]
    public string trader_agreement_url
    {
      get { return this._trader_agreement_url; }
      set { this._trader_agreement_url = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return extensionObject = global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Client side of the password-change routine. It has the same shape as LogonRoutineClient, but a
  /// boolean at tag 1 stands in for the opening message and the abort moves to tag 3.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"PasswordChangeRoutineClient")]
  public class PasswordChangeRoutineClient : IExtensible
  {
    /// <summary>
    /// Only true reaches the wire, because false equals the DefaultValue.
    /// </summary>
    private bool _init_password_change = false;
    [DefaultValue(false)]
    [ProtoMember(1, IsRequired = false, Name=@"init_password_change", DataFormat = DataFormat.Default)]
    public bool init_password_change
    {
      get { return this._init_password_change; }
      set { this._init_password_change = value; }
    }
    /// <summary>
    /// Appended to in place during decoding. The list is never replaced and never null.
    /// </summary>
    private readonly List<PasswordResponse> _password_response = new List<PasswordResponse>();
    [ProtoMember(2, Name=@"password_response", DataFormat = DataFormat.Default)]
    public List<PasswordResponse> password_response
    {
      get { return this._password_response; }
    }
      
    private AbortRoutine _abort_password_change = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"abort_password_change", DataFormat = DataFormat.Default)]
    public AbortRoutine abort_password_change
    {
      get { return this._abort_password_change; }
      set { this._abort_password_change = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return extensionObject = global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Server side of the password-change routine. Here the request list takes tag 1 and the result
  /// takes tag 2, the reverse of LogonRoutineServer, so code shared between the two wrappers cannot
  /// assume matching tag numbers.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"PasswordChangeRoutineServer")]
  public class PasswordChangeRoutineServer : IExtensible
  {
    private readonly List<PasswordRequest> _password_request = new List<PasswordRequest>();
    [ProtoMember(1, Name=@"password_request", DataFormat = DataFormat.Default)]
    public List<PasswordRequest> password_request
    {
      get { return this._password_request; }
    }
      
    /// <summary>
    /// Null until tag 2 is decoded, and omitted from output while null.
    /// </summary>
    private PasswordChangeResult _password_change_result = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"password_change_result", DataFormat = DataFormat.Default)]
    public PasswordChangeResult password_change_result
    {
      get { return this._password_change_result; }
      set { this._password_change_result = value; }
    }
    /// <summary>
    /// Holds tags this class does not declare, so a message relayed through this type keeps fields
    /// it does not know.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return extensionObject = global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
