using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class SupportDataTests
    {
        /// <summary>
        /// The session uploads a zip to the support-data service at the address "-p Web=" names (here a
        /// listener of the test's own): the operation's request, flagged as a zip, carrying the bytes.
        /// </summary>
        [Fact]
        public void ZipIsUploadedToTheSupportDataService()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-support-" + Guid.NewGuid().ToString("N"));
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/support/";
            port.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(address);
                listener.Start();
                var request = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                        body = context.Request.Headers["SOAPAction"] + reader.ReadToEnd();
                    var reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><UploadSupportDataResponse xmlns=\"http://tempuri.org/\"/></s:Body></s:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                    return body;
                });
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "Web=" + address });

                var upload = core.TelteNor.UploadZipFileToSupportAsync(new MemoryStream(new byte[] { 0x50, 0x4B, 3, 4, 9 }));
                // Mono's WCF fails on the operation's empty reply message; the request is what counts here.
                Assert.Throws<AggregateException>(() => upload.Wait(TimeSpan.FromSeconds(30)));

                Assert.True(request.Wait(TimeSpan.FromSeconds(30)));
                Assert.Contains("ValbeZaSupportDataService/UploadSupportData", request.Result);
                Assert.Contains(">Zip<", request.Result);
                Assert.Contains(Convert.ToBase64String(new byte[] { 0x50, 0x4B, 3, 4, 9 }), request.Result);
            }
        }
    }
}
