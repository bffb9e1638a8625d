using System;
using ValbeZa.Plugins;
using ValbeZa.Tests.IBDatafeed;

namespace ValbeZa.Tests.Bloomberg
{
    /// <summary>The Bloomberg feed on the API server stand-in (history, quotes, refusal in the base).</summary>
    public class BloombergDatafeedTests : StandInFeedTests
    {
        protected override Guid ManagerId => new Guid("6706108C-62AB-4940-899A-C9CAF462BCC4");

        protected override IDisposable StartServer(string csv, out int port)
        {
            var server = new BloombergServer.BloombergServer(csv);
            port = server.Port;
            return server;
        }

        protected override DatafeedConnectParameters GetParameters(int port)
        {
            return new DatafeedConnectParameters { { "BbgHost", "127.0.0.1" }, { "BbgPort", port.ToString() } };
        }
    }
}
