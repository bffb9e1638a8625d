/*
 * A datafeed manager plugin that also supplies the password for its database.
 */
namespace ValbeZa.Plugins.Datafeeds
{
    public interface IDatafeedManagerEncryptedStorage : IDatafeedManager, IPlugin
    {
        string GetPasswordForDatabase();
    }
}
