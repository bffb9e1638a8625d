/*
 * RestSharp authenticator that holds a token and header name and can also authenticate a raw
 * HttpWebRequest.
 */
using System.Net;
using RestSharp.Authenticators;

namespace Tokens;

internal interface ITokenAuthenticator : IAuthenticator
{
	string Token { get; }

	string HeaderName { get; }

	void Authenticate(HttpWebRequest request);
}
