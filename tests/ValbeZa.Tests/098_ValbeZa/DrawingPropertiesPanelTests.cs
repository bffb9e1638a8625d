using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using LinePropertiesUI;
using ValbeZa.Controls;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class DrawingPropertiesPanelTests
    {
        [Fact]
        public void ALinesThicknessAndColourEditedInItsPanelChangeTheLine()
        {
            var line = new ChartTrendLine(new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 10), 118) { Pen = new Pen(Color.Red, 2) };
            using (var panel = new LinePropertiesControl())
            {
                var changes = 0;
                panel.AddPropertiesChangedHandler((s, e) => changes++);
                panel.SetProperties(line);
                var thickness = panel.Controls.OfType<NumericUpDown>().First();
                Assert.Equal(2, thickness.Value);
                Assert.Equal(0, changes);

                thickness.Value = 4;
                panel.Controls.OfType<AlroniaColorButton>().First().Color = Color.Blue;
                Assert.Equal(4, line.Pen.Width);
                Assert.Equal(Color.Blue.ToArgb(), line.Pen.Color.ToArgb());
                Assert.Equal(2, changes);
            }
        }
    }
}
