using System;
using System.Net;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A connection to the main service: its address and the credentials it was opened with.
    /// </summary>
    public interface IServerConnection
    {
        Uri Address { get; }

        ICredentials ClientCredentials { get; }
    }
}
