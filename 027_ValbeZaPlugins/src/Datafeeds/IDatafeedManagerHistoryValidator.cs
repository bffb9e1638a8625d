namespace ValbeZa.Plugins.Datafeeds
{
    /// <summary>A datafeed manager whose datafeeds check the permission to read history (IDatafeedHistoryValidator).</summary>
    public interface IDatafeedManagerHistoryValidator : IDatafeedManager
    {
    }
}
