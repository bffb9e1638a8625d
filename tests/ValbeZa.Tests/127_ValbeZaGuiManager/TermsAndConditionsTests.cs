using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class TermsAndConditionsTests
    {
        /// <summary>
        /// File > Terms and Conditions opens the page below the vendor's web root (this machine when
        /// the program's setting names none) in the core's browser, and "I agree" closes the window.
        /// </summary>
        [Fact]
        public void TermsAndConditionsOpenFromTheFileMenuAndCloseWhenAgreed()
        {
            System.Uri shown = null;
            bool openAfterAgree = true;
            RunProgram(core =>
            {
                WhenShown(window =>
                {
                    shown = Descendants(window).OfType<IBrowserComponent>().Single().Uri;
                    Descendants(window).OfType<Button>().Single(b => b.Text == "I agree").PerformClick();
                    openAfterAgree = window.Visible;
                });
                var file = core.GuiManager.MainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&File");
                file.DropDownItems["TermsAndConditions"].PerformClick();
            });

            Assert.Equal("http://127.0.0.1/layout/agb/termsandconditions.html", shown?.ToString());
            Assert.False(openAfterAgree);
        }
    }
}
