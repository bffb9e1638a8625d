namespace ValbeZa.Plugins
{
    /// <summary>
    /// A user alert handler created by the API manager; generated handler classes implement it
    /// with an empty body.
    /// </summary>
    public interface IAlertHandler
    {
    }
}
