using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper.Gui;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class SetRefreshRateTests
    {
        [Fact]
        public void PanelLoadsFloatingAndReadsTheIntervalAsWholeNumber()
        {
            using (var form = new Form())
            {
                var panel = new CtlSetRefreshRate();
                form.Controls.Add(panel);
                form.Show();

                Assert.Equal(DockWindowState.Float, panel.DockContainer.WindowState);
                Assert.True(panel.DockContainer.AllowedDocks.HasFlag(DockArea.Document));
                panel.Controls.OfType<NNumericUpDown>().Single().Value = 2.7m;
                Assert.Equal(2, panel.ResortIntervalInMiliSec);
            }
        }
    }
}
