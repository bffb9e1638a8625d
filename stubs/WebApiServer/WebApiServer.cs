// Stand-in for the QUAREVIA web-socket gateway (112), which can't be reached here. It listens on
// ws://127.0.0.1:<port>/ and speaks the datafeed's protocol: each binary web-socket frame is one
// protobuf ClientMsg from the client or ServerMsg to it (the contracts of 112's WebAPI_1). It answers from
// a CSV file of bars the user gives it, one bar a row: Symbol,Time,Open,High,Low,Close,Volume (time as
// yyyy-MM-dd[ HH:mm[:ss]], UTC; a header row is skipped):
//  - logon: only the user name and password it was started with succeed; the logon result's base time
//    is the start of the server, and every time after it is milliseconds from it. Another login gets
//    FAILURE with "Invalid user name or password".
//  - symbol resolution (information request): each symbol of the file is a contract (ids from 1 in the
//    file's order, price scale 0.01, tick size 0.01); an unknown symbol gets status FAILURE.
//  - time bar request (GET): the file's bars between from and to, grouped into the asked unit (minutes,
//    hours, days, weeks, months) and count, prices in ticks of the contract's scale, one report.
//  - market data subscription (level > 0): twice a second each subscribed contract gets its next bar of
//    the file as a trade (close, volume) and best bid and ask (close); from level 4 (the order book) also a
//    bid at the bar's low and an ask at its high, each with the bar's volume: the session's book for the
//    contract, whose levels that are no longer in it are sent first with volume 0; level 0 ends it.
//  - time and sales request (GET): the file's bars between from and to as trades (close, volume, at the
//    bar's time), one report.
//  - accounts: one account named after the user; orders: new ones are taken (WORKING, numbered 1, 2, ...),
//    changed and cancelled by their order id or all of an account's at once (kept across connections);
//    a market order is filled at once at its contract's first bar's close, and the account's position in
//    the contract (its fills netted) comes with the fill; an unknown contract or order id is rejected.
//  - last statement balances: the account's cash (the start argument, 0 by default) as its balance and
//    total value. Trade subscription: its status, the collateral (margin: the working orders' quantity
//    times price; purchasing power: cash less margin, sent again on each order change), the working
//    orders' statuses (no positions), then the snapshot's completion.
//  - historical orders (information request): the orders of the asked accounts (all when none is named)
//    no longer working whose last status is from the asked time on, with their contracts.
//  - time and sales at the TRADES_BBA_VOLUMES level: before each bar's trade its best bid (the bar's low)
//    and best ask (its high), each with the bar's volume.
//  - order statuses go to every session of the account with a trade subscription, so one session sees
//    the orders another places.
//  - ping: pong; logoff: logged off, and the socket is closed. A session that sends nothing for the
//    inactivity time-out its logon result gives (60 s by default) is logged off and closed.
// Run: WebApiServer.exe <bars.csv> <user> <password> [port] [cash] (port 8112 by default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using IQFeedServer;
using ProtoBuf;
using WebAPI_1;

namespace WebApiServer
{
    public sealed class WebApiServer : IDisposable
    {
        private const double PriceScale = 0.01;
        private const uint DepthOfMarketLevel = 4;
        private readonly List<PriceBar> _bars;
        private readonly List<string> _symbols;
        private readonly string _user, _password;
        private readonly TcpListener _listener;
        private readonly DateTime _baseTime;
        private readonly double _cash;
        private readonly Dictionary<string, OrderStatus> _orders = new Dictionary<string, OrderStatus>();
        private readonly List<Session> _sessions = new List<Session>();
        private readonly uint _inactivityTimeout;

