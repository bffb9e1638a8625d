using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Threading.Tasks;
using ValbeZa.MetnorneTix5Service;

// ReSharper disable once CheckNamespace
namespace MtApi5
{
    /// <summary>
    /// Represents MetnorneTix5 client.
    /// </summary>
    public partial class Mt5ConnectorServiceClient
    {
        #region Private fields

        private MTApiService.MtClient _client;
        private readonly object _locker = new object();
        private Mt5ConnectionState _connectionState;
        private static JsonSerializerSettings _jsonSettings;
        private EventHandler<Mt5ConnectionEventArgs> mcsStateChanged;
        private EventHandler mcsEAError;
        private EventHandler<Mt5QuoteEventArgs> mcsQuoteUpdate;

        #endregion Private fields

        #region Events
        public async Task ConnectAsync(string host, int port)
        {
            await Task.Run(() => {  Connect(host, port); });
        }

        public async Task ConnectAsync(int port)
        {
            await Task.Run(() => { Connect(port); });
        }

        public async Task DisconnectAsync()
        {
            await Task.Run(() => { Disconnect(false); });
        }

        public void Reconnect()
        {
            if (_client == null)
                throw new Mt5Exception("Reconnect failed. The connection was not initialized yet.");
            if (!_client.IsClientConnected)
            {
                lock (_locker)
                {
                    _client.ServerFailed -= ClientOnServerFailed;
                    _client.ServerDisconnected -= ClientOnServerDisconnected;
                    _client.OnReceived -= ClientOnMtEventReceived;
                    _connectionState = Mt5ConnectionState.Disconnected;
                }
                try { Connect(_client); }
                catch (Exception ex)
                {
                    throw new Mt5Exception($"Reconnect failed. Inner exception [{ex.Message}].");
                }
            }
        }

        #endregion Events

        #region Public methods

        /// <summary>
        /// Closes MetnorneTix connection and disposes MetnorneTix object.
        /// </summary>
        public void Dispose()
        {
           
                Disconnect(false, true);
        }

        public bool AddExpert(string symbol)
        {
            ArrayList cmdParams = new ArrayList { symbol };
            return SendCommand<bool>(Mt5CommandType.AddExpert, cmdParams);
        }
        public void AddExpertsAsync(string symbols)
        {
            ArrayList cmdParams = new ArrayList { symbols };
            SendCommand<bool>(Mt5CommandType.AddExpert, cmdParams);
        }

        public bool RemoveExpert(string symbol)
        {
            ArrayList cmdParams = new ArrayList { symbol };
            var res = SendCommand<bool>(Mt5CommandType.RemoveExpert, cmdParams);
            return res;
        }

        public void RemoveExpertsAsync(string symbols)
        {
            ArrayList cmdParams = new ArrayList { symbols };
            SendCommand<bool>(Mt5CommandType.RemoveExpert, cmdParams);
        }

        public void Ping()
        {
            ArrayList cmdParams = null;
            try
            {
                SendCommand<object>((Mt5CommandType)MTApiService.CommandType.Ping, cmdParams);
              
            }
            catch (Exception ex)
            {
                
                Debug.WriteLine($"Ping error: {ex.ToString()}");
                throw;
            }
        }
        public void EnsureAnyExpertRunningAsync()
        {
            ArrayList cmdParams = null;
            var command = CreateCommand(MTApiService.CommandType.Ping, cmdParams, null, MTApiService.CommandPriority.New);
            command.commandIdentifier = MTApiService.MtCommand.ASYNC_COMMAND_IDENT;

            SendCommandAsync(command);
        }

        /// <summary>
        /// Returns a object containing the current account parameters.
        /// </summary>
        /// <returns>Current account parameters.</returns>
        public MqlAccount GetAccount()
        {
            return SendCommand<MqlAccount>(Mt5CommandType.GetAccount, null);
        }

        /// <summary>
        /// Returns the currently active orders.
        /// </summary>
        /// <returns>Current MqlOrder objects.</returns>
        public MqlOrder[] GetActiveOrders()
        {
            return SendCommand<MqlOrder[]>(Mt5CommandType.GetActiveOrders, null);
        }

