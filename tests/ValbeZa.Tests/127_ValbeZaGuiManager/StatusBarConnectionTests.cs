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
        /// its status. With a second connection, each dot stands just before its own label, and the panel
        /// widens to show both names whole. With fifteen connections every panel of the bar, the
        /// connections' one too, stands within the main window, the last name within its panel.
        /// </summary>
        [Fact]
        public void DatafeedConnectionShowsItsStatusInTheStatusBar()
        {
            StatusBarDatafeedConnection[] listed = null;
            string label = null;
            Color dot = Color.Empty, otherDot = Color.Empty;
            int otherRight = 0, lastRight = 0, panelWidth = 0;
            string outside = null;
            RunProgram(core =>
            {
                var datafeed = new Mock<IDatafeed>();
                datafeed.Setup(d => d.Name).Returns("Yahoo");
                datafeed.Setup(d => d.AccountConnection).Returns(new AccountConnection { ConnectionName = "My Yahoo" });
                var statusBar = core.GuiManager.StatusBarManager;
                statusBar.UpdateConnectionStatusControl(datafeed.Object, DatafeedConnectionStatus.Connecting);
                statusBar.UpdateConnectionStatusControl(datafeed.Object, DatafeedConnectionStatus.Connected);
                var other = new Mock<IDatafeed>();
                other.Setup(d => d.Name).Returns("Other datafeed");
                statusBar.UpdateConnectionStatusControl(other.Object, DatafeedConnectionStatus.Disconnected);
                for (int i = 0; i < 13; i++)
                {
                    var paper = new Mock<IDatafeed>();
                    paper.Setup(d => d.Name).Returns("Paper account " + i);
                    statusBar.UpdateConnectionStatusControl(paper.Object, DatafeedConnectionStatus.Connected);
                }

                listed = statusBar.GetConnectionsAtStatusBar().ToArray();
                var controls = Descendants(core.GuiManager.MainWindow).ToList();
                label = controls.OfType<Label>().Single(l => l.Name == "My Yahoo").Text;
                Color DotBefore(string name)
                {
                    var named = controls.OfType<Label>().Single(l => l.Name == name);
                    var picture = (PictureBox)named.Parent.Controls[named.Parent.Controls.IndexOf(named) - 1];
                    return ((Bitmap)picture.Image).GetPixel(6, 6);
                }
                dot = DotBefore("My Yahoo");
                otherDot = DotBefore("Other datafeed");
                var otherLabel = controls.OfType<Label>().Single(l => l.Name == "Other datafeed");
                var panel = otherLabel.Parent.Parent.Parent;
                otherRight = panel.PointToClient(otherLabel.PointToScreen(new Point(otherLabel.PreferredWidth, 0))).X;
                var lastLabel = controls.OfType<Label>().Single(l => l.Name == "Paper account 12");
                lastRight = panel.PointToClient(lastLabel.PointToScreen(new Point(lastLabel.PreferredWidth, 0))).X;
                panelWidth = panel.ClientSize.Width;
                var bar = panel.Parent;
                outside = string.Join(",", bar.Controls.Cast<Control>().Where(c => c.Visible && (c.Right > bar.ClientSize.Width || c.Bottom > bar.ClientSize.Height)).Select(c => c.GetType().Name));
            });

            Assert.Equal("My Yahoo", listed.First().ConnectionName);
            Assert.Equal(DatafeedConnectionStatus.Connected, listed.First().Status);
            Assert.Equal("My Yahoo:", label);
            Assert.Equal(Color.Green.ToArgb(), dot.ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), otherDot.ToArgb());
            Assert.InRange(otherRight, 1, panelWidth);
            Assert.InRange(lastRight, 1, panelWidth);
            Assert.Equal("", outside);
        }
    }
}
