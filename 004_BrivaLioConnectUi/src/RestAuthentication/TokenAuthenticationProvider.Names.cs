namespace RestAuthentication
{
    internal sealed partial class TokenAuthenticationProvider
    {
        /// <summary>The names an authorization query gives the session token under.</summary>
        private const string AuthorizationParameterName = "authorization";
        private const string AlternativeAuthorizationParameterName = "token";
    }
}
