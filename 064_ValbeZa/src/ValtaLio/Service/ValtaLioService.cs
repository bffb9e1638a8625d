// The client of the ValtaLio broker's trading service, written from the datafeed's calls. The broker's trading
// server can't be had here: this client is a plain stand-in for it. It keeps the session state the datafeed reads,
// and its login is always refused, so no call that needs a session reaches a server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ValtaLio.Datafeed
{
    /// <summary>How the service is asked for quotes.</summary>
    enum GetQuotesMethod
    {
        null_port_level_tcp_native_implementation,
    }

    /// <summary>The connection to the broker's trading server.</summary>
    sealed class FwHost
    {
        public FwHost(string address)
        {
            Address = address;
        }

        public string Address { get; }

        /// <summary>An error the server reports, with its cause code.</summary>
        public class Exception : System.Exception
        {
            public Exception(string causeCode, string message) : base(message)
            {
                CauseCode = causeCode;
            }

            public string CauseCode { get; }
        }
    }

    sealed class ValtaLioService
    {
        /// <summary>The cause code of a refused login.</summary>
        public const string LoginRefused = "LOGIN_REFUSED";

        public ValtaLioService(FwHost host)
        {
            Host = host;
        }

        public FwHost Host { get; }

        public bool IsLoggedIn { get; private set; }

        /// <summary>Logs in to the trading server; this stand-in has no server, so the login is refused.</summary>
        public void login(string user, string password, string accountType)
        {
            IsLoggedIn = false;
            throw new FwHost.Exception(LoginRefused, string.Format("The ValtaLio trading server at {0} refused the login of {1} ({2}): no trading server is available.", Host.Address, user, accountType));
        }

        public void logout()
        {
            IsLoggedIn = false;
        }

        private void AssertSession()
        {
            if (!IsLoggedIn)
                throw new FwHost.Exception("NOT_LOGGED_IN", "Not logged in to the ValtaLio trading server.");
        }

        public void query_history(string instrument, Action<IEnumerable<FwBar>, FwHost.Exception, string> callback, QueryHistoryArgs args)
        {
            try
            {
                AssertSession();
            }
            catch (FwHost.Exception e)
            {
                callback(null, e, e.Message);
            }
        }

        public OrderResponse buy(NewOrderRequest request) { AssertSession(); return null; }
        public OrderResponse sell(NewOrderRequest request) { AssertSession(); return null; }
        public OrderResponse change_order(UpdateOrderRequest request) { AssertSession(); return null; }
        public OrderResponse cancel_order(string orderId) { AssertSession(); return null; }
        public void batch(string[] orderIds, string accountId) { AssertSession(); }
        public IEnumerable<FwOrder> get_orders() { AssertSession(); return new FwOrder[0]; }
        public IEnumerable<FwAccount> get_accounts() { AssertSession(); return new FwAccount[0]; }
        public FwInstrument get_instrument(string symbol) { AssertSession(); return null; }
        public IEnumerable<FwPosition> get_open_positions(string traderId) { AssertSession(); return new FwPosition[0]; }
        public FwTrade get_trade(string tradeId) { AssertSession(); return null; }

        public void subscribe_to_instrument(string instrument, Action<FwHost.Exception, string> subscribed, Action<FwQuote, FwQuoteSize, FwHost.Exception, string> quote)
        {
            try
            {
                AssertSession();
            }
            catch (FwHost.Exception e)
            {
                subscribed(e, e.Message);
            }
        }

        public void unsubscribe(string instrument) { AssertSession(); }

        /// <summary>A request that runs on a worker thread: the setup fills it, the work runs with it.</summary>
        public sealed class Async : IDisposable
        {
            public int RequestReference { get; set; }
            public DateTime AregmentDate { get; set; }
            public ValbeZa.Plugins.ITimeFrame AregmentInterval { get; set; }
            public int AregmentCount { get; set; }
            public DateTime AregmentEndDate { get; set; }
            public GetQuotesMethod AregmentModel { get; set; }
            public FwHost Host { get; private set; }
            public bool IsDisposed { get; private set; }

            public void SetHost(FwHost host)
            {
                Host = host;
            }

            public static void RunAsync(Action<Async> setup, Action<Async> work)
            {
                var async = new Async();
                setup(async);
                ThreadPool.QueueUserWorkItem(_ => work(async));
            }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }

        public sealed class QueryHistoryArgs
        {
            public bool AllowPartial { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string Period { get; set; }
            public GetQuotesMethod GetQuotesMethod { get; set; }
        }

        public sealed class NewOrderRequest
        {
            public double? LimitRate { get; set; }
            public double? StopRate { get; set; }
            public DateTime? ExpirationTime { get; set; }
            public string SpecialId { get; set; }
            public string Type { get; set; }
            public bool IsBuy { get; set; }
            public int Quantity { get; set; }
            public object Instrument { get; set; }
            public string AccountId { get; set; }
        }

        public sealed class UpdateOrderRequest
        {
            public string OrderId { get; set; }
            public double? Limit { get; set; }
            public double? Stop { get; set; }
            public DateTime? DateDue { get; set; }
        }

        public sealed class OrderResponse
        {
            public string order_id { get; set; }
        }

        public sealed class FwBar
        {
            public DateTime Date { get; set; }
            public double Open { get; set; }
            public double High { get; set; }
            public double Low { get; set; }
            public double Close { get; set; }
            public double Volume { get; set; }
            public bool is_valid() => Date != default(DateTime) && High >= Low;
        }

        public sealed class FwOrder
        {
            public string order_id { get; set; }
            public string account_id { get; set; }
            public DateTime date_time_in_force { get; set; }
            public FwInstrument instrument { get; set; }
            public string side { get; set; }
            public string type { get; set; }
            public double quantity { get; set; }
            public DateTime last_update { get; set; }
        }

        public sealed class FwAccount
        {
            public string account_id { get; set; }
            public double balance { get; set; }
            public double used_margin { get; set; }
            public double usable_margin { get; set; }
            public string y_base_currency { get; set; }
            public bool is_valid() => !string.IsNullOrEmpty(account_id);
        }

        public sealed class FwInstrument
        {
            public string symbol { get; set; }
            public int price_precision { get; set; }
            public double pip { get; set; }
            public string y_base_currency { get; set; }
        }

        public sealed class FwPosition
        {
            public string trade_id { get; set; }
            public bool is_buy { get; set; }
            public double quantity { get; set; }
            public string instrument_short { get; set; }
            public bool is_valid() => !string.IsNullOrEmpty(trade_id);
        }

        public sealed class FwTrade
        {
            public string trade_id { get; set; }
            public string account_id { get; set; }
            public FwQuote open_quote { get; set; }
            public bool is_valid() => !string.IsNullOrEmpty(trade_id);
        }

        public sealed class FwQuote
        {
            public double Bid { get; set; }
            public double Ask { get; set; }
            public double bid => Bid;
            public double ask => Ask;
        }

        public sealed class FwQuoteSize
        {
            public double BidSize { get; set; }
            public double AskSize { get; set; }
        }
    }
}

namespace ValtaLio.Datafeed
{
    /// <summary>The service's names of bar periods.</summary>
    static class PeriodHelper
    {
        /// <summary>The period as the service names it: m1, m5, H1, D1, W1, M1 (minutes, hours, days, weeks, months).</summary>
        public static string CharToPeriod(ValbeZa.Plugins.ITimeFrame timeFrame)
        {
            switch (timeFrame.Periodicity)
            {
                case ValbeZa.Plugins.DatafeedHistoryPeriodicity.Minute: return "m" + timeFrame.Value;
                case ValbeZa.Plugins.DatafeedHistoryPeriodicity.Hour: return "H" + timeFrame.Value;
                case ValbeZa.Plugins.DatafeedHistoryPeriodicity.Day: return "D" + timeFrame.Value;
                case ValbeZa.Plugins.DatafeedHistoryPeriodicity.Week: return "W" + timeFrame.Value;
                case ValbeZa.Plugins.DatafeedHistoryPeriodicity.Month: return "M" + timeFrame.Value;
                default: throw new System.NotSupportedException("ValtaLio has no " + timeFrame.Periodicity + " bars");
            }
        }
    }
}

namespace ValtaLio.Datafeed
{
    /// <summary>The service client's helpers for symbols, instrument kinds and special order ids.</summary>
    static class ValtaLioMisc
    {
        /// <summary>
        /// Prefixes of order numbers that the trading server handles under a special id of its own; the server
        /// hands this list out, and with no server here it is empty.
        /// </summary>
        public static readonly string[] FXCM_SUPPORTED_SPECIAL_IDS_N = new string[0];

        /// <summary>The symbol without its separators, so "EUR/USD" gives "EURUSD"; empty when nothing is left.</summary>
        public static string StripOutSymbol(string symbol)
        {
            return new string(symbol.Where(char.IsLetterOrDigit).ToArray());
        }

        /// <summary>The kind of the service's instruments: currency pairs, whatever their price precision.</summary>
        public static ValbeZa.Plugins.InstrumentType TranslateType(int pricePrecision)
        {
            return ValbeZa.Plugins.InstrumentType.Currency;
        }
    }
}