        public MqlOrder[] GetClosedOrders(int fromDt)
        {
            return SendCommand<MqlOrder[]>(Mt5CommandType.GetHistoryOrders, new ArrayList() { fromDt });
        }

        /// <summary>
        /// Returns the currently open positions.
        /// </summary>
        /// <returns>Current MqlPosition objects.</returns>
        public MqlPosition[] GetActivePositions()
        {
            return SendCommand<MqlPosition[]>(Mt5CommandType.GetAllPositions, null);
        }

        /// <summary>
        /// Returns contract size of a symbol.
        /// </summary>
        /// <param name="symbolName">The name of a symbol.</param>
        /// <returns>Contract size.</returns>
        public double GetContractSize(string symbolName)
        {
            ArrayList cmdParams = new ArrayList { symbolName };
            return SendCommand<double>(Mt5CommandType.GetContractSize, cmdParams);
        }
        /// <summary>
        /// Returns the parameters of all symbols.
        /// </summary>
        /// <returns>Returns an array containing the parameters of each symbol.</returns>
         public SymbolInfo[] GetAllSymbols()
        {
            ArrayList cmdParams = new ArrayList();
            var response = SendCommand<string>(Mt5CommandType.GetAllSymbols, cmdParams);
            var data = JsonConvert.DeserializeObject<SymbolInfo_t[]>(response, GetJsonSerializerSettings());
            return data.Select(g => g.ConvertToStruct()).ToArray();
        }
        /// <summary>
        /// Gets current connection state.
        /// </summary>
        public Mt5ConnectionState ConnectionState => _connectionState;
        public bool IsClientConnected
        {
            get
            {
                if (_client == null)
                    return false;
                return _client.IsClientConnected;
            }
        }

        /// <summary>
        /// Occurs when a state of connection changed.
        /// </summary>
        public event EventHandler<Mt5ConnectionEventArgs> ConnectionStateChanged
        {
            add
            {
                if (mcsStateChanged == null || !mcsStateChanged.GetInvocationList().Contains(value))
                {
                    mcsStateChanged = (EventHandler<Mt5ConnectionEventArgs>)Delegate.Combine(mcsStateChanged, value);
                }
            }
            remove
            {
                mcsStateChanged = (EventHandler<Mt5ConnectionEventArgs>)Delegate.Remove(mcsStateChanged, value);
            }
        }

        /// <summary>
        /// Occurs when start script error.
        /// </summary>
        public event EventHandler StartEAError
        {
            add
            {
                if (mcsEAError == null || !mcsEAError.GetInvocationList().Contains(value))
                {
                    mcsEAError = (EventHandler)Delegate.Combine(mcsEAError, value);
                }
            }
            remove
            {
                mcsEAError = (EventHandler)Delegate.Remove(mcsEAError, value);
            }
        }
        

        /// <summary>
        /// Occurs when a new quote received.
        /// </summary>
        public event EventHandler<Mt5QuoteEventArgs> QuoteUpdate
        {
            add
            {
                if (mcsQuoteUpdate == null || !mcsQuoteUpdate.GetInvocationList().Contains(value))
                {
                    mcsQuoteUpdate = (EventHandler<Mt5QuoteEventArgs>)Delegate.Combine(mcsQuoteUpdate, value);
                }
            }
            remove
            {
                mcsQuoteUpdate = (EventHandler<Mt5QuoteEventArgs>)Delegate.Remove(mcsQuoteUpdate, value);
            }
        }

        #endregion

        #region Non-public methods

        MTApiService.MtClient Client
        {
            get
            {
                return _client;
            }
        }