        public WebApiServer(string csvPath, string user, string password, int port = 0, double cash = 0, uint inactivityTimeout = 60)
        {
            _cash = cash;
            _inactivityTimeout = inactivityTimeout;
            _bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            _symbols = _bars.Select(b => b.Symbol.ToUpperInvariant()).Distinct().ToList();
            _user = user;
            _password = password;
            var now = DateTime.UtcNow;
            _baseTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Utc);
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public string Address => "ws://127.0.0.1:" + Port + "/";

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private sealed class Session
        {
            public Stream Stream;
            public bool LoggedOn;
            public uint TradeSubscriptionId;
            public readonly Dictionary<uint, int> Subscribed = new Dictionary<uint, int>();
            public readonly HashSet<uint> Depth = new HashSet<uint>();
            /// <summary>The order book levels last sent for each contract of Depth.</summary>
            public readonly Dictionary<uint, List<Quote>> Book = new Dictionary<uint, List<Quote>>();
            public readonly object Sync = new object();
            public Dictionary<string, OrderStatus> Orders;
            public DateTime LastActivity = DateTime.UtcNow;
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                // The orders stay with the server, so a reconnected client finds its working orders.
                var session = new Session { Stream = client.GetStream(), Orders = _orders };
                Timer quotes = null;
                lock (_sessions)
                    _sessions.Add(session);
                try
                {
                    if (!Handshake(session.Stream))
                        return;
                    quotes = new Timer(_ => SendQuotes(session), null, 500, 500);
                    byte[] payload;
                    while ((payload = ReadFrame(session.Stream)) != null)
                    {
                        session.LastActivity = DateTime.UtcNow;
                        ClientMsg message;
                        using (var stream = new MemoryStream(payload))
                            message = Serializer.Deserialize<ClientMsg>(stream);
                        if (!Handle(session, message))
                            break;
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
                catch (ObjectDisposedException)
                {
                    // The session was closed for inactivity.
                }
                finally
                {
                    quotes?.Dispose();
                    lock (_sessions)
                        _sessions.Remove(session);
                }
            }
        }

        // ---- web socket (RFC 6455): the upgrade, masked client frames, unmasked server frames ----

        private static bool Handshake(Stream stream)
        {
            var request = new StringBuilder();
            while (!request.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                    return false;
                request.Append((char)b);
            }
            var keyLine = request.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None)
                .FirstOrDefault(l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase));
            if (keyLine == null)
                return false;
            string accept;
            using (var sha1 = SHA1.Create())
                accept = Convert.ToBase64String(sha1.ComputeHash(System.Text.Encoding.ASCII.GetBytes(keyLine.Substring(18).Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            var answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(answer, 0, answer.Length);
            return true;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var data = new byte[count];
            for (var read = 0; read < count;)
            {
                var n = stream.Read(data, read, count - read);
                if (n <= 0)
                    throw new IOException("closed");
                read += n;
            }
            return data;
        }

        /// <summary>The next binary (or continued) message's payload; null when the client closes.</summary>
        private static byte[] ReadFrame(Stream stream)
        {
            var message = new MemoryStream();
            while (true)
            {
                var head = ReadExactly(stream, 2);
                var fin = (head[0] & 0x80) != 0;
                var opcode = head[0] & 0x0F;
                long length = head[1] & 0x7F;
                if (length == 126)
                {
                    var l = ReadExactly(stream, 2);
                    length = (l[0] << 8) | l[1];
                }
                else if (length == 127)
                {
                    var l = ReadExactly(stream, 8);
                    length = 0;
                    foreach (var b in l)
                        length = (length << 8) | b;
                }
                var mask = (head[1] & 0x80) != 0 ? ReadExactly(stream, 4) : null;
                var payload = ReadExactly(stream, (int)length);
                if (mask != null)
                    for (var i = 0; i < payload.Length; i++)
                        payload[i] ^= mask[i % 4];
                if (opcode == 8)
                    return null;
                if (opcode == 9)
                {
                    WriteFrame(stream, 10, payload);
                    continue;
                }
                if (opcode == 10)
                    continue;
                message.Write(payload, 0, payload.Length);
                if (fin)
                    return message.ToArray();
            }
        }

        private static void WriteFrame(Stream stream, int opcode, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
                frame.WriteByte((byte)payload.Length);
            else if (payload.Length <= 0xFFFF)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (var shift = 56; shift >= 0; shift -= 8)
                    frame.WriteByte((byte)((long)payload.Length >> shift));
            }
            frame.Write(payload, 0, payload.Length);
            var data = frame.ToArray();
            lock (stream)
                stream.Write(data, 0, data.Length);
        }

        private static void Send(Session session, ServerMsg message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                WriteFrame(session.Stream, 2, stream.ToArray());
            }
        }

