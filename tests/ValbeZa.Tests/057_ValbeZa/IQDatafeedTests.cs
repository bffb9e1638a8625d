using System;
using ValbeZa.Plugins;

namespace ValbeZa.Tests.IQ
{
    /// <summary>The IQ feed on the stand-in of the client's Level 1 and lookup ports (history, quotes, refusal in the base).</summary>
    public class IQDatafeedTests : StandInFeedTests
    {
        protected override Guid ManagerId => new Guid("8E619B98-0963-464d-AEF6-690113C4F7E6");

        protected override IDisposable StartServer(string csv, out DatafeedConnectParameters parameters)
        {
            var server = new IQFeedServer.IQFeedServer(csv);
            parameters = new DatafeedConnectParameters
            {
                { "Host", "127.0.0.1" }, { "Level1Port", server.Level1Port.ToString() }, { "LookupPort", server.LookupPort.ToString() },
            };
            return server;
        }
    }
}
