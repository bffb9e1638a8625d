// Stand-in for the broker's R|API+ .NET library (com.omnesys.rapi), which no package registry serves: the members
// the Rithmic datafeed (041) calls (the engine and its login, market-data subscriptions, orders and the order
// controller, accounts, position and traded-instrument lists, the hub login, the reference-data request and quote
// subscription of its message model (com.omnesys.omne.om), and their parameter and answer types).
// The real engine logs in to the broker's trading servers, which command other machines and are not rebuilt here;
// this engine connects to nothing, so creating it fails as an engine that finds no server does, and each call that
// would reach the servers fails as "not connected".
using System;
using System.Collections.Generic;

namespace com.omnesys.rapi
{
    /// <summary>The engine's start parameters: who the application is, where it logs and how it connects.</summary>
    public class REngineParams
    {
        public username info;
        public string logFilePath;
        public string dataPath;
        public string transportLogFile;
        public string messageLogFile;
        public string protocolPath;
        public bool proxyMode;
        public string proxyAddress;
        public int proxyPort;
        public bool useSSL;
        public string apiCommThreadAffinity;
        public string apiCommLogFile;
        public string apiReceiverThreadAffinity;
        public string apiReceiverLogFile;

        /// <summary>The application's name as the engine reports it to the servers.</summary>
        public class username
        {
            public string adapterName;
            public string appName;
            public string appVersion;
        }
    }

    /// <summary>One name/value pair of a response.</summary>
    public class RResult
    {
        public string name;
        public string value;

        public string GetValue(string key) => name == key ? value : null;
    }

    /// <summary>A server's answer: its results.</summary>
    public class RResponse
    {
        public List<RResult> resultList = new List<RResult>();
    }

    public delegate void LoginCompleteHandler(RResponse response);

    /// <summary>The library's process-wide settings.</summary>
    /// <summary>The reference data of one instrument, as the engine answers a reference-data request.</summary>
    public class RefDataInfo
    {
    }

    /// <summary>An alert the engine raises about its connections.</summary>
    public class AlertInfo
    {
        public int AlertType;
        public int InfoType;
        public int AlertCode;
        public int Level;
        public string[] UserMsg = new string[0];
    }

    /// <summary>The application's handler of the engine's administrative alerts.</summary>
    public abstract class AdmCallbacks
    {
        public virtual void Alert(AlertInfo alert)
        {
        }
    }

    /// <summary>The parts of an instrument's book a market-data subscription asks for.</summary>
    [Flags]
    public enum SubscriptionFlags
    {
        None = 0,
        TopOfBook = 1,
        BackOfBook = 2,
        All = TopOfBook | BackOfBook,
    }


    /// <summary>An account as the engine names it.</summary>
    public class AccountInfo
    {
        public string accountId;
        public string accountName;
        public string brokerID;
        public string fcmId;
        public string ibId;

        public bool Matches(AccountInfo other) => other != null && accountId == other.accountId && fcmId == other.fcmId && ibId == other.ibId;

        public override bool Equals(object obj) => Matches(obj as AccountInfo);

        public override int GetHashCode() => (accountId ?? "").GetHashCode();

        public override string ToString() => $"{fcmId}/{ibId}/{accountId}";
    }

    public enum AccountType { Live, Simulated }

    public enum OrderSide { Buy, Sell }

    public enum OrderType { Unspecified, MarketOrder, Limit, StopMarket, StopLimit }

    /// <summary>An order's state at the broker.</summary>
    public enum OrderStatus { Unknown, Pending, Open, PartiallyFilled, Filled, Cancelled, Rejected, ModifyPending, CancelPending }

    [Flags]
    public enum PositionType { NONE = 0, LONG = 1, SHORT = 2, NET = 4 }

    public enum SecondaryExchange { None }

    /// <summary>The instrument an order is for.</summary>
    public class InstrumentParams
    {
        public string exchange;
        public string symbol;
    }

    public class MarketOrderParams
    {
        public OrderSide side;
        public int quantity;
    }

