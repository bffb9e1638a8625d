// Stand-in for the MetaTrader 5 terminal (a trading host program) with its connector service and API expert,
// which can't be had here. It listens on 127.0.0.1 on the two ports the connector names (the service's and the
// expert's) and answers each JSON command of the MTApiService stand-in: ping, the demo account of the login it
// was started with, the CSV file's symbols, contract size, experts added and removed, no orders or positions,
// a market book added or released (true for its own symbols; it sends no book), bars grouped from the CSV
// file, each symbol's last quote (its last bar's close) and a range's ticks (one a bar, at its close: the file
// has no bid or ask). A trade request is refused (it holds no orders). An unknown symbol or command is refused
// with its text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using IQFeedServer;
using MTApiService;
using MtApi5;
using Newtonsoft.Json;

namespace Mt5TerminalServer
{
    public sealed class Mt5TerminalServer : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> _bars;
        private readonly long _login;
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>The trade requests the terminal was sent, in the order they came.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<MqlTradeRequest> TradeRequests = new System.Collections.Concurrent.ConcurrentQueue<MqlTradeRequest>();

        public Mt5TerminalServer(string csvPath, long login, params int[] ports)
        {
            _bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            _login = login;
            foreach (var port in ports)
            {
                // Both loopback names: the listener matches a request by the host it names.
                _listener.Prefixes.Add($"http://127.0.0.1:{port}/MTApiService/");
                _listener.Prefixes.Add($"http://localhost:{port}/MTApiService/");
            }
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string text;
            try
            {
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    var command = JsonConvert.DeserializeObject<MtCommand>(reader.ReadToEnd());
                    text = JsonConvert.SerializeObject(new { response = Execute(command) });
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                text = ex.Message;
            }
            var body = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private MtResponse Execute(MtCommand command)
        {
            var args = command.parameters.Where(p => p.name == null).Select(p => p.stringValue).ToArray();
            switch ((Mt5CommandType)command.commandType)
            {
                case Mt5CommandType.Ping:
                    return new MtResponse();
                case Mt5CommandType.AddExpert:
                case Mt5CommandType.RemoveExpert:
                    return Result("Boolean", "True");
                case Mt5CommandType.GetAccount:
                    return Result("MqlAccount", JsonConvert.SerializeObject(new MqlAccount
                    {
                        Login = _login, AccountName = "Demo " + _login, Currency = "USD", Server = "Local-Demo",
                        AccountCompany = "Local terminal", Balance = 100000, Equity = 100000, IsTradeAllowed = true,
                        MarginMode = ENUM_ACCOUNT_MARGIN_MODE.ACCOUNT_MARGIN_MODE_RETAIL_NETTING,
                        TradeMode = ENUM_ACCOUNT_TRADE_MODE.ACCOUNT_TRADE_MODE_DEMO
                    }));
                case Mt5CommandType.GetActiveOrders:
                case Mt5CommandType.GetHistoryOrders:
                    return Result("MqlOrder[]", "[]");
                case Mt5CommandType.GetAllPositions:
                    return Result("MqlPosition[]", "[]");
                case Mt5CommandType.GetContractSize:
                    OwnBars(args[0]);
                    return Result("Double", "1");
                case Mt5CommandType.GetAllSymbols:
                    return Result("String", JsonConvert.SerializeObject(_bars.Select(b => b.Symbol).Distinct().Select(s => new SymbolInfo
                    {
                        Name = s, Description = s, Path = "Stocks\\" + s, Type = ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_EXCH_STOCKS,
                        TradeMode = ENUM_SYMBOL_TRADE_MODE.SYMBOL_TRADE_MODE_FULL, ProfitCurrency = "USD", BasisCurrency = "USD",
                        ContractSize = 1, Digits = 2, TickSize = 0.01, TickValue = 0.01, MinVolume = 1, MaxVolume = 10000, MinVolumeStep = 1
                    })));
                case Mt5CommandType.MarketBookAdd:
                case Mt5CommandType.MarketBookRelease:
                    // The terminal's answer is whether it could: it has a book for its own symbols. It keeps no
                    // book of its own, so none is sent.
                    return Result("Boolean", _bars.Any(b => b.Symbol == args[0]) ? "True" : "False");
                case Mt5CommandType.CopyRates:
                    return Result("MqlRates[]", JsonConvert.SerializeObject(CopyRates(args[0], (ENUM_TIMEFRAMES)Enum.Parse(typeof(ENUM_TIMEFRAMES), args[1]),
                        int.Parse(args[2], Invariant), int.Parse(args[3], Invariant))));
                case Mt5CommandType.GetQuotes:
                    return Result("Mt5Quote[]", JsonConvert.SerializeObject(_bars.GroupBy(b => b.Symbol).Select(g => g.Last()).Select(b => new Mt5Quote
                    {
                        Instrument = b.Symbol, Last = b.Close, Volume = (ulong)b.Volume, Time = b.Time
                    })));
                case Mt5CommandType.CopyTicksRange:
                    ulong fromMsc = ulong.Parse(args[2], Invariant), toMsc = ulong.Parse(args[3], Invariant);
                    return Result("MqlTick[]", JsonConvert.SerializeObject(OwnBars(args[0]).Select(b => new { Bar = b, Mt = Mt5TimeConverter.ConvertToMtTime(DateTime.SpecifyKind(b.Time, DateTimeKind.Utc)) })
                        .Where(t => (ulong)t.Mt * 1000 >= fromMsc && (ulong)t.Mt * 1000 <= toMsc).Select(t => new MqlTick
                        {
                            time = t.Bar.Time, last = t.Bar.Close, volume = t.Bar.Volume, volume_real = t.Bar.Volume, MtTime = t.Mt, time_msc = t.Mt * 1000
                        })));
                case Mt5CommandType.OrderSend:
                    // The stand-in holds no orders or positions: every trade request is rejected.
                    TradeRequests.Enqueue(JsonConvert.DeserializeObject<MqlTradeRequest>(args[0]));
                    return Result("MqlTradeResult", JsonConvert.SerializeObject(new MqlTradeResult
                    {
                        Retcode = ENUM_TRADE_RETCODE.TRADE_RETCODE_REJECT, Comment = "The terminal stand-in takes no trade requests"
                    }));
                default:
                    throw new InvalidOperationException("Unknown command " + command.commandType);
            }
        }

        private List<PriceBar> OwnBars(string symbol)
        {
            var own = _bars.Where(b => b.Symbol == symbol).ToList();
            if (own.Count == 0)
                throw new InvalidOperationException("Unknown symbol " + symbol);
            return own;
        }

        /// <summary>As the terminal copies rates: start 0 is the newest bar, counting back; the oldest comes first.</summary>
        private MqlRates[] CopyRates(string symbol, ENUM_TIMEFRAMES timeframe, int startPos, int count)
        {
            var bucket = IBGatewayServer.IBGatewayServer.GetBucket(BarSize(timeframe));
            var rates = OwnBars(symbol).GroupBy(b => bucket(b.Time)).Select(g => new MqlRates
            {
                time = g.Key, mt_time = Mt5TimeConverter.ConvertToMtTime(DateTime.SpecifyKind(g.Key, DateTimeKind.Utc)),
                open = g.First().Open, high = g.Max(b => b.High), low = g.Min(b => b.Low), close = g.Last().Close,
                tick_volume = g.Sum(b => b.Volume), real_volume = g.Sum(b => b.Volume)
            }).ToList();
            var end = Math.Max(0, rates.Count - startPos);
            var first = Math.Max(0, end - count);
            return rates.Skip(first).Take(end - first).ToArray();
        }

        private static string BarSize(ENUM_TIMEFRAMES timeframe)
        {
            switch (timeframe)
            {
                case ENUM_TIMEFRAMES.PERIOD_M1: return "1 min";
                case ENUM_TIMEFRAMES.PERIOD_H1: return "1 hour";
                case ENUM_TIMEFRAMES.PERIOD_D1: return "1 day";
                case ENUM_TIMEFRAMES.PERIOD_W1: return "1 week";
                default: return "1 month";
            }
        }

        private static MtResponse Result(string type, string value)
        {
            return new MtResponse { resultContainer = new MtResultContainer { type = type, stringValue = value } };
        }

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>Mt5TerminalServer bars.csv [login] [expert port] [service port]</summary>
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Mt5TerminalServer bars.csv [login] [expert port] [service port]");
                return;
            }
            var login = args.Length > 1 ? long.Parse(args[1], Invariant) : 5000001;
            var expertPort = args.Length > 2 ? int.Parse(args[2], Invariant) : 8228;
            var servicePort = args.Length > 3 ? int.Parse(args[3], Invariant) : 8222;
            using (new Mt5TerminalServer(args[0], login, expertPort, servicePort))
            {
                Console.WriteLine($"MT5 terminal stand-in on 127.0.0.1:{expertPort} and :{servicePort}, login {login}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
