// Stand-in for the futures broker's .NET client library (GF.Api), not served by any package registry:
// the members the GF plug-in (048) calls. The broker's login and trading servers route orders to
// exchanges and can't be had here, so this is a plain stand-in: every login is answered as failed,
// with its reason, and no contract, price or order ever arrives.
using System;
using System.Threading.Tasks;
using GF.Api.Connection;
using GF.Api.Logger;

namespace GF.Api
{
    public delegate void GFApiEventHandler<TArgs>(IGFClient sender, TArgs e);

    public interface IGFClient
    {
        event GFApiEventHandler<LoginCompleteEventArgs> LoginComplete;
        event GFApiEventHandler<LoginFailedEventArgs> LoginFailed;
        event GFApiEventHandler<DisconnectedEventArgs> Disconnected;

        IServerConnectionApi Connection { get; }

        Threading.IThreadingApi Threading { get; }
    }

    /// <summary>The library's entry: one client per process, and its log.</summary>
    public static class GFApi
    {
        public static IGFClient Client { get; } = new Client();

        public static event Action<LogLevel, string> LogAdded;

        public static void AddLog(LogLevel level, string message)
        {
            LogAdded?.Invoke(level, message);
        }
    }

    internal sealed class Client : IGFClient, IServerConnectionApi, Threading.IThreadingApi
    {
        public event GFApiEventHandler<LoginCompleteEventArgs> LoginComplete;
        public event GFApiEventHandler<LoginFailedEventArgs> LoginFailed;
        public event GFApiEventHandler<DisconnectedEventArgs> Disconnected;

        public IServerConnectionApi Connection => this;

        public Threading.IThreadingApi Threading => this;

        public TimeSpan ConnectionKeepAlive { get; set; }

        /// <summary>No login server answers: the login fails, on a pool thread as the library's do.</summary>
        public void LoginAsync(ConnectionContext context, Guid requestId)
        {
            Task.Run(() => LoginFailed?.Invoke(this, new LoginFailedEventArgs(
                FailReason.ServerUnavailable, "no login server answers for user " + context.UserName + " at " + context.Host + ":" + context.Port)));
        }

        public void ReconnectAsync(Guid requestId)
        {
            Task.Run(() => LoginFailed?.Invoke(this, new LoginFailedEventArgs(FailReason.ServerUnavailable, "no login server to reconnect to")));
        }
    }
}

namespace GF.Api.Logger
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}

namespace GF.Api.Threading
{
    public interface IThreadingApi
    {
    }
}

namespace GF.Api.Connection
{
    public enum FailReason
    {
        InvalidUserNameOrPassword,
        ServerUnavailable
    }

    public interface IServerConnectionApi
    {
        TimeSpan ConnectionKeepAlive { get; set; }

        void LoginAsync(ConnectionContext context, Guid requestId);

        void ReconnectAsync(Guid requestId);
    }

    /// <summary>Who logs in where.</summary>
    public sealed class ConnectionContext
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }
    }

    public sealed class LoginCompleteEventArgs : EventArgs
    {
        public LoginCompleteEventArgs(bool isLoggedIn, bool isReconnecting)
        {
            IsLoggedIn = isLoggedIn;
            IsReconnecting = isReconnecting;
        }

        public bool IsLoggedIn { get; }

        public bool IsReconnecting { get; }
    }

    public sealed class LoginFailedEventArgs : EventArgs
    {
        public LoginFailedEventArgs(FailReason reason, string message)
        {
            FailReason = reason;
            Message = message;
        }

        public FailReason FailReason { get; }

        public string Message { get; }
    }

    public sealed class DisconnectedEventArgs : EventArgs
    {
        public DisconnectedEventArgs(bool willReconnect, string message)
        {
            WillReconnect = willReconnect;
            Message = message;
        }

        public bool WillReconnect { get; }

        public string Message { get; }
    }
}

namespace GF.Api.Contracts
{
    public interface IContract
    {
    }
}

namespace GF.Api.Contracts.Quotes
{
    public interface IPrice
    {
        bool HasField(Values.Quotes.PriceFields field);

        double GetDoubleValue(Values.Quotes.PriceFields field);
    }
}

namespace GF.Api.Positions
{
    public interface IPosition
    {
    }
}

namespace GF.Api.Values.Orders
{
    public enum OrderSide
    {
        None,
        Buy,
        Sell
    }

    public enum OrderType
    {
        Market,
        Limit,
        Stop,
        StopLimit
    }

    public enum OrderState
    {
        None,
        New,
        Filled,
        Cancelled,
        Suspended
    }
}

namespace GF.Api.Values.Quotes
{
    public enum PriceFields
    {
        Bid,
        Ask,
        Last
    }
}

namespace GF.Api.Subscriptions
{
    public interface ISubscription
    {
    }
}

namespace GF.Api.Subscriptions.Doms
{
    public interface IDomSubscription : ISubscription
    {
    }
}

namespace GF.Api.Subscriptions.Histograms
{
    public interface IHistogramSubscription : ISubscription
    {
    }
}

namespace GF.Api.Subscriptions.Price
{
    public interface IPriceSubscription : ISubscription
    {
    }
}

namespace GF.Api.Subscriptions.Ticks
{
    public sealed class Tick
    {
    }
}
