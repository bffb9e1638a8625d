using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class AlroniaButtonTests
    {
        /// <summary>
        /// The web tab's favourite button is enabled only while the address box holds an address: emptying the box
        /// disables it, which the button tells its listeners (EnabledChanged) and, through the same base call, repaints.
        /// </summary>
        [Fact]
        public void TheWebTabsFavouriteButtonTellsItIsDisabledWhenTheAddressIsCleared()
        {
            RunProgram(core =>
            {
                var tools = core.GuiManager.MainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                var tab = (Control)core.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single();
                var button = Descendants(tab).OfType<AlroniaButton>().Single(b => b.Name == "BtnFavoriten");
                var address = Descendants(tab).OfType<AlroniaComboBox>().Single(b => b.Name == "CbUrl");
                address.Text = "http://localhost/";
                Application.DoEvents();
                Assert.True(button.Enabled);

                var changed = 0;
                button.EnabledChanged += (s, e) => changed++;
                address.Text = string.Empty;
                Application.DoEvents();

                Assert.False(button.Enabled);
                Assert.Equal(1, changed);
            });
        }
    }
}