        private void Connect(MTApiService.MtClient client)
        {
            if (client == null)
                throw new Mt5Exception("Invalid connection parameter: client is null.");

            lock (_locker)
            {
                if (_connectionState > Mt5ConnectionState.Disconnected)
                    throw new Mt5Exception("Connecting is already in progress or connection is established.");

                try
                {
                    _connectionState = Mt5ConnectionState.Connecting;

                    client.ServerFailed += ClientOnServerFailed;
                    client.ServerDisconnected += ClientOnServerDisconnected;
                    client.OnReceived += ClientOnMtEventReceived;
                    if (!client.IsClientConnected)
                    {
                        client.Connect();
                    }
                    _client = client;

                    _connectionState = Mt5ConnectionState.Connected;
                }
                catch (Exception ex)
                {
                    client.ServerFailed -= ClientOnServerFailed;
                    client.ServerDisconnected -= ClientOnServerDisconnected;
                    client.OnReceived -= ClientOnMtEventReceived;
                    _connectionState = Mt5ConnectionState.Disconnected;
                    throw new Mt5Exception(ex.Message, ex);
                }
            }
        }

        private void Connect(int port)
        {
            var client = new MTApiService.MtClient();
            client.InstanceContext = new InstanceContext(new MTApiService.MtCallback());
            client.Open();
            Debug.WriteLine($"Mt5Connection:InstanceId {client.InnerDuplexChannel.SessionId}");
            Connect(client);
        }

        
        private void Connect(string host, int port)
        {
            var client = new MTApiService.MtClient(new InstanceContext(new MTApiService.MtCallback()), new BasicHttpBinding(), new EndpointAddress($"http://{host}:{port}/MTApiService"));
            client.Open();
            Debug.WriteLine($"Mt5Connection:InstanceId {client.InnerDuplexChannel.SessionId}");


            Connect(client);
        }

        /// <summary>
        /// Terminates current connection.
        /// </summary>
        private void Disconnect(bool failed, bool silent = false)
        {
            lock (_locker)
            {
                if (_connectionState < Mt5ConnectionState.Connected)
                {
                    Debug.WriteLine($"Invalid disconnection: No any connection was established yet.");
                    return;
                }

                if (_client != null)
                {
                    _client.ServerFailed -= ClientOnServerFailed;
                    _client.ServerDisconnected -= ClientOnServerDisconnected;
                    _client.OnReceived -= ClientOnMtEventReceived;

                    _client = null;
                    _connectionState = Mt5ConnectionState.Disconnected;
                }
            }
        }

        private static JsonSerializerSettings GetJsonSerializerSettings()
        {
            if (_jsonSettings == null)
            {
                _jsonSettings = new JsonSerializerSettings();
                _jsonSettings.Converters.Add(new StringEnumConverter());
            }

            return _jsonSettings;
        }

