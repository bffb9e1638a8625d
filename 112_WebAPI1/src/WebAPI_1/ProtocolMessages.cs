// Messages of the gateway's protocol that the given contracts and the datafeed name but that stand nowhere in
// the first commit, written in the same protobuf-net form; field numbers are this program's own (its stand-in
// server, stubs/WebApiServer, speaks the same contracts).
using System.Collections.Generic;
using ProtoBuf;

namespace WebAPI_1
{
    [global::System.Serializable, ProtoContract(Name=@"Ping")]
    public class Ping : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
        public string token { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"ping_utc_time", DataFormat = DataFormat.ZigZag)]
        public long ping_utc_time { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"Pong")]
    public class Pong : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
        public string token { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"ping_utc_time", DataFormat = DataFormat.ZigZag)]
        public long ping_utc_time { get; set; }
        [ProtoMember(3, IsRequired = true, Name=@"pong_utc_time", DataFormat = DataFormat.ZigZag)]
        public long pong_utc_time { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"LoggedOff")]
    public class LoggedOff : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"logoff_reason", DataFormat = DataFormat.TwosComplement)]
        public uint logoff_reason { get; set; }
        [ProtoMember(2, IsRequired = false, Name=@"text_message", DataFormat = DataFormat.Default)]
        public string text_message { get; set; }
        [ProtoMember(3, IsRequired = false, Name=@"redirect_url", DataFormat = DataFormat.Default)]
        public string redirect_url { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"UserMessage")]
    public class UserMessage : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"message_type", DataFormat = DataFormat.TwosComplement)]
        public uint message_type { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"source", DataFormat = DataFormat.Default)]
        public string source { get; set; }
        [ProtoMember(3, IsRequired = false, Name=@"subject", DataFormat = DataFormat.Default)]
        public string subject { get; set; }
        [ProtoMember(4, IsRequired = true, Name=@"text", DataFormat = DataFormat.Default)]
        public string text { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"CollateralStatus")]
    public class CollateralStatus : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"account_id", DataFormat = DataFormat.TwosComplement)]
        public int account_id { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"currency", DataFormat = DataFormat.Default)]
        public string currency { get; set; }
        [ProtoMember(3, IsRequired = true, Name=@"total_margin", DataFormat = DataFormat.Default)]
        public double total_margin { get; set; }
        [ProtoMember(4, IsRequired = true, Name=@"purchasing_power", DataFormat = DataFormat.Default)]
        public double purchasing_power { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"MarketDataSubscription")]
    public class MarketDataSubscription : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"contract_id", DataFormat = DataFormat.TwosComplement)]
        public uint contract_id { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level { get; set; }
        [ProtoMember(3, IsRequired = false, Name=@"request_id", DataFormat = DataFormat.TwosComplement)]
        public uint request_id { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"MarketDataSubscriptionStatus")]
    public class MarketDataSubscriptionStatus : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"contract_id", DataFormat = DataFormat.TwosComplement)]
        public uint contract_id { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"status_code", DataFormat = DataFormat.TwosComplement)]
        public uint status_code { get; set; }
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level { get; set; }
        [ProtoMember(4, IsRequired = false, Name=@"text_message", DataFormat = DataFormat.Default)]
        public string text_message { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"TransactionStatus")]
    public class TransactionStatus : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public uint status { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"trans_id", DataFormat = DataFormat.TwosComplement)]
        public ulong trans_id { get; set; }
        [ProtoMember(3, IsRequired = true, Name=@"trans_utc_time", DataFormat = DataFormat.ZigZag)]
        public long trans_utc_time { get; set; }
        [ProtoMember(4, IsRequired = false, Name=@"ref_trans_id", DataFormat = DataFormat.TwosComplement)]
        public uint ref_trans_id { get; set; }
        [ProtoMember(5, IsRequired = false, Name=@"orig_cl_order_id", DataFormat = DataFormat.Default)]
        public string orig_cl_order_id { get; set; }
        [ProtoMember(6, IsRequired = false, Name=@"cl_order_id", DataFormat = DataFormat.Default)]
        public string cl_order_id { get; set; }
        [ProtoMember(7, IsRequired = false, Name=@"fill_qty", DataFormat = DataFormat.TwosComplement)]
        public uint fill_qty { get; set; }
        [ProtoMember(8, IsRequired = false, Name=@"remaining_qty", DataFormat = DataFormat.TwosComplement)]
        public uint remaining_qty { get; set; }
        [ProtoMember(9, IsRequired = false, Name=@"text_message", DataFormat = DataFormat.Default)]
        public string text_message { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"Symbol")]
    public class Symbol : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"description", DataFormat = DataFormat.Default)]
        public string description { get; set; }
        [ProtoMember(3, IsRequired = false, Name=@"cfi_code", DataFormat = DataFormat.Default)]
        public string cfi_code { get; set; }
        [ProtoMember(4, IsRequired = false, Name=@"has_child_symbols", DataFormat = DataFormat.Default)]
        public bool has_child_symbols { get; set; }
        [ProtoMember(5, IsRequired = false, Name=@"contract_metadata", DataFormat = DataFormat.Default)]
        public ContractMetadata contract_metadata { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"TickSizeByPrice")]
    public class TickSizeByPrice : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"tick_size", DataFormat = DataFormat.Default)]
        public double tick_size { get; set; }
        [ProtoMember(2, IsRequired = true, Name=@"tick_value", DataFormat = DataFormat.Default)]
        public double tick_value { get; set; }
        [ProtoMember(3, IsRequired = false, Name=@"price_from", DataFormat = DataFormat.Default)]
        public double price_from { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"StrategyDefinition")]
    public class StrategyDefinition : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public uint type { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"StrategyDefinitionRequest")]
    public class StrategyDefinitionRequest : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"strategy_definition", DataFormat = DataFormat.Default)]
        public StrategyDefinition strategy_definition { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"StrategyDefinitionReport")]
    public class StrategyDefinitionReport : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"contract_metadata", DataFormat = DataFormat.Default)]
        public ContractMetadata contract_metadata { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"TradingDayTimeRangeRequest")]
    public class TradingDayTimeRangeRequest : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"session_info_id", DataFormat = DataFormat.TwosComplement)]
        public int session_info_id { get; set; }
        [ProtoMember(2, IsRequired = false, Name=@"from_utc_time", DataFormat = DataFormat.ZigZag)]
        public long from_utc_time { get; set; }
        [ProtoMember(3, IsRequired = false, Name=@"to_utc_time", DataFormat = DataFormat.ZigZag)]
        public long to_utc_time { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"TradingDayTimeRangeReport")]
    public class TradingDayTimeRangeReport : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"trade_date", DataFormat = DataFormat.ZigZag)]
        public List<long> trade_date { get; } = new List<long>();
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"SessionTimeRangeReport")]
    public class SessionTimeRangeReport : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"pre_open_utc_time", DataFormat = DataFormat.ZigZag)]
        public List<long> pre_open_utc_time { get; } = new List<long>();
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"PasswordChangeResult")]
    public class PasswordChangeResult : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"result_code", DataFormat = DataFormat.TwosComplement)]
        public uint result_code { get; set; }
        [ProtoMember(2, IsRequired = false, Name=@"text_message", DataFormat = DataFormat.Default)]
        public string text_message { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"SyntheticLiquidate")]
    public class SyntheticLiquidate : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
        public uint order_id { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"SyntheticScratch")]
    public class SyntheticScratch : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
        public uint order_id { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name=@"GoMarket")]
    public class GoMarket : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
        public uint order_id { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
