using System;
using ValbeZa.Plugins;

namespace ValbeZa.Tests.Bloomberg
{
    /// <summary>The Bloomberg feed on the API server stand-in (history, quotes, refusal in the base).</summary>
    public class BloombergDatafeedTests : StandInFeedTests
    {
        protected override Guid ManagerId => new Guid("6706108C-62AB-4940-899A-C9CAF462BCC4");

        protected override IDisposable StartServer(string csv, out DatafeedConnectParameters parameters)
        {
            var server = new BloombergServer.BloombergServer(csv);
            parameters = new DatafeedConnectParameters { { "BbgHost", "127.0.0.1" }, { "BbgPort", server.Port.ToString() } };
            return server;
        }
    }
}
