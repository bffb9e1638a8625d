using System.Collections.Generic;
using RestSharp;

namespace Authorization
{
    /// <summary>
    /// Gives the authorization parameters of a web-socket request; none is installed unless the host sets one,
    /// and then the token provider falls back to the login token it holds.
    /// </summary>
    internal abstract class AuthorizationQueryProvider
    {
        private static AuthorizationQueryProvider current;

        public static AuthorizationQueryProvider GetCurrent() => current;

        public abstract IEnumerable<Parameter> GetWebSocketAuthorizationQuery(string resource, string method);
    }
}
