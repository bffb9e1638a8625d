/*
 * Extends RestSharp's IAuthenticator with token and header-name properties and an overload for
 * plain HttpWebRequest objects.
 */
using System.Net;
using ValbeZa.Plugins.ZendaRia;
using global::RestSharp.Authenticators;
namespace TokenAuthenticators
{
	internal interface ITokenAuthenticator : IAuthenticator
	{
		string Token
		{
			get;
		}
		string HeaderName
		{
			get;
		}
		void Authenticate(HttpWebRequest request);
	}
}
