using System;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.Tests.RealtimeManager
{
    /// <summary>
    /// A datafeed for the tests: quotes every instrument it is subscribed to at SubscribePrice, and
    /// raises the quotes and option updates the test pushes.
    /// </summary>
    internal sealed class QuotesManager : DatafeedManagerBase
    {
        private readonly Guid _id;
        public QuotesManager(ICore core, string id = "6A1D1B3E-9F0C-4E57-8B2A-5C3D7E9F1A24") { _id = new Guid(id); Init(core); }
        public double SubscribePrice = double.NaN;
        public QuotesDatafeed Datafeed;
        public override Guid Id => _id;
        public override string Name => "Quotes";
        public override bool IsDatafeedProvider => true;
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => Datafeed = new QuotesDatafeed(this, accountConnection);
        public override IDatafeedConnectParamsControl CreateConnectParamsControl() => null;
    }

    internal sealed class QuotesDatafeed : DatafeedBase, IDatafeedLevel1, IDatafeedLevel2, IDatafeedTimeSales, IDatafeedOptionInstruments, IDatafeedTicks
    {
        private readonly QuotesManager _manager;
        public QuotesDatafeed(QuotesManager manager, AccountConnection connection) : base(manager, connection) { _manager = manager; }
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;
        public override void Initialize(DatafeedConnectParameters connectParams) { }
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) => ConnectionStatus = DatafeedConnectionStatus.Connected;
        public override void Disconnect(bool isManualDisconnect) => ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        public void LoseConnection() { ConnectionStatus = DatafeedConnectionStatus.ConnectionLost; ConnectionStatusChanged?.Invoke(this, EventArgs.Empty); }
        public void Subscribe(Instrument instrument)
        {
            if (!double.IsNaN(_manager.SubscribePrice))
                Push(instrument, _manager.SubscribePrice, DateTime.Now);
        }
        public int UnsubscribeCount;
        public SubscribeType UnSubscribe(Instrument instrument) { UnsubscribeCount++; return SubscribeType.Level1; }
        public event EventHandler<OptionUpdateArgs> NewOptionsUpdate;
        public bool RequestOptionsForSingleFutureExpirationInTime => false;
        public AvailableOptionsParameters OptionParameters;
        public Task<AvailableOptionsParameters> GetAvailableOptionsParametersAsync(IInstrument masterInstrument, CancellationToken ct) => Task.FromResult(OptionParameters);
        public int OptionSubscribeCount;
        public void SubscribeOptionsUpdates(IInstrument option) => OptionSubscribeCount++;
        public SubscribeType UnSubscribeOptions(IInstrument option) => SubscribeType.Options;
        public void Push(OptionUpdate update) => NewOptionsUpdate?.Invoke(this, new OptionUpdateArgs(update));
        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;
        public void SubscribeLevel2(Instrument instrument) { }
        public SubscribeType UnsubscribeLevel2(Instrument instrument) => SubscribeType.Level2;
        public void Push(DatafeedLevel2Update update) => NewLevel2Update?.Invoke(this, new DatafeedLevel2UpdateEventArgs(update));
        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;
        public void SubscribeTimeSales(Instrument instrument) { }
        public SubscribeType UnsubscribeTimeSales(Instrument instrument) => SubscribeType.TimeAndSales;
        public void Push(DatafeedTimeSalesInfo trade) => NewTimeSalesItem?.Invoke(this, new DatafeedTimeSalesInfoEventArgs(trade));
        public void Push(DayOHLCV day) => DayOHLCVChanged?.Invoke(this, new DayOHLCVEventArgs(day));
        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback) { }
        public void StopAsyncGetTicks(int requestId) { }
        public void Push(Instrument instrument, double last, DateTime time) =>
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(new PersistentLevel1Quote(instrument, last + 0.25, last - 0.25, last, 10, 10, 1000, time)));
    }
}
