using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using SocketIOClient;
using ValbeZa.Helper.CommonModels;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Helper
{
    // The trader challenge datafeed's helpers: its log, settings, login store, the service's REST and Socket.IO
    // clients, and the converters between the service's values and the program's.

    internal static class Output
    {
        public static void Write(string message) => Log.Print("Challenge: " + message);
    }

    /// <summary>Reads the connection's stored parameters as settings of the type asked.</summary>
    internal sealed class SettingsParseHelper
    {
        private readonly Func<DatafeedConnectParameters> _source;

        public SettingsParseHelper(Func<DatafeedConnectParameters> source)
        {
            _source = source;
        }

        public T FromSettings<T>() where T : DatafeedConnectParameters, new()
        {
            var settings = new T();
            foreach (var pair in _source() ?? new DatafeedConnectParameters())
                settings[pair.Key] = pair.Value;
            return settings;
        }
    }

    /// <summary>The application user's id, which keys the stored logins' encryption (appSettings TraderChallenge.ApplicationUserId).</summary>
    internal static class MyTySettings
    {
        public static long ApplicationUserId =>
            long.TryParse(ConfigurationManager.AppSettings["TraderChallenge.ApplicationUserId"], out var id) ? id : 0;
    }

    internal static class Encodings
    {
        /// <summary>Decrypts a base64 DES text whose key and IV are the key's eight bytes.</summary>
        public static Task<string> DesDecryptAsync(string encrypted, long key)
        {
            return Task.Run(() =>
            {
                var keyBytes = BitConverter.GetBytes(key);
                using (var des = DES.Create())
                using (var decryptor = des.CreateDecryptor(keyBytes, keyBytes))
                {
                    var data = Convert.FromBase64String(encrypted);
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            });
        }
    }

    /// <summary>The service's addresses, tokens and the accounts of the logged-in trader.</summary>
    internal sealed class TokenStore
    {
        public string CurrentTyRestUrl { get; set; }
        public string CurrentTySignalrUrl { get; set; }
        public TyTokens Tokens { get; set; }
        public string AccountGroup { get; set; }
        public int CurrentAccountId { get; set; }
        public int? ChallengeTraderId { get; set; }
        public List<TyAccountInfo> CurrentAccounts { get; set; } = new List<TyAccountInfo>();
    }

    /// <summary>The challenge service's REST calls, under the store's REST address and with its access token.</summary>
    internal sealed class LoginHelper
    {
        private readonly TokenStore _store;

        public LoginHelper(TokenStore store)
        {
            _store = store;
        }

        private IRestRequest Request(string resource, Method method, object body = null)
        {
            var request = new RestRequest(resource, method);
            if (_store.Tokens?.accessToken != null)
                request.AddHeader("Authorization", "Bearer " + _store.Tokens.accessToken);
            if (body != null)
                request.AddJsonBody(body);
            return request;
        }

        private RestClient Client() => new RestClient(_store.CurrentTyRestUrl);

        private static T Read<T>(IRestResponse response) where T : class =>
            response.IsSuccessful ? JsonConvert.DeserializeObject<T>(response.Content) : null;

        private async Task<T> SendAsync<T>(string resource, Method method = Method.GET, object body = null) where T : class =>
            Read<T>(await Client().ExecuteAsync(Request(resource, method, body)).ConfigureAwait(false));

        private T Send<T>(string resource) where T : class => Read<T>(Client().Execute(Request(resource, Method.GET)));

        /// <summary>Logs in; on a refusal gives the service's reason (its message, else the HTTP status).</summary>
        public async Task<(bool, string)> LoginToTyAsync(string username, string password)
        {
            var response = await Client().ExecuteAsync(Request("auth/login", Method.POST, new { username, password })).ConfigureAwait(false);
            if (response.IsSuccessful)
            {
                _store.Tokens = JsonConvert.DeserializeObject<TyTokens>(response.Content);
                return (true, string.Empty);
            }
            var reason = string.IsNullOrEmpty(response.Content) ? null : response.Content.CMessageFormattingBsorjson("message");
            return (false, ": " + (reason ?? response.ErrorMessage ?? response.StatusCode.ToString()));
        }

        public TyTokens IsLoggedin() => _store.Tokens;

        public List<TyAccountInfo> GetAccounts() => Send<List<TyAccountInfo>>("accounts") ?? new List<TyAccountInfo>();

        public Task<TyAccountInfo> GetAccountDetailByIdAsync(string accountId) => SendAsync<TyAccountInfo>("accounts/" + accountId);

        public Task<TyAccountInfo> GetAccountAsync(int accountId) => GetAccountDetailByIdAsync(Convert.ToString(accountId));

        public Task<TySubAccountClose> CloseSubAccountAsync(int accountId, int subAccountId) =>
            SendAsync<TySubAccountClose>($"accounts/{accountId}/subaccounts/{subAccountId}/close", Method.POST);

        public Task<VirtualAccountOrders> GetOpenOrderByAccountIdAsync(string accountId) =>
            SendAsync<VirtualAccountOrders>($"accounts/{accountId}/orders");

        public TyTraderOrderResult GetTraderOrderHistory(string traderId, DateTime? from) =>
            Send<TyTraderOrderResult>($"traders/{traderId}/orders" + (from == null ? "" : "?from=" + UnixTimeStampConverter.ToUnixTimeStamp(from.Value)));

        public VirtualAccountOpenPositions GetOpenPositionsByAccountId(string accountId) =>
            Send<VirtualAccountOpenPositions>($"accounts/{accountId}/positions");

        public IList<TyInstrumentResult> GetInstruments() => Send<List<TyInstrumentResult>>("instruments") ?? new List<TyInstrumentResult>();
    }

    /// <summary>The challenge service's Socket.IO channel: orders go out as "message" events and the ack is the answer.</summary>
    internal sealed class SignalRHelper : IDisposable
    {
        private readonly SocketIO _socket;

        public event EventHandler SocketIoConnected;

        public event EventHandler<string> ConnectionError;

        public SignalRHelper(string url, TyTokens tokens)
        {
            _socket = new SocketIO(url, new SocketIOOptions
            {
                Query = new Dictionary<string, string> { { "token", tokens?.accessToken } },
                Reconnection = false
            });
            _socket.OnConnected += (s, e) => SocketIoConnected?.Invoke(this, EventArgs.Empty);
            _socket.OnError += (s, e) => ConnectionError?.Invoke(this, e);
            _socket.OnDisconnected += (s, e) => ConnectionError?.Invoke(this, "Disconnected: " + e);
        }

        public async Task StartAsync()
        {
            try
            {
                await _socket.ConnectAsync();
            }
            catch (Exception ex)
            {
                ConnectionError?.Invoke(this, ex.Message);
            }
        }

        public async Task<string> SendMessageAsync(JObject message)
        {
            var answer = new TaskCompletionSource<string>();
            await _socket.EmitAsync("message", r => answer.TrySetResult(r.GetValue(0).ToString()), message.ToString(Formatting.None));
            return await Task.WhenAny(answer.Task, Task.Delay(TimeSpan.FromSeconds(30))) == answer.Task ? answer.Task.Result : "Timeout";
        }

        public void Dispose() => _socket.DisconnectAsync();
    }

    /// <summary>The service's side: 0 buys, 1 sells.</summary>
    internal static class DirectionConverter
    {
        public static OrderDirection FromTy(int side) => side == 1 ? OrderDirection.Sell : OrderDirection.Buy;

        public static int ToTy(OrderDirection direction) => direction == OrderDirection.Sell ? 1 : 0;
    }

    /// <summary>The service's order type codes: 1 market, 2 limit, 3 stop, 4 stop limit.</summary>
    internal static class OrderTypeConverter
    {
        public static OrderType FromTy(int type)
        {
            switch (type)
            {
                case 1: return OrderType.Market;
                case 2: return OrderType.Limit;
                case 3: return OrderType.Stop;
                case 4: return OrderType.StopLimit;
                default: return OrderType.Unknown;
            }
        }

        public static int ToTy(OrderType type)
        {
            switch (type)
            {
                case OrderType.Market: return 1;
                case OrderType.Limit: return 2;
                case OrderType.Stop: return 3;
                case OrderType.StopLimit: return 4;
                default: return 0;
            }
        }
    }

    internal static class UnixTimeStampConverter
    {
        public static DateTime UnixTimeStampToDateTime(long milliseconds) =>
            DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).LocalDateTime;

        public static long ToUnixTimeStamp(DateTime time) => new DateTimeOffset(time).ToUnixTimeMilliseconds();
    }

    internal static class TyStringExtensions
    {
        /// <summary>The service's order id as the program's number id: the number it is, else a stable hash of it.</summary>
        public static int AsId(this string id)
        {
            if (int.TryParse(id, out var number))
                return number;
            var hash = 17;
            foreach (var c in id ?? string.Empty)
                hash = unchecked(hash * 31 + c);
            return hash & int.MaxValue;
        }

        /// <summary>The named member of a JSON answer, or the answer itself when it is no JSON object.</summary>
        public static string CMessageFormattingBsorjson(this string response, string key)
        {
            try
            {
                return JObject.Parse(response)[key]?.ToString();
            }
            catch (JsonException)
            {
                return response;
            }
        }
    }
}