    public class LimitOrderParams : MarketOrderParams
    {
        public double price;
    }

    public class StopMarketOrderParams : MarketOrderParams
    {
        public double triggerPrice;
    }

    public class StopLimitOrderParams : LimitOrderParams
    {
        public double triggerPrice;
    }

    public class ModifyLimitOrderParams : LimitOrderParams
    {
        public string orderNum;
    }

    /// <summary>A new order: its account, instrument and the parameters of its one type.</summary>
    public class SubmitOrderParams
    {
        public string userTag;
        public AccountInfo accountInfo;
        public InstrumentParams instrument;
        public MarketOrderParams marketOrderParams;
        public LimitOrderParams limitOrderParams;
        public StopMarketOrderParams stopMarketOrderParams;
        public StopLimitOrderParams stopLimitOrderParams;
    }

    public class CancelAllOrdersInfo
    {
        public AccountInfo accountInfo;
        public string reason;
        public string userTag;

        public override string ToString() => $"{accountInfo}: {reason} ({userTag})";
    }

    public class TradedInstrumentListParams
    {
        public string exchangeCode;
        public bool someExchangeCode;
        public string tradingSymbol;
        public bool someTradingSymbol;
    }

    public class PnLPositionListParams
    {
        public string account;
        public bool someAccount;
        public string symbol;
        public bool someSymbol;
    }

    /// <summary>A side and its quantity.</summary>
    public class SideQty
    {
        public int type;
        public double qty;
    }

    /// <summary>One position of an account, as the profit-and-loss requests answer it.</summary>
    public class PnLPosition
    {
        public string symbol;
        public SideQty sideQty = new SideQty();
        public double openPositionQty;
        public double avgOpenFillPrice;
        public double avgBuyPrice;
        public string openPl;
    }

    /// <summary>An answer to a request: the server's messages (the first is its status) and its results.</summary>
    public class RResponse<T>
    {
        public List<string> userMsg = new List<string>();
        public List<T> resultList = new List<T>();
    }

    /// <summary>An order notification's identity at the broker.</summary>
    public class OrderNotification
    {
        public string RpOrderId;
        public bool RpOrderIdSpecified;
    }

    /// <summary>The connection events of the hub login.</summary>
    public enum connectionStatusEvents
    {
        HUB_LOGIN_IN_PROGRESS, HUB_LOGIN_COMPLETE, HUB_LOGIN_FAILED, HUB_OFFLINE, HUB_ONLINE, LOGOUT_COMPLETE,
        ACCT_POSITIONS_RETREIVED, ACCT_MARKET_POSITION_UPDATE,
    }

    public enum HubConnectionState { HLR_NONE, HLR_PRELIM_LOGIN_SUCCESSFUL, HLR_LOGIN_SUCCESSFUL }

    public delegate void LoginComplete(params object[] args);
    public delegate void HandleResponse(params object[] args);
    public delegate void StrExHandlerDelegate(params object[] args);
    public delegate void OnPendingModifyOperationResume(string orderNum);
    public delegate void OnPendingOperation(string orderNum);
    public delegate void OnStatusChange(string orderNum, OrderStatus status);
    public delegate void OnSequencedIdentifierChange(string orderNum, string identifier);
    public delegate void OnOrderSent(string orderNum);
    public delegate void OnRecoveredNotificationEnd();
    public delegate void OnTransaction(string orderNum, RResponse response);
    public delegate void OnProblemResolved(string orderNum);

    /// <summary>The engine's order routing: it calls the application back about its orders.</summary>
    public class REngine_OrderController
    {
        public REngine_OrderController(OnPendingModifyOperationResume pendingModifyOperationResume, OnPendingOperation pendingOperation,
            OnStatusChange statusChange, OnSequencedIdentifierChange sequencedIdentifierChange, OnOrderSent orderSent,
            OnRecoveredNotificationEnd recoveredNotificationEnd, OnTransaction transaction, OnProblemResolved problemResolved)
        {
        }

