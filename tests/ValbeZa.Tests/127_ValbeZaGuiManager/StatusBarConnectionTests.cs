using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class StatusBarConnectionTests
    {
        /// <summary>
        /// A datafeed connection whose status changes shows in the main window's status bar under its
        /// connection's name with a dot of the status colour, and the status bar manager lists it with
        /// its status.
        /// </summary>
        [Fact]
        public void DatafeedConnectionShowsItsStatusInTheStatusBar()
        {
            StatusBarDatafeedConnection[] listed = null;
            string label = null;
            Color dot = Color.Empty;
            RunProgram(core =>
            {
                var datafeed = new Mock<IDatafeed>();
                datafeed.Setup(d => d.Name).Returns("Yahoo");
                datafeed.Setup(d => d.AccountConnection).Returns(new AccountConnection { ConnectionName = "My Yahoo" });
                var statusBar = core.GuiManager.StatusBarManager;
                statusBar.UpdateConnectionStatusControl(datafeed.Object, DatafeedConnectionStatus.Connecting);
                statusBar.UpdateConnectionStatusControl(datafeed.Object, DatafeedConnectionStatus.Connected);

                listed = statusBar.GetConnectionsAtStatusBar().ToArray();
                var controls = Descendants(core.GuiManager.MainWindow).ToList();
                label = controls.OfType<Label>().Single(l => l.Name == "My Yahoo").Text;
                var picture = controls.OfType<PictureBox>().Single(p => p.Parent == controls.OfType<Label>().Single(l => l.Name == "My Yahoo").Parent);
                dot = ((Bitmap)picture.Image).GetPixel(6, 6);
            });

            Assert.Equal("My Yahoo", listed.Single().ConnectionName);
            Assert.Equal(DatafeedConnectionStatus.Connected, listed.Single().Status);
            Assert.Equal("My Yahoo:", label);
            Assert.Equal(Color.Green.ToArgb(), dot.ToArgb());
        }
    }
}
