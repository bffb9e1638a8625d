// Stand-in for the TWS API's callback interface (079): the callbacks TwsEventWrapper implements. EReader
// calls them for the gateway's answers it reads (see EClientSocket.cs).
using System;
using System.Collections.Generic;

namespace IBApi
{
    public interface EWrapper
    {
        void error(Exception e);
        void error(string str);
        void error(int id, int errorCode, string errorMsg, string advancedOrderRejectJson);
        void currentTime(long time);
        void tickPrice(int tickerId, int field, double price, TickAttrib attribs);
        void tickSize(int tickerId, int field, decimal size);
        void tickString(int tickerId, int tickType, string value);
        void tickGeneric(int tickerId, int field, double value);
        void tickEFP(int tickerId, int field, double basisPoints, string formattedBasisPoints, double impliedFuturesPrice, int holdDays, string futureLastTradeDate, double dividendImpact, double dividendsToLastTradeDate);
        void deltaNeutralValidation(int reqId, DeltaNeutralContract deltaNeutralContract);
        void tickOptionComputation(int tickerId, int field, int tickAttrib, double impliedVolatility, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice);
        void tickSnapshotEnd(int reqId);
        void nextValidId(int orderId);
        void managedAccounts(string accountsList);
        void connectionClosed();
        void accountSummary(int reqId, string account, string tag, string value, string currency);
        void accountSummaryEnd(int reqId);
        void bondContractDetails(int reqId, ContractDetails contract);
        void updateAccountValue(string key, string value, string currency, string accountName);
        void updatePortfolio(Contract contract, decimal position, double marketPrice, double marketValue, double averageCost, double unrealisedPNL, double realisedPNL, string accountName);
        void updateAccountTime(string timestamp);
        void accountDownloadEnd(string account);
        void orderStatus(int orderId, string status, decimal filled, decimal remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice);
        void openOrder(int orderId, Contract contract, Order order, OrderState orderState);
        void openOrderEnd();
        void contractDetails(int reqId, ContractDetails contractDetails);
        void contractDetailsEnd(int reqId);
        void execDetails(int reqId, Contract contract, Execution execution);
        void execDetailsEnd(int reqId);
        void commissionReport(CommissionReport commissionReport);
        void fundamentalData(int reqId, string data);
        void historicalData(int tickerId, Bar bar);
        void historicalDataUpdate(int reqId, Bar bar);
        void historicalDataEnd(int reqId, string start, string end);
        void marketDataType(int reqId, int marketDataType);
        void updateMktDepth(int tickerId, int position, int operation, int side, double price, decimal size);
        void updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, decimal size, bool isSmartDepth);
        void updateNewsBulletin(int msgId, int msgType, string message, string originExch);
        void position(string account, Contract contract, decimal pos, double avgCost);
        void positionEnd();
        void realtimeBar(int reqId, long time, double open, double high, double low, double close, decimal volume, decimal wap, int count);
        void scannerParameters(string xml);
        void scannerData(int tickerId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr);
        void scannerDataEnd(int reqId);
        void receiveFA(int faDataType, string faXmlData);
        void verifyMessageAPI(string apiData);
        void verifyCompleted(bool isSuccessful, string errorText);
        void verifyAndAuthMessageAPI(string apiDatam, string xyzChallenge);
        void verifyAndAuthCompleted(bool isSuccessful, string errorText);
        void displayGroupList(int reqId, string groups);
        void displayGroupUpdated(int reqId, string contractInfo);
        void connectAck();
        void positionMulti(int requestId, string account, string modelCode, Contract contract, decimal pos, double avgCost);
        void positionMultiEnd(int requestId);
        void accountUpdateMulti(int requestId, string account, string modelCode, string key, string value, string currency);
        void accountUpdateMultiEnd(int requestId);
        void securityDefinitionOptionParameter(int reqId, string exchangeType, int contractSize, string symbol, string expirationStr, HashSet<string> expirationSet, HashSet<double> strikeSet);
        void securityDefinitionOptionParameterEnd(int reqId);
        void softDollarTiers(int reqId, SoftDollarTier[] tiers);
        void familyCodes(FamilyCode[] familyCodes);
        void symbolSamples(int reqId, ContractDescription[] contractDescriptions);
        void mktDepthExchanges(DepthMktDataDescription[] depthMktDataDescriptions);
        void tickNews(int tickerId, long timeStamp, string providerCode, string articleId, string headline, string extraData);
        void smartComponents(int reqId, Dictionary<int, KeyValuePair<string, char>> theMap);
        void tickReqParams(int tickerId, double minTick, string bboExchange, int snapshotPermissions);
        void newsProviders(NewsProvider[] newsProviders);
        void newsArticle(int requestId, int articleType, string articleText);
        void historicalNews(int requestId, string time, string providerCode, string articleId, string headline);
        void historicalNewsEnd(int requestId, bool hasMore);
        void headTimestamp(int reqId, string headTimestamp);
        void histogramData(int reqId, HistogramEntry[] data);
        void rerouteMktDataReq(int reqId, int conId, string exchange);
        void rerouteMktDepthReq(int reqId, int conId, string exchange);
        void marketRule(int marketRuleId, PriceIncrement[] priceIncrements);
        void pnl(int reqId, double dailyPnL, double unrealizedPnL, double realizedPnL);
        void pnlSingle(int reqId, decimal pos, double dailyPnL, double unrealizedPnL, double realizedPnL, double value);
        void historicalTicks(int reqId, HistoricalTick[] ticks, bool done);
        void historicalTicksBidAsk(int reqId, HistoricalTickBidAsk[] ticks, bool done);
        void historicalTicksLast(int reqId, HistoricalTickLast[] ticks, bool done);
        void tickByTickAllLast(int reqId, int tickType, long time, double price, decimal size, TickAttribLast tickAttriblast, string exchange, string specialConditions);
        void tickByTickBidAsk(int reqId, long time, double bidPrice, double askPrice, decimal bidSize, decimal askSize, TickAttribBidAsk tickAttribBidAsk);
        void tickByTickMidPoint(int reqId, long time, double midPoint);
        void orderBound(long orderId, int apiClientId, int apiOrderId);
        void completedOrder(Contract contract, Order order, OrderState orderState);
        void completedOrdersEnd();
    }
}
