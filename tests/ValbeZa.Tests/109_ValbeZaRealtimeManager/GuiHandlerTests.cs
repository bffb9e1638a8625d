using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.RealtimeManager
{
    public class GuiHandlerTests
    {
        /// <summary>
        /// A connection's button on the main window's toolbar is enabled while its datafeed is connected: off while it
        /// connects, on once connected, off again after the disconnect.
        /// </summary>
        [Fact]
        public void ToolbarButtonOfAConnectionShowsItsConnectState()
        {
            var states = new List<bool>();
            RunProgram(core =>
            {
                var connection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new QuotesManager(core) };
                var button = new ToolStripButtonColored { Object = connection, Text = "Quotes" };
                core.GuiManager.MainWindow.MainMenuStrip.Items.Add(button);

                var connecting = core.RealtimeManager.ConnectDatafeedAsync(connection, true, false);
                states.Add(button.Enabled);
                while (!connecting.IsCompleted)
                    Application.DoEvents();
                Application.DoEvents();
                states.Add(button.Enabled);

                core.RealtimeManager.DisconnectDatafeed(connection, true);
                states.Add(button.Enabled);
            });

            Assert.Equal(new[] { false, true, false }, states);
        }

        /// <summary>
        /// A connected datafeed that loses its connection is told in the main window's status bar; one that is
        /// disconnected by hand is not.
        /// </summary>
        [Fact]
        public void DatafeedThatLosesItsConnectionShowsAWarningInTheStatusBar()
        {
            bool afterManualDisconnect = true;
            string warning = null;
            RunProgram(core =>
            {
                bool Shown(string text) => Descendants(core.GuiManager.MainWindow).OfType<Label>().Any(l => l.Text == text);
                var manual = new QuotesManager(core);
                var manualConnection = new AccountConnection { ConnectionName = "Manual", DatafeedManager = manual };
                core.RealtimeManager.ConnectDatafeedAsync(manualConnection, true, false).Wait();
                core.RealtimeManager.DisconnectDatafeed(manualConnection, true);
                afterManualDisconnect = Shown("Datafeed 'Manual' connection lost.");

                var quotes = new QuotesManager(core, "0C7E2B54-1A3D-4F6E-9B8C-2D4E6F8A0B1C");
                core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "My Quotes", DatafeedManager = quotes }, true, false).Wait();
                quotes.Datafeed.LoseConnection();
                Application.DoEvents();
                warning = Descendants(core.GuiManager.MainWindow).OfType<Label>().Select(l => l.Text).FirstOrDefault(t => t != null && t.Contains("connection lost"));
            });

            Assert.False(afterManualDisconnect);
            Assert.Equal("Datafeed 'My Quotes' connection lost.", warning);
        }
    }
}
