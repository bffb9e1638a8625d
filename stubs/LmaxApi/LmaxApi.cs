// Stand-in for the exchange's .NET client library Com.Lmax.Api (059), which no package registry serves. Its servers
// execute orders (a trading server), so this is a plain stand-in: a login is never granted, and its failure says
// which user and address it was tried for. Only the members the plug-in calls are here.
using System;

namespace Com.Lmax.Api
{
    /// <summary>A logged-in session (never handed out by this stand-in).</summary>
    public interface ISession
    {
        string AccountId { get; }
        void Start();
        void Stop();
    }

    public enum ProductType { CFD_DEMO, CFD_LIVE }

    /// <summary>The user name, password and product (demo or live) of a login.</summary>
    public sealed class LoginRequest
    {
        public LoginRequest(string username, string password, ProductType productType)
        {
            Username = username;
            Password = password;
            ProductType = productType;
        }

        public string Username { get; }
        public string Password { get; }
        public ProductType ProductType { get; }
    }

    /// <summary>Why a request failed.</summary>
    public sealed class FailureResponse
    {
        public FailureResponse(bool isSystemFailure, string message)
        {
            IsSystemFailure = isSystemFailure;
            Message = message;
        }

        public bool IsSystemFailure { get; }
        public string Message { get; }
    }

    public delegate void OnLogin(ISession session);
    public delegate void OnFailure(FailureResponse failureResponse);

    /// <summary>The entry point: logs in at the address it is given.</summary>
    public sealed class LmaxApi
    {
        private readonly string _url;

        public LmaxApi(string url)
        {
            _url = url;
        }

        /// <summary>Every login is refused: no trading server stands behind this library here.</summary>
        public void Login(LoginRequest loginRequest, OnLogin loginCallback, OnFailure failureCallback)
        {
            if (loginRequest == null) throw new ArgumentNullException(nameof(loginRequest));
            failureCallback?.Invoke(new FailureResponse(false,
                $"no login server answers for user {loginRequest.Username} at {_url} ({loginRequest.ProductType})"));
        }
    }
}
