namespace ValbeZa.Plugins.TelteNor
{
    /// <summary>
    /// A broker's connection an activated account goes through.
    /// </summary>
    public interface IAccountConnection
    {
        string MasterBroker { get; }
    }
}
