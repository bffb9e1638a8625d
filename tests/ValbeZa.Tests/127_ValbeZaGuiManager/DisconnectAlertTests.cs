using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml.Alerts;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class DisconnectAlertTests
    {
        /// <summary>
        /// A connected datafeed that drops shows the message box and plays the sound (here one the sounds
        /// manager logs it cannot play) of the user's disconnect alert settings; without such settings, or
        /// when the user disconnects it, or when the program closes, there is neither.
        /// </summary>
        [Fact]
        public void DatafeedDisconnectShowsTheAlertOfTheSettings()
        {
            var shown = new List<string>();
            string log = null;
            var root = Path.Combine(Path.GetTempPath(), "valbeza-gui-" + Guid.NewGuid().ToString("N"));
            RunProgramIn(root, core =>
            {
                var before = Application.OpenForms.Cast<Form>().ToList();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToList())
                    {
                        before.Add(form);
                        shown.Add((form as NTaskDialog)?.Content ?? form.Text);
                        form.Close();
                    }
                };
                timer.Start();

                var connection = Connect(core);
                core.RealtimeManager.DisconnectDatafeed(connection, false);
                Pump();
                core.Settings.Alerts.Add(new DisconnectAlertSettings { Sound = "NoSuchDisconnectSound", SendEmail = false });
                Connect(core, connection);
                core.RealtimeManager.DisconnectDatafeed(connection, true);
                Pump();
                Connect(core, connection);
                core.RealtimeManager.DisconnectDatafeed(connection, false);
                Pump();
                timer.Dispose();
                log = core.Log.MainLogFile;
                Connect(core, connection);
            });
            var soundsPlayed = System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(log), "NoSuchDisconnectSound").Count;
            Directory.Delete(root, true);

            Assert.Equal(new[] { "Datafeed Yahoo has been disconnected." }, shown);
            Assert.Equal(1, soundsPlayed);
        }

        /// <summary>
        /// With the e-mail flag of the disconnect alert set, the alert goes by e-mail to the settings'
        /// address through the core's mail server (an SMTP stand-in on 127.0.0.1).
        /// </summary>
        [Fact]
        public void DatafeedDisconnectSendsTheAlertByEmail()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new StringBuilder();
            var server = ValbeZa.Tests.Core.EmailSenderTests.Serve(listener, received);

            RunProgram(core =>
            {
                core.Settings.MailServer = "127.0.0.1";
                core.Settings.MailPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                core.Settings.MailUserSSL = false;
                core.Settings.MailDefaultFromAddress = "trader@mail.example";
                core.Settings.Alerts.Add(new DisconnectAlertSettings { ShowMessageBox = false, PlaySound = false, Emails = "desk@mail.example" });
                core.RealtimeManager.DisconnectDatafeed(Connect(core), false);
                server.Wait(TimeSpan.FromSeconds(10));
            });

            listener.Stop();
            Assert.Contains("RCPT TO:<desk@mail.example>", received.ToString());
            Assert.Contains("Subject: Datafeed Yahoo has been disconnected.", received.ToString());
        }

        /// <summary>
        /// The disconnect alert settings are kept with the user's settings, their e-mail aggregation
        /// time included, over a restart.
        /// </summary>
        [Fact]
        public void DisconnectAlertSettingsAreKeptOverARestart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-gui-" + Guid.NewGuid().ToString("N"));
            DisconnectAlertSettings kept = null;
            RunProgramIn(root, core =>
            {
                core.Settings.Alerts.Add(new DisconnectAlertSettings { PlaySound = false, Emails = "desk@mail.example", EmailAggregationTimeout = TimeSpan.FromMinutes(2) });
                core.Settings.Save();
            });
            RunProgramIn(root, core => kept = core.Settings.Alerts.OfType<DisconnectAlertSettings>().SingleOrDefault());
            Directory.Delete(root, true);

            Assert.False(kept.PlaySound);
            Assert.Equal("desk@mail.example", kept.Emails);
            Assert.Equal(TimeSpan.FromMinutes(2), kept.EmailAggregationTimeout);
        }

        private static AccountConnection Connect(ICore core, AccountConnection connection = null)
        {
            var datafeed = new Mock<IDatafeed>();
            datafeed.SetupProperty(d => d.Id);
            datafeed.Setup(d => d.Name).Returns("Yahoo");
            connection = connection ?? new AccountConnection { ConnectionName = "My Yahoo" };
            var manager = new Mock<IDatafeedManager>();
            manager.Setup(m => m.CreateDatafeed(connection)).Returns(datafeed.Object);
            connection.DatafeedManager = manager.Object;
            datafeed.Setup(d => d.AccountConnection).Returns(connection);
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return connection;
        }

        private static void Pump()
        {
            var until = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < until)
                Application.DoEvents();
        }
    }
}
