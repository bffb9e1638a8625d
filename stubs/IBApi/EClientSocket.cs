// Stand-in for the TWS API's client socket, reader and signal (079). EClientSocket opens a TCP connection to
// the gateway at the host and port it is given and speaks a plain line protocol: one request or answer a
// line, its fields separated by tabs. A thread reads the gateway's lines into a queue and signals; EReader
// hands each queued line to the matching EWrapper callback.
//   requests: API clientId | TIME | HIST reqId symbol secType exchange currency end duration barSize whatToShow useRth
//             | MKT reqId symbol secType exchange currency | CANCELMKT reqId | CONTRACT reqId symbol secType exchange currency
//             | ORDER id symbol secType exchange currency action quantity orderType limit aux tif account | CANCEL id
//             | any other request: its method name and arguments
//   answers:  NEXTID id | ACCOUNTS list | TIME unixSeconds | BAR reqId time open high low close volume | HISTEND reqId start end
//             | PRICE reqId field price | SIZE reqId field size | DETAILS reqId conId symbol secType exchange currency minTick
//             | DETAILSEND reqId | STATUS id status filled remaining avgPrice permId | SUMMARY reqId account tag value currency
//             | SUMMARYEND reqId | POSEND | OPENEND | EXECEND reqId | ERROR id code message
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IBApi
{
    public class EReaderMonitorSignal
    {
        private readonly AutoResetEvent signal = new AutoResetEvent(false);

        public void issueSignal()
        {
            signal.Set();
        }

        public void waitForSignal()
        {
            signal.WaitOne();
        }
    }

    public class EClientSocket
    {
        private readonly EReaderMonitorSignal signal;
        private readonly Queue<string> received = new Queue<string>();
        private TcpClient client;
        private StreamWriter writer;
        private volatile bool connected;

        public EClientSocket(EWrapper wrapper, EReaderMonitorSignal signal)
        {
            Wrapper = wrapper;
            this.signal = signal;
        }

        internal EWrapper Wrapper { get; }

        public bool IsConnected()
        {
            return connected;
        }

        /// <summary>Connects and greets the gateway with the client id; throws when nothing listens there.</summary>
        public void eConnect(string host, int port, int clientId)
        {
            client = new TcpClient(host, port);
            var stream = client.GetStream();
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
            var reader = new StreamReader(stream, Encoding.UTF8);
            connected = true;
            new Thread(() => ReadLines(reader)) { IsBackground = true, Name = "TWS API reader" }.Start();
            Send("API", clientId);
        }

        public void eDisconnect()
        {
            connected = false;
            client?.Close();
            signal.issueSignal();
        }

        private void ReadLines(StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (received)
                        received.Enqueue(line);
                    signal.issueSignal();
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            if (connected)
            {
                connected = false;
                lock (received)
                    received.Enqueue("CLOSED");
            }
            signal.issueSignal();
        }

        internal List<string> TakeReceived()
        {
            lock (received)
            {
                var lines = received.ToList();
                received.Clear();
                return lines;
            }
        }

        private void Send(params object[] fields)
        {
            if (!connected)
            {
                Wrapper.error(-1, 504, "Not connected", "");
                return;
            }
            var line = string.Join("\t", fields.Select(f => Convert.ToString(f, CultureInfo.InvariantCulture)));
            lock (writer)
                writer.WriteLine(line);
        }

        private void Send(string request, int id, Contract contract, params object[] fields)
        {
            Send(new object[] { request, id, contract.Symbol, contract.SecType, contract.Exchange, contract.Currency }.Concat(fields).ToArray());
        }

        public void reqCurrentTime() => Send("TIME");
        public void reqIds(int numIds) => Send("reqIds", numIds);
        public void reqHistoricalData(int tickerId, Contract contract, string endDateTime, string durationStr, string barSizeSetting, string whatToShow, int useRTH, int formatDate, bool keepUpToDate, List<TagValue> chartOptions)
            => Send("HIST", tickerId, contract, endDateTime, durationStr, barSizeSetting, whatToShow, useRTH);
        public void reqMktData(int tickerId, Contract contract, string genericTickList, bool snapshot, bool regulatorySnaphsot, List<TagValue> mktDataOptions)
            => Send("MKT", tickerId, contract);
        public void cancelMktData(int tickerId) => Send("CANCELMKT", tickerId);
        public void reqContractDetails(int reqId, Contract contract) => Send("CONTRACT", reqId, contract);
        public void placeOrder(int id, Contract contract, Order order)
            => Send("ORDER", id, contract, order.Action, order.TotalQuantity, order.OrderType, order.LmtPrice, order.AuxPrice, order.Tif, order.Account);
        public void cancelOrder(int orderId) => Send("CANCEL", orderId);
        public void reqAccountSummary(int reqId, string group, string tags) => Send("reqAccountSummary", reqId, group, tags);
        public void cancelAccountSummary(int reqId) => Send("cancelAccountSummary", reqId);
        public void reqPositions() => Send("reqPositions");
        public void reqAllOpenOrders() => Send("reqAllOpenOrders");
        public void reqAutoOpenOrders(bool autoBind) => Send("reqAutoOpenOrders", autoBind);
        public void reqExecutions(int reqId, ExecutionFilter filter) => Send("reqExecutions", reqId);
        public void reqAccountUpdates(bool subscribe, string acctCode) => Send("reqAccountUpdates", subscribe, acctCode);
        public void reqSecDefOptParams(int reqId, string underlyingSymbol, string futFopExchange, string underlyingSecType, int underlyingConId)
            => Send("reqSecDefOptParams", reqId, underlyingSymbol, futFopExchange, underlyingSecType, underlyingConId);
        public void calculateImpliedVolatility(int reqId, Contract contract, double optionPrice, double underPrice, List<TagValue> impliedVolatilityOptions)
            => Send("calculateImpliedVolatility", reqId, contract, optionPrice, underPrice);
        public void calculateOptionPrice(int reqId, Contract contract, double volatility, double underPrice, List<TagValue> optionPriceOptions)
            => Send("calculateOptionPrice", reqId, contract, volatility, underPrice);
        public void reqMarketDepth(int tickerId, Contract contract, int numRows, bool isSmartDepth, List<TagValue> mktDepthOptions)
            => Send("reqMarketDepth", tickerId, contract, numRows, isSmartDepth);
        public void cancelMktDepth(int tickerId, bool isSmartDepth) => Send("cancelMktDepth", tickerId, isSmartDepth);
        public void reqRealTimeBars(int tickerId, Contract contract, int barSize, string whatToShow, bool useRTH, List<TagValue> realTimeBarsOptions)
            => Send("reqRealTimeBars", tickerId, contract, barSize, whatToShow, useRTH);
        public void reqHistoricalTicks(int reqId, Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRth, bool ignoreSize, List<TagValue> miscOptions)
            => Send("reqHistoricalTicks", reqId, contract, startDateTime, endDateTime, numberOfTicks, whatToShow, useRth);
        public void reqMarketRule(int marketRuleId) => Send("reqMarketRule", marketRuleId);
        public void reqSoftDollarTiers(int reqId) => Send("reqSoftDollarTiers", reqId);
        public void cancelHeadTimestamp(int tickerId) => Send("cancelHeadTimestamp", tickerId);
        public void reqScannerParameters() => Send("reqScannerParameters");
    }

    /// <summary>Hands the lines the socket has read to the wrapper's callbacks.</summary>
    public class EReader
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly EClientSocket socket;

        public EReader(EClientSocket clientSocket, EReaderMonitorSignal signal)
        {
            socket = clientSocket;
        }

        public void processMsgs()
        {
            foreach (var line in socket.TakeReceived())
                Dispatch(line.Split('\t'));
        }

        private void Dispatch(string[] f)
        {
            var wrapper = socket.Wrapper;
            Func<int, int> i = n => int.Parse(f[n], Invariant);
            Func<int, double> d = n => double.Parse(f[n], Invariant);
            Func<int, decimal> m = n => decimal.Parse(f[n], Invariant);
            switch (f[0])
            {
                case "NEXTID": wrapper.nextValidId(i(1)); wrapper.connectAck(); break;
                case "ACCOUNTS": wrapper.managedAccounts(f[1]); break;
                case "TIME": wrapper.currentTime(long.Parse(f[1], Invariant)); break;
                case "BAR": wrapper.historicalData(i(1), new Bar(f[2], d(3), d(4), d(5), d(6), m(7), 0, 0)); break;
                case "HISTEND": wrapper.historicalDataEnd(i(1), f[2], f[3]); break;
                case "PRICE": wrapper.tickPrice(i(1), i(2), d(3), new TickAttrib()); break;
                case "SIZE": wrapper.tickSize(i(1), i(2), m(3)); break;
                case "DETAILS":
                    var details = new ContractDetails { MinTick = d(7), ValidExchanges = f[5], MarketName = f[3] };
                    details.Contract = new Contract { ConId = i(2), Symbol = f[3], SecType = f[4], Exchange = f[5], Currency = f[6], LocalSymbol = f[3] };
                    wrapper.contractDetails(i(1), details);
                    break;
                case "DETAILSEND": wrapper.contractDetailsEnd(i(1)); break;
                case "STATUS": wrapper.orderStatus(i(1), f[2], m(3), m(4), d(5), i(6), 0, d(5), 0, "", 0); break;
                case "SUMMARY": wrapper.accountSummary(i(1), f[2], f[3], f[4], f[5]); break;
                case "SUMMARYEND": wrapper.accountSummaryEnd(i(1)); break;
                case "POSEND": wrapper.positionEnd(); break;
                case "OPENEND": wrapper.openOrderEnd(); break;
                case "EXECEND": wrapper.execDetailsEnd(i(1)); break;
                case "ERROR": wrapper.error(i(1), i(2), f[3], ""); break;
                case "CLOSED": wrapper.connectionClosed(); break;
            }
        }
    }
}
