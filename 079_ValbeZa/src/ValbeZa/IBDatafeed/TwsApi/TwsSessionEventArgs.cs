// The session events TwsEventWrapper raises for the API callbacks: each carries the callback's values
// as the wrapper hands them on.
using System;
using System.Collections.Generic;
using IBApi;

namespace ValbeZa.IBDatafeed.TwsApi
{
    public class TickPriceEventArgs : EventArgs
    {
        public TickPriceEventArgs(int tickerId, bool isOptionQuote, int field, float price, bool canAutoExecute, bool pastLimit)
        {
            TickerId = tickerId;
            IsOptionQuote = isOptionQuote;
            Field = field;
            Price = price;
            CanAutoExecute = canAutoExecute;
            PastLimit = pastLimit;
        }

        public int TickerId { get; }
        public bool IsOptionQuote { get; }
        public int Field { get; }
        public float Price { get; }
        public bool CanAutoExecute { get; }
        public bool PastLimit { get; }
    }

    public class TickSizeEventArgs : EventArgs
    {
        public TickSizeEventArgs(int tickerId, int field, int size)
        {
            TickerId = tickerId;
            Field = field;
            Size = size;
        }

        public int TickerId { get; }
        public int Field { get; }
        public int Size { get; }
    }

    public class TickStringEventArgs : EventArgs
    {
        public TickStringEventArgs(int tickerId, int tickType, DateTime timestamp, float open, float high, float low, float close, long volume)
        {
            TickerId = tickerId;
            TickType = tickType;
            Timestamp = timestamp;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }

        public TickStringEventArgs(int tickerId, int tickType, string value)
        {
            TickerId = tickerId;
            TickType = tickType;
            Value = value;
        }

        public int TickerId { get; }
        public int TickType { get; }
        public DateTime Timestamp { get; }
        public float Open { get; }
        public float High { get; }
        public float Low { get; }
        public float Close { get; }
        public long Volume { get; }
        public string Value { get; }
    }

    public class TickGenericEventArgs : EventArgs
    {
        public TickGenericEventArgs(int tickerId, int field, float value)
        {
            TickerId = tickerId;
            Field = field;
            Value = value;
        }

        public int TickerId { get; }
        public int Field { get; }
        public float Value { get; }
    }

    public class NextValidIdEventArgs : EventArgs
    {
        public NextValidIdEventArgs(int orderId)
        {
            OrderId = orderId;
        }

        public int OrderId { get; }
    }

    public class ManagedAccountsEventArgs : EventArgs
    {
        public ManagedAccountsEventArgs(string accountsList)
        {
            AccountsList = accountsList;
        }

        public string AccountsList { get; }
    }

    public class BondContractDetailsEventArgs : EventArgs
    {
        public BondContractDetailsEventArgs(int reqId, ContractDetails contract)
        {
            ReqId = reqId;
            Contract = contract;
        }

        public int ReqId { get; }
        public ContractDetails Contract { get; }
    }

    public class UpdateAccountValueEventArgs : EventArgs
    {
        public UpdateAccountValueEventArgs(string key, string value, string currency, string accountName)
        {
            Key = key;
            Value = value;
            Currency = currency;
            AccountName = accountName;
        }

        public string Key { get; }
        public string Value { get; }
        public string Currency { get; }
        public string AccountName { get; }
    }

    public class UpdatePortfolioEventArgs : EventArgs
    {
        public UpdatePortfolioEventArgs(Contract contract, decimal position, double marketPrice, double marketValue, double averageCost, double unrealisedPNL, double realisedPNL, string accountName)
        {
            Contract = contract;
            Position = position;
            MarketPrice = marketPrice;
            MarketValue = marketValue;
            AverageCost = averageCost;
            UnrealisedPNL = unrealisedPNL;
            RealisedPNL = realisedPNL;
            AccountName = accountName;
        }

        public Contract Contract { get; }
        public decimal Position { get; }
        public double MarketPrice { get; }
        public double MarketValue { get; }
        public double AverageCost { get; }
        public double UnrealisedPNL { get; }
        public double RealisedPNL { get; }
        public string AccountName { get; }
    }

    public class UpdateAccountTimeEventArgs : EventArgs
    {
        public UpdateAccountTimeEventArgs(string timestamp)
        {
            Timestamp = timestamp;
        }

        public string Timestamp { get; }
    }

    public class AccountDownloadEndEventArgs : EventArgs
    {
        public AccountDownloadEndEventArgs(string account)
        {
            Account = account;
        }

        public string Account { get; }
    }

    public class OrderStatusEventArgs : EventArgs
    {
        public OrderStatusEventArgs(int orderId, string status, decimal filled, decimal remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, float mktCapPrice)
        {
            OrderId = orderId;
            Status = status;
            Filled = filled;
            Remaining = remaining;
            AvgFillPrice = avgFillPrice;
            PermId = permId;
            ParentId = parentId;
            LastFillPrice = lastFillPrice;
            ClientId = clientId;
            WhyHeld = whyHeld;
            MktCapPrice = mktCapPrice;
        }

