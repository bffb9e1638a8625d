using System;
using System.IO;
using System.Net;
using System.Net.Mail;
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
            var server = Serve(listener, received);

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

        /// <summary>
        /// A support mail carries the attachments it is given.
        /// </summary>
        [Fact]
        public void SupportMailCarriesItsAttachments()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-mail-" + Guid.NewGuid().ToString("N"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new StringBuilder();
            var server = Serve(listener, received);
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            core.Settings.MailServer = "127.0.0.1";
            core.Settings.MailPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            core.Settings.MailUserSSL = false;
            core.Settings.MailDefaultFromAddress = "trader@mail.example";
            var sent = new TaskCompletionSource<Exception>();
            var attachment = new Attachment(new MemoryStream(Encoding.ASCII.GetBytes("log line")), "ValbeZa.log");

            core.SendEmailToSupport("Crash", "It stopped", new[] { attachment }, completeCallback: e => sent.SetResult(e));

            Assert.True(sent.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.Null(sent.Task.Result);
            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            listener.Stop();
            Assert.Contains("ValbeZa.log", received.ToString());
        }

        /// <summary>
        /// The SMTP stand-in answers each command with success and keeps what it is sent.
        /// </summary>
        internal static Task Serve(TcpListener listener, StringBuilder received)
        {
            return Task.Run(() =>
            {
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
        }
    }
}
