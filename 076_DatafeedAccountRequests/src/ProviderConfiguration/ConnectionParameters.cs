using ValbeZa.Plugins;

namespace ProviderConfiguration
{
    /// <summary>
    /// The connect parameters of this provider's accounts.
    /// </summary>
    internal sealed class ConnectionParameters : DatafeedConnectParameters
    {
    }
}
