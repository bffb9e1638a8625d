/*
 * Extends RestSharp's IAuthenticator with a token, a header name, and an overload that
 * authenticates a plain HttpWebRequest.
 */
using RestSharp.Authenticators;
using System.Net;

namespace TokenAuthentication
{
    internal interface ITokenAuthenticator : IAuthenticator
    {
        string Token { get; }

        string HeaderName { get; }

        void Authenticate(HttpWebRequest request);
    }
}
