/*
 * Returns the shared Tokens.Single value as the token on every call.
 */
using ValbeZa.Servers.Instruments;
using ValbeZa.Servers.InstrumentsV2;

namespace ValbeZa.Servers
{
    public static class TokensEx
    {
        public static string GetAvailableDatafeedsAsyncToken()
        {
            return Tokens.Single;
        }
    }
}
