using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Moq;
using ValbeZa.ChartManager.Settings;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// The trader-bar settings panel's Save keeps the settings in the user folder, and its Restore brings them back.
    /// </summary>
    public class TraderBarSettingsTests
    {
        [Fact]
        public void RestoreBringsBackTheSavedColours()
        {
            var core = new Mock<ICore>();
            core.Setup(c => c.GetUserDirectory()).Returns(Path.Combine(Path.GetTempPath(), "valbeza-traderbar-" + Guid.NewGuid().ToString("N")));
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(core.Object);
            try
            {
                var settings = new TraderBarSettings { PendingText = Color.Purple };
                using (var form = new System.Windows.Forms.Form())
                using (var panel = new CtlTraderBarSettings(settings))
                {
                    form.Controls.Add(panel);
                    form.Show();
                    Click(panel, "btnRestore");   // nothing saved yet: the values stay
                    Assert.Equal(Color.Purple.ToArgb(), settings.PendingText.ToArgb());
                    Click(panel, "btnSave");
                    settings.PendingText = Color.Yellow;
                    settings.LongOrderText = Color.Red;
                    Click(panel, "btnRestore");
                }
                Assert.Equal(Color.Purple.ToArgb(), settings.PendingText.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), settings.LongOrderText.ToArgb());
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }

        private static void Click(CtlTraderBarSettings panel, string button)
        {
            ((System.Windows.Forms.Button)typeof(CtlTraderBarSettings).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).PerformClick();
        }
    }
}
