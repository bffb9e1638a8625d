/*
 * Gets and sets AccessTokenData keyed by a source string.
 */
namespace ValbeZa.Plugins.BrowserComponent
{
    public interface IAccessTokensStore
    {
        AccessTokenData GetAccessToken(string source);

        void SetAccessToken(string source, AccessTokenData data);
    }
}
