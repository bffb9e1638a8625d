using System;
using System.IO;
using System.Linq;
using System.Threading;
using velroria;
using DdfConnection = velroria.Connection;
using velroria.Historical.Client;
using Xunit;

namespace ValbeZa.Tests.Ddf
{
    /// <summary>The DDF client library on the stand-in of its streaming and historical servers.</summary>
    public class DdfClientTests
    {
        private static string Csv => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "057_ValbeZa", "example", "bars.csv");

        [Fact]
        public void StreamingClientGetsRefreshAndTradesOfItsSymbol()
        {
            using (var server = new DdfServer.DdfServer(Csv, "trader", "secret"))
            {
                DdfConnection.Server = "127.0.0.1";
                DdfConnection.Port = (ushort)server.StreamPort;
                DdfConnection.Username = "trader";
                DdfConnection.Password = "secret";
                var traded = new ManualResetEventSlim();
                Quote last = null;
                var client = new Client();
                var next = new Client();
                client.NewQuote += (s, e) => { last = e.Quote; if (e.Quote.Record == '2') traded.Set(); };
                try
                {
                    client.Filter = Filter.Referential;
                    client.Symbols = "AAPL";
                    Assert.True(traded.Wait(15000), "no trade reached the client");
                    Assert.Equal("AAPL", last.Symbol);
                    Assert.Equal(174.54f, last.Sessions["combined"].Last, 2);
                    Assert.Equal(175.00f, last.Sessions["combined"].Open1, 2);
                    Assert.Equal(174.54f, client.GetQuote("AAPL").Bid, 2);

                    // Closed while subscribed, the connection streams again to the next subscriber.
                    DdfConnection.Close();
                    var tradedAgain = new ManualResetEventSlim();
                    next.NewQuote += (s, e) => { if (e.Quote.Record == '2') tradedAgain.Set(); };
                    next.Filter = Filter.Referential;
                    next.Symbols = "AAPL";
                    Assert.True(tradedAgain.Wait(15000), "no trade reached a client that subscribed after the connection closed");
                }
                finally
                {
                    next.Symbols = "";
                    client.Symbols = "";
                    DdfConnection.Close();
                }
            }
        }

        [Fact]
        public void HttpStreamSendsAPasswordWithAnAmpersandWhole()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            var port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var mode = DdfConnection.Mode;
            var client = new Client();
            try
            {
                DdfConnection.Mode = ConnectionMode.HTTPStream;
                DdfConnection.Server = "127.0.0.1:" + port;
                DdfConnection.Port = 0;
                DdfConnection.Username = "trader";
                DdfConnection.Password = "se&cret";
                client.Symbols = "AAPL";
                var context = listener.GetContextAsync();
                Assert.True(context.Wait(15000), "the HTTP stream asked nothing");
                Assert.Equal("se&cret", context.Result.Request.QueryString["password"]);
                Assert.Equal("AAPL", context.Result.Request.QueryString["symbols"]);
                context.Result.Response.Close();
            }
            finally
            {
                DdfConnection.Close();
                DdfConnection.Mode = mode;
                listener.Close();
            }
        }

        [Fact]
        public void LatestMinutesAreParsedFromTheHistoryAnswerAndALoginErrorIsThrown()
        {
            using (var server = new DdfServer.DdfServer(Csv, "trader", "secret"))
            {
                var request = new LatestMinutesRequest
                {
                    Server = "http://127.0.0.1:" + server.HistoryPort, Username = "trader", Password = "secret",
                    Symbol = "AAPL", Interval = 5,
                };
                var bars = request.GetResponse().Cast<IntradayRecord>().ToList();
                Assert.Equal(new DateTime(2024, 3, 4, 9, 30, 0), bars[0].Timestamp);
                Assert.Equal(175.00, bars[0].Open, 2);
                Assert.True(bars[0].Volume > 17846);

                request.Password = "wrong";
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    Assert.Throws<HistoricalServerException>(() => request.GetResponse());
                    Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }
    }
}
