using System.Linq;
using System.Net;
using RestSharp;
using RestSharp.Authenticators;

namespace ValbeZa.Helper.RestClient
{
    /// <summary>
    ///  Represents Rest Authenticator.
    ///  uses by RestClient
    /// </summary>
    public class Authenticator : IAuthenticator, RestSharp.Authenticators.IAuthenticator
    {
        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="token"></param>
        public Authenticator(string token)
        {
            Token = token;
        }

        /// <summary>
        /// Header name
        /// </summary>
        public string HeaderName { get; set; } = "Z-Authorization";

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; }

        /// <summary>
        ///  Authenticats specified RestClient
        /// </summary>
        /// <param name="client">Client to authenticate</param>
        /// <param name="request">Request to authenticate</param>
        public void Authenticate(IRestClient client, IRestRequest request)
        {
            // An existing header with the same name is overwritten, so re-authenticating a retried
            // request never sends the token twice.
            if (request.Parameters.Any(Pred))
                request.AddOrUpdateParameter(HeaderName, Token, ParameterType.HttpHeader);
            else
                request.AddParameter(HeaderName, Token, ParameterType.HttpHeader);
        }

        /// <summary>
        ///  Authenticats specified web request
        /// </summary>
        /// <param name="request">Request to authentificate</param>
        public void Authenticate(HttpWebRequest request)
        {
            // Headers.Add throws if the header was already set on this web request, so this
            // overload must run once per request.
            request.Headers.Add(HeaderName, Token);
        }

        /// <summary>
        /// Checks request parameters
        /// </summary>
        /// <param name="p">item to check</param>
        /// <returns></returns>
        private bool Pred(Parameter p)
        {
            return p.Name == HeaderName;
        }
    }
}