        // ---- the protocol ----

        private long ToUtcTime(DateTime time) => (long)(time - _baseTime).TotalMilliseconds;

        private DateTime ToDateTime(long utcTime) => _baseTime.AddMilliseconds(utcTime);

        private static int ToPrice(double price) => (int)Math.Round(price / PriceScale);

        private ContractMetadata Contract(string symbol)
        {
            var index = _symbols.IndexOf(symbol.ToUpperInvariant());
            if (index < 0)
                return null;
            return new ContractMetadata
            {
                contract_id = (uint)index + 1, contract_symbol = _symbols[index], correct_price_scale = PriceScale, display_price_scale = 2,
                description = _symbols[index], title = _symbols[index], tick_size = PriceScale, tick_value = PriceScale, currency = "USD",
            };
        }

        private List<PriceBar> BarsOf(uint contractId)
        {
            var symbol = contractId >= 1 && contractId <= _symbols.Count ? _symbols[(int)contractId - 1] : null;
            return _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Handles one client message; false ends the session.</summary>
        private bool Handle(Session session, ClientMsg message)
        {
            if (message.logon != null)
            {
                var ok = message.logon.user_name == _user && message.logon.password == _password;
                session.LoggedOn = ok;
                Send(session, new ServerMsg
                {
                    logon_result = ok
                        ? new LogonResult { result_code = (uint)LogonResult.ResultCode.SUCCESS, base_time = _baseTime.ToString("yyyy-MM-ddTHH:mm:ss"), session_token = Guid.NewGuid().ToString("N"), server_time = ToUtcTime(DateTime.UtcNow), inactivity_timeout = _inactivityTimeout }
                        : new LogonResult { result_code = (uint)LogonResult.ResultCode.FAILURE, text_message = "Invalid user name or password" },
                });
                return ok;
            }
            if (message.logoff != null)
            {
                Send(session, new ServerMsg { logged_off = new LoggedOff { logoff_reason = 1, text_message = "Logged off" } });
                return false;
            }
            if (!session.LoggedOn)
                return false;
            if (message.ping != null)
                Send(session, new ServerMsg { pong = new Pong { token = message.ping.token, ping_utc_time = message.ping.ping_utc_time, pong_utc_time = ToUtcTime(DateTime.UtcNow) } });
            foreach (var request in message.information_request.Where(r => r.accounts_request != null))
            {
                // One brokerage with one sales series holding the user's account.
                var brokerage = new Brokerage { id = 1, name = "Stand-in" };
                var series = new SalesSeries { number = "1", name = _user };
                series.account.Add(new Account { account_id = 1, brokerage_account_id = "SIM-" + _user, name = _user });
                brokerage.sales_series.Add(series);
                var report = new InformationReport { id = request.id, is_report_complete = true, accounts_report = new AccountsReport() };
                report.accounts_report.brokerage.Add(brokerage);
                var answer = new ServerMsg();
                answer.information_report.Add(report);
                Send(session, answer);
            }
            foreach (var request in message.information_request.Where(r => r.last_statement_balances_request != null))
            {
                var report = new InformationReport { id = request.id, is_report_complete = true, last_statement_balances_report = new LastStatementBalancesReport() };
                report.last_statement_balances_report.balance.Add(new Balance { id = 1, account_id = 1, currency = "USD", balance = _cash, total_value = _cash });
                var answer = new ServerMsg();
                answer.information_report.Add(report);
                Send(session, answer);
            }
            foreach (var request in message.information_request.Where(r => r.historical_orders_request != null))
            {
                var parameters = request.historical_orders_request;
                var report = new InformationReport { id = request.id, is_report_complete = true, historical_orders_report = new HistoricalOrdersReport() };
                lock (session.Sync)
                    foreach (var order in session.Orders.Values.Where(o => o.status != (uint)shared_1.OrderStatus.Status.WORKING && o.status_utc_time >= parameters.from_date
                        && (parameters.to_date == 0 || o.status_utc_time <= parameters.to_date) && (parameters.account_id.Count == 0 || parameters.account_id.Contains(o.account_id))))
                    {
                        var status = Serializer.DeepClone(order);
                        status.contract_metadata.Add(Contract(_symbols[(int)order.order.contract_id - 1]));
                        report.historical_orders_report.order_status.Add(status);
                    }
                var answer = new ServerMsg();
                answer.information_report.Add(report);
                Send(session, answer);
            }
            foreach (var subscription in message.trade_subscription)
            {
                session.TradeSubscriptionId = subscription.subscribe ? subscription.id : 0;
                if (!subscription.subscribe)
                    continue;
                var answer = new ServerMsg();
                answer.trade_subscription_status.Add(new TradeSubscriptionStatus { id = subscription.id });
                answer.collateral_status.Add(Collateral(session));
                lock (session.Sync)
                    foreach (var order in session.Orders.Values.Where(o => o.status == (uint)shared_1.OrderStatus.Status.WORKING))
                    {
                        var status = Serializer.DeepClone(order);
                        status.contract_metadata.Add(Contract(_symbols[(int)order.order.contract_id - 1]));
                        answer.order_status.Add(status);
                    }
                var completion = new TradeSnapshotCompletion { subscription_id = subscription.id };
                completion.subscription_scope.AddRange(subscription.subscription_scope);
                answer.trade_snapshot_completion.Add(completion);
                Send(session, answer);
            }
            foreach (var request in message.order_request.Where(r => r.cancel_all_orders != null))
            {
                var answer = new ServerMsg();
                var accounts = request.cancel_all_orders.account_order_filter.Select(f => f.account_id).ToList();
                lock (session.Sync)
                    foreach (var status in session.Orders.Values.Where(o => o.status == (uint)shared_1.OrderStatus.Status.WORKING && (accounts.Count == 0 || accounts.Contains(o.account_id))))
                    {
                        status.status = (uint)shared_1.OrderStatus.Status.CANCELLED;
                        status.status_utc_time = ToUtcTime(DateTime.UtcNow);
                        answer.order_status.Add(status);
                    }
                if (session.TradeSubscriptionId != 0)
                    answer.collateral_status.Add(Collateral(session));
                Send(session, answer);
                Publish(session, answer);
            }
            foreach (var request in message.order_request.Where(r => r.cancel_all_orders == null))
            {
                var answer = Order(session, request);
                if (session.TradeSubscriptionId != 0 && answer.order_status.Count > 0)
                    answer.collateral_status.Add(Collateral(session));
                Send(session, answer);
                Publish(session, answer);
            }
            foreach (var request in message.time_and_sales_request)
            {
                var answer = new ServerMsg();
                answer.time_and_sales_report.Add(Trades(request));
                Send(session, answer);
            }
            foreach (var request in message.information_request.Where(r => r.symbol_resolution_request != null))
            {
                var contract = Contract(request.symbol_resolution_request.symbol);
                var report = new InformationReport { id = request.id, is_report_complete = true };
                if (contract == null)
                {
                    report.status_code = (uint)InformationReport.StatusCode.FAILURE;
                    report.text_message = "Unknown symbol " + request.symbol_resolution_request.symbol;
                }
                else
                    report.symbol_resolution_report = new SymbolResolutionReport { contract_metadata = contract };
                var answer = new ServerMsg();
                answer.information_report.Add(report);
                Send(session, answer);
            }
            foreach (var request in message.time_bar_request)
            {
                var answer = new ServerMsg();
                answer.time_bar_report.Add(TimeBars(request));
                Send(session, answer);
            }
            foreach (var subscription in message.market_data_subscription)
                lock (session.Sync)
                {
                    if (subscription.level == 0)
                        session.Subscribed.Remove(subscription.contract_id);
                    else if (!session.Subscribed.ContainsKey(subscription.contract_id))
                        session.Subscribed[subscription.contract_id] = 0;
                    if (subscription.level >= DepthOfMarketLevel)
                        session.Depth.Add(subscription.contract_id);
                    else
                    {
                        session.Depth.Remove(subscription.contract_id);
                        session.Book.Remove(subscription.contract_id);
                    }
                    var answer = new ServerMsg();
                    answer.market_data_subscription_status.Add(new MarketDataSubscriptionStatus
                    {
                        contract_id = subscription.contract_id, level = subscription.level,
                        status_code = BarsOf(subscription.contract_id).Count > 0 ? 0u : (uint)InformationReport.StatusCode.FAILURE,
                    });
                    Send(session, answer);
                }
            return true;
        }

        /// <summary>
        /// New orders are taken (WORKING, numbered in order; a market order FILLED at once), changed or
        /// cancelled by their order id. An order for an unknown contract or an unknown order id is rejected.
        /// </summary>
        private ServerMsg Order(Session session, OrderRequest request)
        {
            var answer = new ServerMsg();
            OrderStatus status = null;
            lock (session.Sync)
            {
                if (request.new_order != null && BarsOf(request.new_order.order.contract_id).Count > 0)
                {
                    status = new OrderStatus { order_id = (session.Orders.Count + 1).ToString(), order = request.new_order.order, account_id = request.new_order.order.account_id };
                    session.Orders[status.order_id] = status;
                    status.status = (uint)shared_1.OrderStatus.Status.WORKING;
                    status.remaining_qty = request.new_order.order.qty;
                    if (request.new_order.order.order_type == (uint)WebAPI_1.Order.OrderType.MKT)
                    {
                        status.status = (uint)shared_1.OrderStatus.Status.FILLED;
                        status.fill_qty = request.new_order.order.qty;
                        status.remaining_qty = 0;
                        status.avg_fill_price_correct = BarsOf(request.new_order.order.contract_id)[0].Close;
                    }
                }
                else if (request.modify_order != null && session.Orders.TryGetValue(request.modify_order.order_id ?? "", out status))
                {
                    status.order.qty = request.modify_order.qty;
                    status.order.limit_price = request.modify_order.limit_price;
                    status.order.stop_price = request.modify_order.stop_price;
                    status.remaining_qty = request.modify_order.qty;
                }
                else if (request.cancel_order != null && session.Orders.TryGetValue(request.cancel_order.order_id ?? "", out status))
                    status.status = (uint)shared_1.OrderStatus.Status.CANCELLED;
            }
            if (status == null)
                answer.order_request_reject.Add(new OrderRequestReject { request_id = request.request_id, reject_code = 1,
                    text_message = request.new_order != null ? "Unknown contract" : "Unknown order" });
            else
            {
                status.status_utc_time = ToUtcTime(DateTime.UtcNow);
                answer.order_status.Add(status);
                if (status.fill_qty > 0 && request.new_order != null)
                    answer.position_status.Add(Position(session, status));
            }
            return answer;
        }

        /// <summary>The account's position in the filled order's contract: its fills netted, at their average price.</summary>
        private PositionStatus Position(Session session, OrderStatus filled)
        {
            List<OrderStatus> fills;
            lock (session.Sync)
                fills = session.Orders.Values.Where(o => o.fill_qty > 0 && o.account_id == filled.account_id && o.order.contract_id == filled.order.contract_id).ToList();
            var quantity = fills.Sum(o => o.order.side == (uint)WebAPI_1.Order.Side.BUY ? (long)o.fill_qty : -(long)o.fill_qty);
            var position = new PositionStatus { account_id = filled.account_id, contract_id = filled.order.contract_id, is_short_open_position = quantity < 0 };
            if (quantity != 0)
                position.open_position.Add(new OpenPosition { qty = (uint)Math.Abs(quantity), trade_utc_time = filled.status_utc_time,
                    price_correct = fills.Sum(o => o.fill_qty * o.avg_fill_price_correct) / fills.Sum(o => (long)o.fill_qty) });
            return position;
        }

        /// <summary>The order statuses (and the collateral) of an answer go to the other sessions with a trade subscription too.</summary>
        private void Publish(Session from, ServerMsg answer)
        {
            if (answer.order_status.Count == 0)
                return;
            // Each status carries its contract, which the other session may not have resolved.
            var published = new ServerMsg();
            lock (from.Sync)
                foreach (var order in answer.order_status)
                {
                    var status = Serializer.DeepClone(order);
                    status.contract_metadata.Add(Contract(_symbols[(int)order.order.contract_id - 1]));
                    published.order_status.Add(status);
                }
            published.collateral_status.Add(Collateral(from));
            List<Session> others;
            lock (_sessions)
                others = _sessions.Where(s => s != from && s.LoggedOn && s.TradeSubscriptionId != 0).ToList();
            foreach (var other in others)
            {
                try
                {
                    Send(other, published);
                }
                catch (IOException)
                {
                    // That client went away; its session ends by itself.
                }
            }
        }

        /// <summary>The account's margin (its working orders' quantity times price) and purchasing power.</summary>
        private CollateralStatus Collateral(Session session)
        {
            double margin;
            lock (session.Sync)
                margin = session.Orders.Values.Where(o => o.status == (uint)shared_1.OrderStatus.Status.WORKING)
                    .Sum(o => o.remaining_qty * (o.order.limit_price != 0 ? o.order.limit_price : o.order.stop_price) * PriceScale);
            return new CollateralStatus { account_id = 1, currency = "USD", total_margin = margin, purchasing_power = _cash - margin };
        }

        private TimeAndSalesReport Trades(TimeAndSalesRequest request)
        {
            var parameters = request.time_and_sales_parameters;
            var bars = BarsOf(parameters.contract_id);
            var report = new TimeAndSalesReport { request_id = request.request_id, is_report_complete = true };
            if (bars.Count == 0)
            {
                report.result_code = (uint)TimeAndSalesReport.ResultCode.NOT_FOUND;
                report.text_message = "Unknown contract " + parameters.contract_id;
                return report;
            }
            var from = ToDateTime(parameters.from_utc_time);
            var to = parameters.to_utc_time == 0 ? DateTime.MaxValue : ToDateTime(parameters.to_utc_time);
            var bestBidAndAsk = parameters.level >= (uint)TimeAndSalesParameters.Level.TRADES_BBA_VOLUMES;
            foreach (var bar in bars.Where(b => b.Time >= from && b.Time <= to))
            {
                if (bestBidAndAsk)
                {
                    var time = ToUtcTime(DateTime.SpecifyKind(bar.Time, DateTimeKind.Utc));
                    report.quote.Add(new Quote { type = (uint)Quote.Type.BESTBID, quote_utc_time = time, price = ToPrice(bar.Low), volume = (ulong)bar.Volume });
                    report.quote.Add(new Quote { type = (uint)Quote.Type.BESTASK, quote_utc_time = time, price = ToPrice(bar.High), volume = (ulong)bar.Volume });
                }
                report.quote.Add(new Quote { type = (uint)Quote.Type.TRADE, quote_utc_time = ToUtcTime(DateTime.SpecifyKind(bar.Time, DateTimeKind.Utc)), price = ToPrice(bar.Close), volume = (ulong)bar.Volume });
            }
            return report;
        }

        private TimeBarReport TimeBars(TimeBarRequest request)
        {
            var parameters = request.time_bar_parameters;
            var bars = BarsOf(parameters.contract_id);
            var report = new TimeBarReport { request_id = request.request_id, is_report_complete = true };
            if (bars.Count == 0)
            {
                report.status_code = (uint)TimeBarReport.StatusCode.FAILURE;
                report.text_message = "Unknown contract " + parameters.contract_id;
                return report;
            }
            var from = ToDateTime(parameters.from_utc_time);
            var to = parameters.to_utc_time == 0 ? DateTime.MaxValue : ToDateTime(parameters.to_utc_time);
            var count = (int)Math.Max(1, parameters.units_number);
            Func<DateTime, DateTime> bucket;
            switch ((TimeBarParameters.BarUnit)parameters.bar_unit)
            {
                case TimeBarParameters.BarUnit.YEAR: bucket = t => new DateTime(t.Year, 1, 1); break;
                case TimeBarParameters.BarUnit.MONTH: bucket = t => new DateTime(t.Year, 1 + (t.Month - 1) / count * count, 1); break;
                case TimeBarParameters.BarUnit.WEEK: bucket = t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7)); break;
                case TimeBarParameters.BarUnit.DAY: bucket = t => t.Date; break;
                case TimeBarParameters.BarUnit.HOUR: bucket = t => t.Date.AddHours(t.Hour / count * count); break;
                default: bucket = t => t.Date.AddMinutes((int)t.TimeOfDay.TotalMinutes / count * count); break;
            }
            foreach (var group in bars.Where(b => b.Time >= from && b.Time <= to).GroupBy(b => bucket(b.Time)))
            {
                var items = group.ToList();
                report.time_bar.Add(new TimeBar
                {
                    bar_utc_time = ToUtcTime(DateTime.SpecifyKind(group.Key, DateTimeKind.Utc)),
                    open_price = ToPrice(items[0].Open), high_price = ToPrice(items.Max(b => b.High)),
                    low_price = ToPrice(items.Min(b => b.Low)), close_price = ToPrice(items[items.Count - 1].Close),
                    volume = (ulong)items.Sum(b => b.Volume),
                });
            }
            return report;
        }

