/*
 * Declares the contract a datafeed connector fulfils: connecting to and disconnecting from a
 * terminal, subscribing to quotes, level 2 and time-and-sales data per instrument, submitting,
 * replacing and cancelling orders, and querying account, open positions, tick data and instrument
 * values.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using Connection.Options;
using System.Collections.Generic;

namespace Datafeed.Connection
{
  internal interface IDatafeedConnector
  {
    void Connect(TerminalConnection mt5ConnectParams, AlroniaCancellationToken cancellationToken);
    void Disconnect(bool force);
    void Subscribe(Instrument instrument);
    /// <summary>
    /// Each unsubscribe call returns a SubscribeType, while its matching subscribe call returns
    /// nothing.
    /// </summary>
    SubscribeType UnSubscribe(Instrument instrument);
    void SubscribeLevel2(Instrument instrument);
    SubscribeType UnsubscribeLevel2(Instrument instrument);
    void SubscribeTimeSales(Instrument instrument);
    SubscribeType UnsubscribeTimeSales(Instrument instrument);
    void SubmitOrder(ITradingOrder order);
    void ReplaceOrder(ITradingOrder order);
    void CancelOrder(ITradingOrder order);
    void StopAsyncGet(int requestId);
    DatafeedAccount GetAccount();
    IEnumerable<DatafeedPosition> GetOpenedPositions();
    void RequestTickData(TickDataRequest request);
    double GetInstrumentValue(IInstrument instrument, int valueType);
  }
}
