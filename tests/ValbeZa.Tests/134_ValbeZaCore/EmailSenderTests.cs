using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class EmailSenderTests
    {
        /// <summary>
        /// The core's e-mail sender hands a message to the mail server of the settings (an SMTP
        /// stand-in on 127.0.0.1) from their default address, and reports the sending as done.
        /// </summary>
        [Fact]
        public void MailGoesToTheSettingsMailServer()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-mail-" + Guid.NewGuid().ToString("N"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new StringBuilder();
            var server = Task.Run(() =>
            {
                // The stand-in answers each SMTP command with success and keeps what it is sent.
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream))
                using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 stand-in");
                    string line;
                    var data = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        received.AppendLine(line);
                        if (data)
                        {
                            if (line == ".")
                            {
                                data = false;
                                writer.WriteLine("250 queued");
                            }
                        }
                        else if (line.StartsWith("DATA"))
                        {
                            data = true;
                            writer.WriteLine("354 go on");
                        }
                        else if (line.StartsWith("QUIT"))
                        {
                            writer.WriteLine("221 bye");
                            return;
                        }
                        else
                            writer.WriteLine("250 ok");
                    }
                }
            });

            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            core.Settings.MailServer = "127.0.0.1";
            core.Settings.MailPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            core.Settings.MailUserSSL = false;
            core.Settings.MailDefaultFromAddress = "trader@mail.example";
            var sent = new TaskCompletionSource<Exception>();

            core.EmailSender.SendEmail("Alert EURUSD", "Price reached", "desk@mail.example", e => sent.SetResult(e));

            Assert.True(sent.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.Null(sent.Task.Result);
            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            listener.Stop();
            Assert.Contains("MAIL FROM:<trader@mail.example>", received.ToString());
            Assert.Contains("RCPT TO:<desk@mail.example>", received.ToString());
            Assert.Contains("Subject: Alert EURUSD", received.ToString());
        }
    }
}
