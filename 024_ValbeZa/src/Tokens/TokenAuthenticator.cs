using System.Net;
using RestSharp;

namespace Tokens
{
    /// <summary>
    /// Sends the signed-in user's token in its header ("Authorization: Bearer ..."); with no token nothing is added,
    /// and the service answers as to a user who isn't signed in.
    /// </summary>
    internal sealed class TokenAuthenticator : ITokenAuthenticator
    {
        public TokenAuthenticator(string headerName, string token)
        {
            HeaderName = headerName;
            Token = token;
        }

        public string Token { get; }

        public string HeaderName { get; }

        public void Authenticate(IRestClient client, IRestRequest request)
        {
            if (!string.IsNullOrEmpty(Token))
                request.AddOrUpdateParameter(HeaderName, "Bearer " + Token, ParameterType.HttpHeader);
        }

        public void Authenticate(HttpWebRequest request)
        {
            if (!string.IsNullOrEmpty(Token))
                request.Headers[HeaderName] = "Bearer " + Token;
        }
    }
}
