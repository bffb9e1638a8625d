using System.Configuration;

namespace ValbeZa.Plugins.Broker.FxPro
{
    /// <summary>
    /// The broker's server table. Its addresses are not in the repository: the exe's appSettings key
    /// <c>GF.Server</c> (<c>host:port</c>, default <c>localhost:15000</c>) gives the demo server; live is on
    /// the next hundred of ports, as GFConversions builds it.
    /// </summary>
    public static class MMApiConnectionInfo
    {
        private static readonly string[] Server = (ConfigurationManager.AppSettings["GF.Server"] ?? "localhost:15000").Split(':');

        public static readonly string[] PERSONAL_SERVER_ADDRESSES = { Server[0] };

        public static readonly int[] PERSONAL_SERVER_PORT_NUMBERS = { int.Parse(Server[1]) };
    }
}
