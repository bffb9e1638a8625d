/*
 * Declares the operations a datafeed client offers: connecting and disconnecting, subscribing
 * instruments to quotes, level 2 and time and sales, submitting, replacing and cancelling orders,
 * and reading account, positions, tick data and prices.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using System.Collections.Generic;
using ValbeZa.Helper;

interface IDatafeedClient
{
    void Connect(ConnectParams mt5ConnectParams, AlroniaCancellationToken cancellationToken);
        
    void Disconnect(bool force);
    void Subscribe(Instrument local);
    /// <summary>
    /// Each unsubscribe call returns a SubscribeType, unlike its matching subscribe call, which
    /// returns nothing.
    /// </summary>
    SubscribeType UnSubscribe(Instrument local);
    void SubscribeLevel2(Instrument local);
    SubscribeType UnsubscribeLevel2(Instrument local);
    void SubscribeTimeSales(Instrument local);
    SubscribeType UnsubscribeTimeSales(Instrument local);
    void SubmitOrder(ITradingOrder tradingOrder);
    void ReplaceOrder(ITradingOrder tradingOrder);
    void CancelOrder(ITradingOrder tradingOrder);
    void StopAsyncGet(int type);
    DatafeedAccount GetAccount();
    IEnumerable<DatafeedPosition> GetOpenedPositions();
    void RequestTickData(TickDataRequest request);
    double GetPriceAt(IInstrument tradingSecurity, int quantity);
}
