using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class AboutWindowTests
    {
        /// <summary>
        /// Help > About opens the development information page; with no licence key file in the user directory it
        /// says that no key exists, hides the key rows and the counters (no bare numbers) and offers to request a system key.
        /// </summary>
        [Fact]
        public void AboutShowsThatNoLicenceKeyExists()
        {
            string title = null, keyRow = null;
            bool requestShown = false, clientKeyShown = true, countersShown = true;
            RunProgram(core =>
            {
                WhenShown(window =>
                {
                    title = window.Text;
                    var page = Descendants(window).Single(c => c.GetType().Name == "CtlDevelopmentInformation");
                    keyRow = Descendants(page).Single(c => c.Name == "lblMachineIdHValue").Text;
                    clientKeyShown = Descendants(page).Single(c => c.Name == "lblMachineIdMValue").Visible;
                    countersShown = Descendants(page).Any(c => c.Name.StartsWith("lblNum") && c.Visible);
                    requestShown = Descendants(page).Single(c => c.Text == "Request system key").Visible;
                    window.Close();
                });
                var help = core.GuiManager.MainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Help");
                help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "About").PerformClick();
            });

            Assert.StartsWith("About ValbeZa Application", title);
            Assert.Equal("No licence key exists for this machine.", keyRow);
            Assert.False(clientKeyShown);
            Assert.False(countersShown, "the counters' numbers show without their captions");
            Assert.True(requestShown);
        }
    }
}
