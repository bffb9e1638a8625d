using ValbeZa.Helper.RestClient;

namespace Authenticators
{
    /// <summary>The session token the broker's password login gave.</summary>
    internal sealed class TokenAuthenticator : Authenticator
    {
        public TokenAuthenticator(string token) : base(token)
        {
        }
    }
}