        public int OrderId { get; }
        public string Status { get; }
        public decimal Filled { get; }
        public decimal Remaining { get; }
        public double AvgFillPrice { get; }
        public int PermId { get; }
        public int ParentId { get; }
        public double LastFillPrice { get; }
        public int ClientId { get; }
        public string WhyHeld { get; }
        public float MktCapPrice { get; }
    }

    public class OpenOrderEventArgs : EventArgs
    {
        public OpenOrderEventArgs(int orderId, Contract contract, Order order, OrderState orderState)
        {
            OrderId = orderId;
            Contract = contract;
            Order = order;
            OrderState = orderState;
        }

        public int OrderId { get; }
        public Contract Contract { get; }
        public Order Order { get; }
        public OrderState OrderState { get; }
    }

    public class OpenOrderEndEventArgs : EventArgs
    {
        public OpenOrderEndEventArgs()
        {
        }

    }

    public class ContractDetailsEventArgs : EventArgs
    {
        public ContractDetailsEventArgs(int reqId, ContractDetails contractDetails)
        {
            ReqId = reqId;
            ContractDetails = contractDetails;
        }

        public int ReqId { get; }
        public ContractDetails ContractDetails { get; }
    }

    public class ContractDetailsEndEventArgs : EventArgs
    {
        public ContractDetailsEndEventArgs(int reqId)
        {
            ReqId = reqId;
        }

        public int ReqId { get; }
    }

    public class ExecDetailsEventArgs : EventArgs
    {
        public ExecDetailsEventArgs(int reqId, Contract contract, Execution execution)
        {
            ReqId = reqId;
            Contract = contract;
            Execution = execution;
        }

        public int ReqId { get; }
        public Contract Contract { get; }
        public Execution Execution { get; }
    }

    public class UpdateMktDepthEventArgs : EventArgs
    {
        public UpdateMktDepthEventArgs(int tickerId, int position, int operation, int side, float price, int size)
        {
            TickerId = tickerId;
            Position = position;
            Operation = operation;
            Side = side;
            Price = price;
            Size = size;
        }

        public int TickerId { get; }
        public int Position { get; }
        public int Operation { get; }
        public int Side { get; }
        public float Price { get; }
        public int Size { get; }
    }

    public class UpdateMktDepthL2EventArgs : EventArgs
    {
        public UpdateMktDepthL2EventArgs(int tickerId, int position, string marketMaker, int operation, int side, float price, int size, bool isSmartDepth)
        {
            TickerId = tickerId;
            Position = position;
            MarketMaker = marketMaker;
            Operation = operation;
            Side = side;
            Price = price;
            Size = size;
            IsSmartDepth = isSmartDepth;
        }

        public int TickerId { get; }
        public int Position { get; }
        public string MarketMaker { get; }
        public int Operation { get; }
        public int Side { get; }
        public float Price { get; }
        public int Size { get; }
        public bool IsSmartDepth { get; }
    }

    public class VerifyMessageAPIEventArgs : EventArgs
    {
        public VerifyMessageAPIEventArgs(string apiData)
        {
            ApiData = apiData;
        }

        public string ApiData { get; }
    }

    public class VerifyCompletedEventArgs : EventArgs
    {
        public VerifyCompletedEventArgs(bool isSuccessful, string errorText)
        {
            IsSuccessful = isSuccessful;
            ErrorText = errorText;
        }

        public bool IsSuccessful { get; }
        public string ErrorText { get; }
    }

    public class VerifyAndAuthMessageAPIEventArgs : EventArgs
    {
        public VerifyAndAuthMessageAPIEventArgs(string apiDatam, string xyzChallenge)
        {
            ApiDatam = apiDatam;
            XyzChallenge = xyzChallenge;
        }

        public string ApiDatam { get; }
        public string XyzChallenge { get; }
    }

    public class VerifyAndAuthCompletedEventArgs : EventArgs
    {
        public VerifyAndAuthCompletedEventArgs(bool isSuccessful, string errorText)
        {
            IsSuccessful = isSuccessful;
            ErrorText = errorText;
        }

        public bool IsSuccessful { get; }
        public string ErrorText { get; }
    }

    public class DisplayGroupListEventArgs : EventArgs
    {
        public DisplayGroupListEventArgs(int reqId, string groups)
        {
            ReqId = reqId;
            Groups = groups;
        }

        public int ReqId { get; }
        public string Groups { get; }
    }

    public class DisplayGroupUpdatedEventArgs : EventArgs
    {
        public DisplayGroupUpdatedEventArgs(int reqId, string contractInfo)
        {
            ReqId = reqId;
            ContractInfo = contractInfo;
        }

        public int ReqId { get; }
        public string ContractInfo { get; }
    }

    public class PositionMultiEventArgs : EventArgs
    {
        public PositionMultiEventArgs(int requestId, string account, string modelCode, Contract contract, int pos, decimal avgCost)
        {
            RequestId = requestId;
            Account = account;
            ModelCode = modelCode;
            Contract = contract;
            Pos = pos;
            AvgCost = avgCost;
        }