        private T SendCommand<T>(Mt5CommandType commandType, ArrayList commandParameters, Dictionary<string, object> namedParams = null, bool isStrict = false, MTApiService.CommandPriority priority = default(MTApiService.CommandPriority))
        {
            var jsonSerializerSettings = GetJsonSerializerSettings();

            var command = CreateCommand(commandType, commandParameters, namedParams, priority);
            command.commandIdentifier = MTApiService.MtCommand.SYNC_COMMAND_IDENT;
            if (isStrict)
            {
                command.flag = "STRICT";
            }

            Debug.WriteLine($"SendCommand: Command {commandType} for symbol {command.parameters.FirstOrDefault(p => p.name == "symbol")?.stringValue} Params: {(commandParameters != null ? string.Join(",", commandParameters.OfType<object>().Select(x => x.ToString()).ToArray()) : "<emptyparams>")}");
            var response = Client.ExecuteCommand(command);

            if (response.resultContainer == null)
            {
                Debug.WriteLine("Response is null");
                return default(T);
            }

            switch (response.resultContainer.type)
            {
                case "Double":
                    return (T)(object)Convert.ToDouble(response.resultContainer.stringValue, System.Globalization.CultureInfo.InvariantCulture);
                case "Double[]":
                    return (T)(object)response.resultContainer.arrayDouble;
                case "Int32":
                    return (T)(object)Convert.ToInt32(response.resultContainer.stringValue);
                case "Int32[]":
                    return (T)(object)response.resultContainer.arrayInt;
                case "String":
                    return (T)(object)response.resultContainer.stringValue;
                case "MqlAccount":
                    {
                        var value = JsonConvert.DeserializeObject<MqlAccount_t_Ex>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.ConvertToStruct();
                    }
                case "MqlTick":
                    {
                        var value = JsonConvert.DeserializeObject<MqlTick_t>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.ConvertToStruct();
                    }
                case "MqlRates":
                case "MqlRates[]":
                    {
                        var value = JsonConvert.DeserializeObject<MqlRates_t[]>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.Select(g => g.ConvertToStruct()).ToArray();
                    }
                case "MqlTradeRequest":
                    {
                        var value = JsonConvert.DeserializeObject<MqlTradeRequest_t_Ex>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.ConvertToStruct();
                    }
                case "MqlTradeResult":
                    {
                        var value = JsonConvert.DeserializeObject<MqlTradeResult_t_Ex>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.ConvertToStruct();
                    }
                case "MqlBookInfo[]":
                    {
                        var value = JsonConvert.DeserializeObject<MqlBookInfo_t[]>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.Select(b => b.ConvertToStruct()).ToArray();
                    }
                case "MqlOrder[]":
                    {
                        var value = JsonConvert.DeserializeObject<MqlOrder_t[]>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.Select(b => b.ConvertToStruct()).ToArray();
                    }
                case "MqlOrder":
                    {
                        var value = JsonConvert.DeserializeObject<MqlOrder_t>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.ConvertToStruct();
                    }
                case "MqlPosition[]":
                    {
                        var value = JsonConvert.DeserializeObject<MqlPosition_t[]>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.Select(b => b.ConvertToStruct()).ToArray();
                    }
                case "MqlParam[]":
                    {
                        var value = JsonConvert.DeserializeObject<MqlParam_t[]>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.Select(b => b.ConvertToStruct()).ToArray();
                    }
                case "MqlApiBitmap":
                    {
                        var value = JsonConvert.DeserializeObject<MqlApiBitmap>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value;
                    }
                case "Boolean":
                    return (T)(object)Convert.ToBoolean(response.resultContainer.stringValue);
                case "Boolean[]":
                    return (T)(object)response.resultContainer.arrayBool;
                case "DateTime":
                    {
                        var value = JsonConvert.DeserializeObject<DateTime_t>(response.resultContainer.stringValue, jsonSerializerSettings);
                        return (T)(object)value.ConvertToStruct();
                    }
                default:
                    return default(T);
            }
        }

        private void SendCommandAsync(MTApiService.MtCommand command)
        {
            Client.ExecuteCommandAsync(command);
        }

        private void ClientOnMtEventReceived(MTApiService.MtEvent e)
        {
            Debug.WriteLine($"Mt5ConnectorServiceClient:ClientOnMtEventReceived => {e.eventType}");
#if DEBUG
            if (e.returnValue.resultContainer != null)
            {
                Debug.WriteLine($"Mt5ConnectorServiceClient:ClientOnMtEventReceived DATA => {e.returnValue.resultContainer.arrayString[0].ToString()}");
            }
#endif
            switch (e.eventType)
            {
                case (int)Mt5EventType.NewTick:
                    {
                        var expertHandle = e.returnValue.arrayInt[0];
                        OnNewTick(expertHandle, e.returnValue.resultContainer.stringValue);
                    }
                    break;
                case (int)Mt5EventType.TraceMessage:
                    {
                        // on trace message do nothing
                        break;
                    }
                case (int)MTApiService.EventType.ExpertRemove:
                    {
                        var expertHandle = e.returnValue.arrayInt[0];
                        break;
                    }
                default:
                    throw new Mt5Exception($"Invalid even type received: '{e.eventType}'");
            }
        }

        private void OnNewTick(int expertHandler,string payload)
        {
           
            Mt5ConnectorCallback.OnNewTick(expertHandler, payload);
        }
       
        private void ClientOnServerDisconnected(object sender, EventArgs e)
        {
            Disconnect(false);
        }
        private void ClientOnServerFailed(object sender, EventArgs e)
        {
            Disconnect(true);
        }

        #endregion Non-public methods
    }
}
