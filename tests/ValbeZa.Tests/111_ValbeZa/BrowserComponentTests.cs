using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.BrowserComponent
{
    public class BrowserComponentTests
    {
        /// <summary>
        /// The browser component plug-in that the core creates at the start opens a page: the browser reports the
        /// page loaded with its address and title, hands out its text, and the plug-in keeps it until it is closed.
        /// </summary>
        [Fact]
        public void BrowserOpensAPageAndReportsItLoaded()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var page = new Uri("http://localhost:" + port + "/quotes");
            using (new TestThreadContext())
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://localhost:" + port + "/");
                listener.Start();
                listener.BeginGetContext(ar =>
                {
                    var context = listener.EndGetContext(ar);
                    var body = Encoding.UTF8.GetBytes("<html><head><title>Quotes</title></head><body><p>EURUSD 1.0850</p></body></html>");
                    context.Response.ContentType = "text/html";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }, null);

                var root = Path.Combine(Path.GetTempPath(), "valbeza-browser-" + Guid.NewGuid().ToString("N"));
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var manager = core.BrowserManager;
                Uri completed = null;
                string title = null;
                var browser = manager.CreateBrowser(page);
                browser.DocumentCompleted += (s, e) => completed = e;
                browser.TitleChanged += (s, e) => title = e;
                for (var until = DateTime.Now.AddSeconds(20); !browser.DocumentLoaded && DateTime.Now < until;)
                    Application.DoEvents();

                Assert.Equal(page, completed);
                Assert.Equal(page, browser.Uri);
                Assert.Equal("Quotes", title);
                Assert.Contains("EURUSD 1.0850", browser.GetDocumentTextAsync().Result);
                Assert.Contains(browser, manager.OpenBrowsers);
                browser.Dispose();
                Assert.DoesNotContain(browser, manager.OpenBrowsers);
            }
        }
    }
}