        public bool IsAdapterReady() => false;

        public void GET_ACCOUNT_EXPOSURES() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void REQUEST_MARKET_POSITION_UPDATES() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void PassThroughOpenOrdersRequested() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void QUERY_INSTRUMENT_PRIVLAGES() => throw new InvalidOperationException("R|API+ engine: not connected.");
    }

    /// <summary>The login to the broker's hub, in two phases.</summary>
    public class LoginManager
    {
        public event LoginComplete loginComplete;
        public event HandleResponse responseHandler;

        public void beginLoginPhase1() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void login(string user, string password) => throw new InvalidOperationException("R|API+ engine: not connected.");
    }

    /// <summary>One of the broker's systems the engine knows.</summary>
    public class RSystem
    {
        public string name;
    }

    public sealed class Library
    {
        public static Library Instance { get; } = new Library();

        public bool Trace { get; set; }
        public bool PersistentTrace { get; set; }
        public OrderRouting MarketOrderRouting { get; } = new OrderRouting();

        public sealed class OrderRouting
        {
            /// <summary>Milliseconds a login may take to set the session up.</summary>
            public int WaitForSetState { get; set; } = 30000;
        }
    }

    /// <summary>
    /// The engine: created with the application's parameters, it reaches the broker's servers at once. No server
    /// is reached from here, so its creation fails.
    /// </summary>
    public class REngine
    {
        public REngine(REngineParams parameters)
        {
            var app = parameters?.info;
            throw new InvalidOperationException(
                $"R|API+ engine: no server answers for application {app?.appName} ({app?.adapterName}).");
        }

        public event LoginCompleteHandler loginComplete;

        public string GetVersion() => "stand-in";

        public void beginLogin() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void subscribe(string exchange, string symbol, SubscriptionFlags flags, object context) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void unsubscribe(string exchange, string symbol) => throw new InvalidOperationException("R|API+ engine: not connected.");

        /// <summary>Sends a request in the engine's message model; no server takes it, so it is refused with the reason.</summary>
        public bool SubmitRequest(com.omnesys.omne.om.Request request, out string error)
        {
            error = "R|API+ engine: not connected.";
            return false;
        }

        public void SubmitQuoteSubscribe(com.omnesys.omne.om.Instrument instrument) => subscribe(instrument.Exchange, instrument.Symbol, SubscriptionFlags.TopOfBook, null);

        public REngine_OrderController OrderController { get; set; }

        public LoginManager loginManager { get; } = new LoginManager();

        public string user;
        public string password;
        public string gateway;
        public string system;
        public int domain;

        /// <summary>The systems the engine knows.</summary>
        public RSystem[] systems = new RSystem[0];

        public event EventHandler<string> loginSuccessful;

        public void configureSystemFromCmdLine() { }

        public AccountInfo[] listAccounts() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void OpenNewOrder(SubmitOrderParams order) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void CancelOrder(string orderNum) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void CancelAllOrders(CancelAllOrdersInfo info) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public RResponse<string> FilteredTradedInstrumentList(TradedInstrumentListParams request) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public RResponse<PnLPosition> PnLPositionList(PnLPositionListParams request) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public RResponse<PnLPosition> PnLPositionSnapshot(PnLPositionListParams request) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public RResponse SubscribeToBrokerStatus() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void endEngine() { }

        public void terminateApi() { }
    }
}

namespace com.omnesys.omne.om
{
    /// <summary>A request to the broker's servers in the engine's message model: its template, kind and instrument.</summary>
    public class Request
    {
        public RequestHeader Header { get; } = new RequestHeader();
        public int RequestType;
        public string Symbol;
        public string Exchange;
        public string[] UserMsg;
    }

    /// <summary>The request's header: which message template it follows.</summary>
    public class RequestHeader
    {
        public int TemplateId;
    }

    /// <summary>An instrument in the engine's message model.</summary>
    public class Instrument
    {
        public string Exchange;
        public string Symbol;
    }
}