        private void SendQuotes(Session session)
        {
            try
            {
                if (_inactivityTimeout > 0 && (DateTime.UtcNow - session.LastActivity).TotalSeconds > _inactivityTimeout)
                {
                    // Nothing came from the client for the inactivity time-out: it is logged off.
                    Send(session, new ServerMsg { logged_off = new LoggedOff { logoff_reason = 1, text_message = "Inactivity timeout" } });
                    session.Stream.Close();
                    return;
                }
                lock (session.Sync)
                {
                    if (session.Subscribed.Count == 0)
                        return;
                    var answer = new ServerMsg();
                    foreach (var contractId in session.Subscribed.Keys.ToList())
                    {
                        var bars = BarsOf(contractId);
                        if (bars.Count == 0)
                            continue;
                        var index = session.Subscribed[contractId];
                        session.Subscribed[contractId] = Math.Min(index + 1, bars.Count - 1);
                        var bar = bars[index];
                        var now = ToUtcTime(DateTime.UtcNow);
                        var data = new RealTimeMarketData { contract_id = contractId };
                        data.quote.Add(new Quote { type = (uint)Quote.Type.TRADE, quote_utc_time = now, price = ToPrice(bar.Close), volume = (ulong)bar.Volume });
                        data.quote.Add(new Quote { type = (uint)Quote.Type.BESTBID, quote_utc_time = now, price = ToPrice(bar.Close) });
                        data.quote.Add(new Quote { type = (uint)Quote.Type.BESTASK, quote_utc_time = now, price = ToPrice(bar.Close) });
                        if (session.Depth.Contains(contractId))
                        {
                            var book = new List<Quote>
                            {
                                new Quote { type = (uint)Quote.Type.BID, quote_utc_time = now, price = ToPrice(bar.Low), volume = (ulong)bar.Volume },
                                new Quote { type = (uint)Quote.Type.ASK, quote_utc_time = now, price = ToPrice(bar.High), volume = (ulong)bar.Volume },
                            };
                            // A level that left the book is taken off: its side and price with volume 0.
                            List<Quote> sent;
                            if (session.Book.TryGetValue(contractId, out sent))
                                data.quote.AddRange(sent.Where(q => !book.Any(b => b.type == q.type && b.price == q.price))
                                    .Select(q => new Quote { type = q.type, quote_utc_time = now, price = q.price, volume = 0 }));
                            session.Book[contractId] = book;
                            data.quote.AddRange(book);
                        }
                        answer.real_time_market_data.Add(data);
                    }
                    Send(session, answer);
                }
            }
            catch (IOException)
            {
                // The client went away; Serve ends the session.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: WebApiServer.exe <bars.csv> <user> <password> [port] [cash]");
                Environment.Exit(2);
            }
            using (var server = new WebApiServer(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 8112,
                args.Length > 4 ? double.Parse(args[4], System.Globalization.CultureInfo.InvariantCulture) : 0))
            {
                Console.WriteLine("Answering on " + server.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
