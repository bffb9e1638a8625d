/*
 * Defines protobuf-net message contracts for session schedules and for symbol, at-the-money strike
 * and session time range lookups; the classes hold data and contain no logic. A
 * SessionInformationReport holds SessionSegment entries, and each segment holds SessionSchedule
 * entries (with their SessionDay and SessionHoliday lists) plus its own TradingDay and holiday
 * lists, so one report serializes as a single nested tree. The request types carry a single key or
 * a time window, and the report types carry either a list of Symbol or one strike. Every class
 * implements IExtensible with a lazily created extension store, so fields this contract does not
 * declare are kept on a round trip instead of being dropped. On the wire only the ProtoMember
 * numbers identify fields, so renumbering a member breaks compatibility with peers already using
 * these contracts.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace WebAPI_1
{
    /// <summary>
    /// Root of the session tree. The ProtoContract Name is used for schema output and not in the
    /// encoded bytes. Serializable separately allows runtime serialization that does not go through
    /// protobuf-net.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SessionInformationReport")]
    public class SessionInformationReport : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor while
        /// deserializing, so the field initializers run and the list fields are allocated before
        /// any data is merged in.
        /// </summary>
        public SessionInformationReport() {}
        
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is zero. ZigZag maps signed
    /// values onto unsigned ones before varint encoding: 0 becomes 0, -1 becomes 1, 1 becomes 2 and
    /// -2 becomes 3. A small negative id therefore takes one byte, where a plain two's complement
    /// varint of a negative number takes ten.
    /// </summary>
    private int _session_info_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"session_info_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int session_info_id
        {
            get { return _session_info_id; }
            set { _session_info_id = value; }
        }
        /// <summary>
        /// Readonly and exposed only through a getter, so the list is never null. Deserialization
        /// appends decoded items to this existing instance, an absent field reads back as an empty
        /// list, and callers must add items rather than assign a new list. Each segment is written
        /// as its own length-delimited field 2 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SessionSegment> _session_segment = new global::System.Collections.Generic.List<SessionSegment>();
        [global::ProtoBuf.ProtoMember(2, Name = @"session_segment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SessionSegment> session_segment
        {
            get { return _session_segment; }
        }

        /// <summary>
        /// Stores fields with numbers this class does not declare. It stays null until
        /// GetExtensionObject is called with createIfMissing true, which protobuf-net does when it
        /// meets an unknown field while reading.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is kept off the class's public surface. It
        /// delegates to Extensible.GetExtensionObject, which allocates the store into the ref field
        /// on demand and otherwise returns whatever is already there.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// One segment of a session description. It nests schedules, trading days and holidays under a
    /// required id, and the deleted flag travels alongside the id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SessionSegment")]
    public class SessionSegment : global::ProtoBuf.IExtensible
    {
        public SessionSegment() {}
        
    /// <summary>
    /// Required long id with ZigZag encoding. It is written even when zero, and negative values
    /// stay compact.
    /// </summary>
    private long _session_segment_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"session_segment_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long session_segment_id
        {
            get { return _session_segment_id; }
            set { _session_segment_id = value; }
        }
        /// <summary>
        /// IsRequired false together with DefaultValue(false) makes protobuf-net skip the field
        /// whenever it is false. A reader that finds it absent keeps the false from the
        /// initializer, so the attribute and the initializer must agree or a round trip would
        /// change the value.
        /// </summary>
        private bool _deleted = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }
        /// <summary>
        /// Optional and omitted when 0. The receiver reads 0 either way, so a zero bound cannot be
        /// told apart from an unset one.
        /// </summary>
        private long _from_utc_time = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"from_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long from_utc_time
        {
            get { return _from_utc_time; }
            set { _from_utc_time = value; }
        }
        /// <summary>
        /// Same encoding rules as from_utc_time: ZigZag, default 0, and left out of the output when
        /// 0.
        /// </summary>
        private long _to_utc_time = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"to_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long to_utc_time
        {
            get { return _to_utc_time; }
            set { _to_utc_time = value; }
        }
        /// <summary>
        /// Repeated message field 5. The rules of the segment list above apply here: the list is
        /// never null and items are appended on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SessionSchedule> _session_schedule = new global::System.Collections.Generic.List<SessionSchedule>();
        [global::ProtoBuf.ProtoMember(5, Name = @"session_schedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SessionSchedule> session_schedule
        {
            get { return _session_schedule; }
        }
  
        /// <summary>
        /// Repeated TradingDay entries under field 6. They are kept separately from the
        /// per-schedule SessionDay lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TradingDay> _trading_day = new global::System.Collections.Generic.List<TradingDay>();
        [global::ProtoBuf.ProtoMember(6, Name = @"trading_day", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TradingDay> trading_day
        {
            get { return _trading_day; }
        }
  
        /// <summary>
        /// Reuses SessionHoliday, the same type that each SessionSchedule carries in its own
        /// session_holiday list, so both lists share one holiday encoding.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SessionHoliday> _daily_holiday = new global::System.Collections.Generic.List<SessionHoliday>();
        [global::ProtoBuf.ProtoMember(7, Name = @"daily_holiday", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SessionHoliday> daily_holiday
        {
            get { return _daily_holiday; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Named schedule with its day rules and holidays. is_primary marks one schedule within a
    /// segment's list, but the code does not force exactly one to be set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SessionSchedule")]
    public class SessionSchedule : global::ProtoBuf.IExtensible
    {
        public SessionSchedule() {}
        
    /// <summary>
    /// Required string, so it is written on every serialization.
    /// </summary>
    private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Day rules of this schedule. The list is allocated up front and items are appended when
        /// reading.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SessionDay> _session_day = new global::System.Collections.Generic.List<SessionDay>();
        [global::ProtoBuf.ProtoMember(2, Name = @"session_day", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SessionDay> session_day
        {
            get { return _session_day; }
        }
  
        /// <summary>
        /// Holidays that belong to this schedule, encoded as repeated field 3.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SessionHoliday> _session_holiday = new global::System.Collections.Generic.List<SessionHoliday>();
        [global::ProtoBuf.ProtoMember(3, Name = @"session_holiday", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SessionHoliday> session_holiday
        {
            get { return _session_holiday; }
        }
  
        /// <summary>
        /// Defaults to false and is omitted from the output when false, following the same rule as
        /// SessionSegment.deleted.
        /// </summary>
        private bool _is_primary = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"is_primary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_primary
        {
            get { return _is_primary; }
            set { _is_primary = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Pairs a set of days with one start offset. Both fields are optional, so an empty message is
    /// valid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TradingDay")]
    public class TradingDay : global::ProtoBuf.IExtensible
    {
        public TradingDay() {}
        
        /// <summary>
        /// The global::WebAPI_1 qualification picks this namespace's DayOfWeek instead of
        /// System.DayOfWeek, which the using System directive also brings into scope.
        /// TwosComplement writes each value as a plain varint. The list is not packed, so every day
        /// becomes its own field 1 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::WebAPI_1.DayOfWeek> _day_of_week = new global::System.Collections.Generic.List<global::WebAPI_1.DayOfWeek>();
        [global::ProtoBuf.ProtoMember(1, Name = @"day_of_week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<global::WebAPI_1.DayOfWeek> day_of_week
        {
            get { return _day_of_week; }
        }
  
    /// <summary>
    /// ZigZag-encoded and omitted when 0, so a zero offset and a missing offset read back the same
    /// way.
    /// </summary>
    private long _start_offset = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"start_offset", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long start_offset
        {
            get { return _start_offset; }
            set { _start_offset = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A set of days with four offsets, all of which are optional. The code does not check any
    /// ordering among the offsets.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SessionDay")]
    public class SessionDay : global::ProtoBuf.IExtensible
    {
        public SessionDay() {}
        
        /// <summary>
        /// Encoded the same way as TradingDay.day_of_week: global-qualified enum type, plain
        /// varints and one entry per day.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::WebAPI_1.DayOfWeek> _day_of_week = new global::System.Collections.Generic.List<global::WebAPI_1.DayOfWeek>();
        [global::ProtoBuf.ProtoMember(1, Name = @"day_of_week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<global::WebAPI_1.DayOfWeek> day_of_week
        {
            get { return _day_of_week; }
        }
  
        /// <summary>
        /// Each of the four offsets defaults to 0 and is dropped from the output when 0. ZigZag
        /// keeps negative offsets short; for example, -2 is written as the varint 3.
        /// </summary>
        private long _pre_open_offset = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pre_open_offset", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long pre_open_offset
        {
            get { return _pre_open_offset; }
            set { _pre_open_offset = value; }
        }
        private long _open_offset = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"open_offset", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long open_offset
        {
            get { return _open_offset; }
            set { _open_offset = value; }
        }
        private long _close_offset = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"close_offset", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long close_offset
        {
            get { return _close_offset; }
            set { _close_offset = value; }
        }
        private long _post_close_offset = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"post_close_offset", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long post_close_offset
        {
            get { return _post_close_offset; }
            set { _post_close_offset = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holiday entry used both by schedules and by the segment-level daily_holiday list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SessionHoliday")]
    public class SessionHoliday : global::ProtoBuf.IExtensible
    {
        public SessionHoliday() {}
        
    /// <summary>
    /// Both members of this message are required, so they are written even at their default values.
    /// </summary>
    private long _holiday_date;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"holiday_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long holiday_date
        {
            get { return _holiday_date; }
            set { _holiday_date = value; }
        }
    private string _holiday_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"holiday_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string holiday_name
        {
            get { return _holiday_name; }
            set { _holiday_name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SymbolsByUnderlyingRequest")]
    public class SymbolsByUnderlyingRequest : global::ProtoBuf.IExtensible
    {
        public SymbolsByUnderlyingRequest() {}
        
    /// <summary>
    /// Unsigned, so ZigZag does not apply. TwosComplement writes a plain varint; for example, 300
    /// becomes the two bytes 0xAC 0x02.
    /// </summary>
    private uint _underlying_contract_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"underlying_contract_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint underlying_contract_id
        {
            get { return _underlying_contract_id; }
            set { _underlying_contract_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SymbolsByUnderlyingReport")]
    public class SymbolsByUnderlyingReport : global::ProtoBuf.IExtensible
    {
        public SymbolsByUnderlyingReport() {}
        
        /// <summary>
        /// Result list of this report. When nothing is returned it reads back as empty, never as
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::WebAPI_1.Symbol> _symbol = new global::System.Collections.Generic.List<global::WebAPI_1.Symbol>();
        [global::ProtoBuf.ProtoMember(1, Name = @"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::WebAPI_1.Symbol> symbol
        {
            get { return _symbol; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChildSymbolsRequest")]
    public class ChildSymbolsRequest : global::ProtoBuf.IExtensible
    {
        public ChildSymbolsRequest() {}
        
    /// <summary>
    /// Required string key. It is always written when the request is serialized.
    /// </summary>
    private string _parent_symbol_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"parent_symbol_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string parent_symbol_id
        {
            get { return _parent_symbol_id; }
            set { _parent_symbol_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChildSymbolsReport")]
    public class ChildSymbolsReport : global::ProtoBuf.IExtensible
    {
        public ChildSymbolsReport() {}
        
        /// <summary>
        /// Same shape as SymbolsByUnderlyingReport.symbol: a getter-only list under field 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::WebAPI_1.Symbol> _symbol = new global::System.Collections.Generic.List<global::WebAPI_1.Symbol>();
        [global::ProtoBuf.ProtoMember(1, Name = @"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::WebAPI_1.Symbol> symbol
        {
            get { return _symbol; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AtTheMoneyStrikeRequest")]
    public class AtTheMoneyStrikeRequest : global::ProtoBuf.IExtensible
    {
        public AtTheMoneyStrikeRequest() {}
        
    /// <summary>
    /// Required string key of the request, written on every serialization.
    /// </summary>
    private string _option_maturity_symbol_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"option_maturity_symbol_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string option_maturity_symbol_id
        {
            get { return _option_maturity_symbol_id; }
            set { _option_maturity_symbol_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AtTheMoneyStrikeReport")]
    public class AtTheMoneyStrikeReport : global::ProtoBuf.IExtensible
    {
        public AtTheMoneyStrikeReport() {}
        
        /// <summary>
        /// Optional with a default of 0, so a strike of exactly 0 is left out of the output. The
        /// receiver cannot tell a zero strike from an absent one.
        /// </summary>
        private int _strike = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"strike", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int strike
        {
            get { return _strike; }
            set { _strike = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SessionTimeRangeRequest")]
    public class SessionTimeRangeRequest : global::ProtoBuf.IExtensible
    {
        public SessionTimeRangeRequest() {}
        
    /// <summary>
    /// Required int with ZigZag encoding. It uses the same field number and encoding as
    /// SessionInformationReport.session_info_id.
    /// </summary>
    private int _session_info_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"session_info_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int session_info_id
        {
            get { return _session_info_id; }
            set { _session_info_id = value; }
        }
        /// <summary>
        /// Optional window bounds, both defaulting to 0 and omitted when 0, so a request that
        /// leaves them unset looks the same on the wire as one that sets them to 0.
        /// </summary>
        private long _from_utc_time = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"from_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long from_utc_time
        {
            get { return _from_utc_time; }
            set { _from_utc_time = value; }
        }
        private long _to_utc_time = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"to_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long to_utc_time
        {
            get { return _to_utc_time; }
            set { _to_utc_time = value; }
        }
        /// <summary>
        /// Unsigned plain varint, omitted when 0. Setting count to 0 is indistinguishable on the
        /// wire from leaving it unset.
        /// </summary>
        private uint _count = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
