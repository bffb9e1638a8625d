/*
 * Implements IAccessTokensStore for the ICore passed to the constructor, which is kept in a field;
 * GetAccessToken returns null for every source, and SetAccessToken stores nothing.
 */
namespace ValbeZa.Settings
{
    using System.Collections.Concurrent;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.BrowserComponent;

    public class AccessTokensStore : IAccessTokensStore
    {
        private readonly ICore core;

        public AccessTokensStore(ICore core)
        {
            this.core = core;
        }

        public AccessTokenData GetAccessToken(string source)
        {
            return null;
        }

        public void SetAccessToken(string source, AccessTokenData data)
        {
        }
    }
}
