// The envelopes of the gateway's protocol: every web-socket frame the client sends is one ClientMsg, every frame
// it receives one ServerMsg (both stand nowhere in the first commit). Field numbers are this program's own; the
// stand-in server, stubs/WebApiServer, uses the same contracts.
using System.Collections.Generic;
using ProtoBuf;

namespace WebAPI_1
{
    /// <summary>One message from the client to the server.</summary>
    [global::System.Serializable, ProtoContract(Name=@"ClientMsg")]
    public class ClientMsg : IExtensible
    {
        [ProtoMember(1, Name=@"logon", DataFormat = DataFormat.Default)]
        public Logon logon { get; set; }
        [ProtoMember(2, Name=@"logoff", DataFormat = DataFormat.Default)]
        public Logoff logoff { get; set; }
        [ProtoMember(3, Name=@"information_request", DataFormat = DataFormat.Default)]
        public List<InformationRequest> information_request { get; } = new List<InformationRequest>();
        [ProtoMember(4, Name=@"trade_subscription", DataFormat = DataFormat.Default)]
        public List<TradeSubscription> trade_subscription { get; } = new List<TradeSubscription>();
        [ProtoMember(5, Name=@"order_request", DataFormat = DataFormat.Default)]
        public List<OrderRequest> order_request { get; } = new List<OrderRequest>();
        [ProtoMember(6, Name=@"market_data_subscription", DataFormat = DataFormat.Default)]
        public List<MarketDataSubscription> market_data_subscription { get; } = new List<MarketDataSubscription>();
        [ProtoMember(7, Name=@"time_and_sales_request", DataFormat = DataFormat.Default)]
        public List<TimeAndSalesRequest> time_and_sales_request { get; } = new List<TimeAndSalesRequest>();
        [ProtoMember(8, Name=@"time_bar_request", DataFormat = DataFormat.Default)]
        public List<TimeBarRequest> time_bar_request { get; } = new List<TimeBarRequest>();
        [ProtoMember(9, Name=@"logon_routine_client", DataFormat = DataFormat.Default)]
        public LogonRoutineClient logon_routine_client { get; set; }
        [ProtoMember(10, Name=@"restore_or_join_session", DataFormat = DataFormat.Default)]
        public RestoreOrJoinSession restore_or_join_session { get; set; }
        [ProtoMember(107, Name=@"ping", DataFormat = DataFormat.Default)]
        public Ping ping { get; set; }
        [ProtoMember(108, Name=@"pong", DataFormat = DataFormat.Default)]
        public Pong pong { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>One message from the server to the client.</summary>
    [global::System.Serializable, ProtoContract(Name=@"ServerMsg")]
    public class ServerMsg : IExtensible
    {
        [ProtoMember(1, Name=@"logon_result", DataFormat = DataFormat.Default)]
        public LogonResult logon_result { get; set; }
        [ProtoMember(2, Name=@"logged_off", DataFormat = DataFormat.Default)]
        public LoggedOff logged_off { get; set; }
        [ProtoMember(3, Name=@"information_report", DataFormat = DataFormat.Default)]
        public List<InformationReport> information_report { get; } = new List<InformationReport>();
        [ProtoMember(4, Name=@"trade_snapshot_completion", DataFormat = DataFormat.Default)]
        public List<TradeSnapshotCompletion> trade_snapshot_completion { get; } = new List<TradeSnapshotCompletion>();
        [ProtoMember(5, Name=@"order_request_reject", DataFormat = DataFormat.Default)]
        public List<OrderRequestReject> order_request_reject { get; } = new List<OrderRequestReject>();
        [ProtoMember(6, Name=@"order_status", DataFormat = DataFormat.Default)]
        public List<OrderStatus> order_status { get; } = new List<OrderStatus>();
        [ProtoMember(7, Name=@"position_status", DataFormat = DataFormat.Default)]
        public List<PositionStatus> position_status { get; } = new List<PositionStatus>();
        [ProtoMember(8, Name=@"collateral_status", DataFormat = DataFormat.Default)]
        public List<CollateralStatus> collateral_status { get; } = new List<CollateralStatus>();
        [ProtoMember(9, Name=@"market_data_subscription_status", DataFormat = DataFormat.Default)]
        public List<MarketDataSubscriptionStatus> market_data_subscription_status { get; } = new List<MarketDataSubscriptionStatus>();
        [ProtoMember(10, Name=@"real_time_market_data", DataFormat = DataFormat.Default)]
        public List<RealTimeMarketData> real_time_market_data { get; } = new List<RealTimeMarketData>();
        [ProtoMember(11, Name=@"time_and_sales_report", DataFormat = DataFormat.Default)]
        public List<TimeAndSalesReport> time_and_sales_report { get; } = new List<TimeAndSalesReport>();
        [ProtoMember(12, Name=@"time_bar_report", DataFormat = DataFormat.Default)]
        public List<TimeBarReport> time_bar_report { get; } = new List<TimeBarReport>();
        [ProtoMember(13, Name=@"trade_subscription_status", DataFormat = DataFormat.Default)]
        public List<TradeSubscriptionStatus> trade_subscription_status { get; } = new List<TradeSubscriptionStatus>();
        [ProtoMember(14, Name=@"user_message", DataFormat = DataFormat.Default)]
        public List<UserMessage> user_message { get; } = new List<UserMessage>();
        [ProtoMember(15, Name=@"logon_routine_server", DataFormat = DataFormat.Default)]
        public LogonRoutineServer logon_routine_server { get; set; }
        [ProtoMember(107, Name=@"ping", DataFormat = DataFormat.Default)]
        public Ping ping { get; set; }
        [ProtoMember(108, Name=@"pong", DataFormat = DataFormat.Default)]
        public Pong pong { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>Ends the session.</summary>
    [global::System.Serializable, ProtoContract(Name=@"Logoff")]
    public class Logoff : IExtensible
    {
        [ProtoMember(1, Name=@"text_message", DataFormat = DataFormat.Default)]
        public string text_message { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
