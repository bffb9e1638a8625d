using System.Collections.Generic;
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
    }
}
