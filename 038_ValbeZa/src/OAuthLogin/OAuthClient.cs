using System;
using System.Collections.Generic;
using ValbeZa.Tradier.Helpers;

namespace OAuthLogin
{
    /// <summary>
    /// The credentials and addresses the request dispatcher sends with: the access token, the API's
    /// base address per account type, the longest back-off delay (ms) and the connection timeout.
    /// </summary>
    internal class OAuthClient
    {
        public OAuthClient(string token)
        {
            Token = token;
        }

        public string Token { get; }

        public Dictionary<TradierAccountType, string> ApiEndpoint { get; } = new Dictionary<TradierAccountType, string>
        {
            { TradierAccountType.Sandbox, "https://sandbox.tradier.com/v1/" },
            { TradierAccountType.Brokerage, "https://api.tradier.com/v1/" },
        };

        public int MaximumDelay { get; set; } = 60000;

        public TimeSpan ConnectionTimeout { get; set; } = TimeSpan.FromSeconds(60);
    }
}