        public int RequestId { get; }
        public string Account { get; }
        public string ModelCode { get; }
        public Contract Contract { get; }
        public int Pos { get; }
        public decimal AvgCost { get; }
    }

    public class PositionMultiEndEventArgs : EventArgs
    {
        public PositionMultiEndEventArgs(int requestId)
        {
            RequestId = requestId;
        }

        public int RequestId { get; }
    }

    public class AccountUpdateMultiEventArgs : EventArgs
    {
        public AccountUpdateMultiEventArgs(int requestId, string account, string modelCode, string key, string value, string currency)
        {
            RequestId = requestId;
            Account = account;
            ModelCode = modelCode;
            Key = key;
            Value = value;
            Currency = currency;
        }

        public int RequestId { get; }
        public string Account { get; }
        public string ModelCode { get; }
        public string Key { get; }
        public string Value { get; }
        public string Currency { get; }
    }

    public class AccountUpdateMultiEndEventArgs : EventArgs
    {
        public AccountUpdateMultiEndEventArgs(int requestId)
        {
            RequestId = requestId;
        }

        public int RequestId { get; }
    }

    public class SecurityDefinitionOptionParameterEventArgs : EventArgs
    {
        public SecurityDefinitionOptionParameterEventArgs(int reqId, string exchangeType, int contractSize, string symbol, string expirationStr, HashSet<string> expirationSet, HashSet<double> strikeSet)
        {
            ReqId = reqId;
            ExchangeType = exchangeType;
            ContractSize = contractSize;
            Symbol = symbol;
            ExpirationStr = expirationStr;
            ExpirationSet = expirationSet;
            StrikeSet = strikeSet;
        }

        public int ReqId { get; }
        public string ExchangeType { get; }
        public int ContractSize { get; }
        public string Symbol { get; }
        public string ExpirationStr { get; }
        public HashSet<string> ExpirationSet { get; }
        public HashSet<double> StrikeSet { get; }
    }

    public class SecurityDefinitionOptionParameterEndEventArgs : EventArgs
    {
        public SecurityDefinitionOptionParameterEndEventArgs(int reqId)
        {
            ReqId = reqId;
        }

        public int ReqId { get; }
    }

    public class OrderBoundEventArgs : EventArgs
    {
        public OrderBoundEventArgs(long orderId, int apiClientId, int apiOrderId)
        {
            OrderId = orderId;
            ApiClientId = apiClientId;
            ApiOrderId = apiOrderId;
        }

        public long OrderId { get; }
        public int ApiClientId { get; }
        public int ApiOrderId { get; }
    }

    public class CompletedOrderEventArgs : EventArgs
    {
        public CompletedOrderEventArgs(Contract contract, Order order, OrderState orderState)
        {
            Contract = contract;
            Order = order;
            OrderState = orderState;
        }

        public Contract Contract { get; }
        public Order Order { get; }
        public OrderState OrderState { get; }
    }

    public class TickEfpEventArgs : EventArgs
    {
        public TickEfpEventArgs(int tickerId, int field, double basisPoints, string formattedBasisPoints, double impliedFuturesPrice)
        {
            TickerId = tickerId;
            Field = field;
            BasisPoints = basisPoints;
            FormattedBasisPoints = formattedBasisPoints;
            ImpliedFuturesPrice = impliedFuturesPrice;
        }

        public int TickerId { get; }
        public int Field { get; }
        public double BasisPoints { get; }
        public string FormattedBasisPoints { get; }
        public double ImpliedFuturesPrice { get; }
    }

    public class TickOptionComputationEventArgs : EventArgs
    {
        public TickOptionComputationEventArgs(int tickerId, int field, double impliedVolatility, double delta, double optPrice, double undPrice)
        {
            TickerId = tickerId;
            Field = field;
            ImpliedVolatility = impliedVolatility;
            Delta = delta;
            OptPrice = optPrice;
            UndPrice = undPrice;
        }

        public int TickerId { get; }
        public int Field { get; }
        public double ImpliedVolatility { get; }
        public double Delta { get; }
        public double OptPrice { get; }
        public double UndPrice { get; }
    }

    public class ExecDetailsEndEventArgs : EventArgs
    {
        public ExecDetailsEndEventArgs(int reqId)
        {
            ReqId = reqId;
        }

        public int ReqId { get; }
    }

    public class UpdateNewsBulletinEventArgs : EventArgs
    {
        public UpdateNewsBulletinEventArgs(int msgId, int msgType, string message, string originExch)
        {
            MsgId = msgId;
            MsgType = msgType;
            Message = message;
            OriginExch = originExch;
        }

        public int MsgId { get; }
        public int MsgType { get; }
        public string Message { get; }
        public string OriginExch { get; }
    }

    /// <summary>The end of a request's answers (history, executions) that the wrapper hands to CompleteRequest.</summary>
    public class RequestCompletedEventArgs : EventArgs
    {
        public RequestCompletedEventArgs(int reqId)
        {
            ReqId = reqId;
        }

        public int ReqId { get; }
    }
}
