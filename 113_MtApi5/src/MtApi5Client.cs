namespace MtApi5
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;

    using MtApi5.Requests;

    using Newtonsoft.Json;

    /// <summary>
    /// The client of the API expert running in the terminal: history, ticks, book, quotes and trade requests as
    /// commands over the bridge (http://host:port/MTApiService), their answers raised as events with the caller's
    /// request id.
    /// </summary>
    public class MtApi5Client : IDisposable
    {
        private MTApiService.MtClient _client;
        private Mt5ConnectionState _connectionState;

        public event EventHandler<Mt5ConnectionEventArgs> ConnectionStateChanged;
        public event Action<int, ExpertCloseReason> ExpertClosed;
        public event EventHandler<Mt5QuoteEventArgs> QuoteAdded;
        public event EventHandler<Mt5QuoteEventArgs> QuoteRemoved;
        public event EventHandler<Mt5QuoteEventArgs> QuoteUpdate;
        public event EventHandler<Mt5AccountChangedEventArgs> OnAccountChanged;
        public event EventHandler<Mt5PositionChangedEventArgs> OnPositionChanged;
        public event EventHandler<Mt5ExecutionEventArgs> OnExecution;
        public event EventHandler<Mt5OrderChangedEventArgs> OnOrderChanged;
        public event EventHandler<Mt5BookEventArgs> OnBookEvent;
        public event Action<string, OrderSendResult> SendOrderResult;
        public event Action<string, MqlRates[]> CopyRatesResult;
        public event Action<string, MqlTick[]> CopyTicksResult;
        public event Action<string, Mt5CopyRatesResultEventArgs> CopyRatesResultEvent;

        public Mt5ConnectionState ConnectionState => _connectionState;

        public bool IsClientConnected => _client?.IsClientConnected == true;

        public async Task ConnectAsync(string host, int port)
        {
            await Task.Run(() =>
            {
                var client = new MTApiService.MtClient(new InstanceContext(new MTApiService.MtCallback()), new BasicHttpBinding(),
                    new EndpointAddress($"http://{host}:{port}/MTApiService"));
                SetState(Mt5ConnectionState.Connecting, string.Empty);
                try
                {
                    client.Connect();
                }
                catch (Exception ex)
                {
                    SetState(Mt5ConnectionState.Failed, ex.Message);
                    throw new Mt5Exception($"Connection to {host}:{port} failed: {ex.Message}", ex);
                }
                client.ServerFailed += (s, e) => SetState(Mt5ConnectionState.Failed, "Server failed");
                client.ServerDisconnected += (s, e) => SetState(Mt5ConnectionState.Disconnected, "Server disconnected");
                _client = client;
                SetState(Mt5ConnectionState.Connected, string.Empty);
            });
        }

        public async Task DisconnectAsync()
        {
            await Task.Run(() => Dispose());
        }

        public void Dispose()
        {
            if (_client == null)
                return;
            _client = null;
            SetState(Mt5ConnectionState.Disconnected, string.Empty);
        }

        public Mt5Quote[] GetQuotes()
        {
            return JsonConvert.DeserializeObject<Mt5Quote[]>(Send(Mt5CommandType.GetQuotes)) ?? new Mt5Quote[0];
        }

        public void CopyRatesAsync(string requestId, string symbol, ENUM_TIMEFRAMES timeframe, int startPos, int count)
        {
            RunAsync(() => CopyRatesResult?.Invoke(requestId,
                JsonConvert.DeserializeObject<MqlRates_t[]>(Send(Mt5CommandType.CopyRates, symbol, timeframe, startPos, count))));
        }

        public void CopyTicksRangeAsync(string requestId, string symbol, CopyTicksFlag flags, ulong fromMsc, ulong toMsc)
        {
            RunAsync(() => CopyTicksResult?.Invoke(requestId,
                JsonConvert.DeserializeObject<MqlTick_t[]>(Send(Mt5CommandType.CopyTicksRange, symbol, flags, fromMsc, toMsc))));
        }

        public void MarketBookAddAsync(string symbol)
        {
            RunAsync(() => Send(Mt5CommandType.MarketBookAdd, symbol));
        }

        public void MarketBookReleaseAsync(string symbol)
        {
            RunAsync(() => Send(Mt5CommandType.MarketBookRelease, symbol));
        }

        public void OrderSendAsync(string requestId, MqlTradeRequest request)
        {
            RunAsync(() =>
            {
                OrderSendResult result;
                try
                {
                    result = new OrderSendResult
                    {
                        RetVal = true,
                        TradeResult = JsonConvert.DeserializeObject<MqlTradeResult_t_Ex>(Send(Mt5CommandType.OrderSend, JsonConvert.SerializeObject(request)))
                    };
                    result.RetVal = result.TradeResult.Retcode == ENUM_TRADE_RETCODE.TRADE_RETCODE_DONE
                                    || result.TradeResult.Retcode == ENUM_TRADE_RETCODE.TRADE_RETCODE_PLACED;
                }
                catch (Exception ex)
                {
                    result = new OrderSendResult { TradeResult = new MqlTradeResult { Retcode = ENUM_TRADE_RETCODE.TRADE_RETCODE_CONNECTION, Comment = ex.Message } };
                }
                SendOrderResult?.Invoke(requestId, result);
            });
        }

        /// <summary>Sends one command; its answer is the JSON text the expert returns.</summary>
        private string Send(Mt5CommandType commandType, params object[] parameters)
        {
            var client = _client ?? throw new Mt5Exception("The client is not connected.");
            var command = new MTApiService.MtCommand
            {
                commandType = (int)commandType,
                commandIdentifier = MTApiService.MtCommand.SYNC_COMMAND_IDENT,
                parameters = parameters.Select(p => new MTApiService.MtCommandParameter
                {
                    type = p.GetType().Name,
                    stringValue = Convert.ToString(p, CultureInfo.InvariantCulture)
                }).ToArray()
            };
            return client.ExecuteCommand(command).resultContainer?.stringValue;
        }

        private static void RunAsync(Action action)
        {
            Task.Run(action);
        }

        private void SetState(Mt5ConnectionState state, string message)
        {
            _connectionState = state;
            ConnectionStateChanged?.Invoke(this, new Mt5ConnectionEventArgs(state, message));
        }
    }

    public class Mt5PositionChangedEventArgs : EventArgs
    {
        public int ExpertHandle { get; set; }
        public MqlPosition Position { get; set; }
    }

    /// <summary>A change of a symbol's order book: its entries.</summary>
    public class Mt5BookEventArgs : EventArgs
    {
        public int ExpertHandle { get; set; }
        public string Symbol { get; set; }
        public MqlBookInfo[] Data { get; set; }
    }
}

namespace MtApi5.Requests
{
    /// <summary>Which ticks CopyTicks returns.</summary>
    public enum CopyTicksFlag
    {
        All = -1,
        Info = 1,
        Trade = 2
    }

    /// <summary>The answer to a trade request: whether the terminal took it, and its result.</summary>
    public class OrderSendResult
    {
        public bool RetVal { get; set; }
        public MqlTradeResult TradeResult { get; set; }
    }
}
