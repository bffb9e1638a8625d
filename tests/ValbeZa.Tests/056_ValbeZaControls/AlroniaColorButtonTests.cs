using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRASALIA;
using LinePropertiesUI;
using ValbeZa.Controls;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class AlroniaColorButtonTests
    {
        /// <summary>
        /// A drawing's colour button opens the program's colour dialog; the colour chosen there is the button's and the
        /// drawing's. A cancelled dialog keeps the colour.
        /// </summary>
        [Fact]
        public void TheColourChosenInTheColourDialogIsKeptAndACancelKeepsTheOldOne()
        {
            var line = new ChartTrendLine(new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 10), 118) { Pen = new Pen(Color.Red, 2) };
            Color chosen = Color.Empty, afterCancel = Color.Empty;
            RunProgram(core =>
            {
                using (var form = new Form())
                using (var panel = new LinePropertiesControl())
                {
                    form.Controls.Add(panel);
                    form.Show();
                    panel.SetProperties(line);
                    var button = panel.Controls.OfType<AlroniaColorButton>().First();

                    WhenShown(dialog => Choose(dialog, Color.FromArgb(10, 120, 200), "OK"));
                    button.PerformClick();
                    chosen = button.Color;

                    WhenShown(dialog => Choose(dialog, Color.Yellow, "Cancel"));
                    button.PerformClick();
                    afterCancel = button.Color;
                }
            });

            Assert.Equal(Color.FromArgb(10, 120, 200).ToArgb(), chosen.ToArgb());
            Assert.Equal(chosen.ToArgb(), afterCancel.ToArgb());
            Assert.Equal(chosen.ToArgb(), line.Pen.Color.ToArgb());
        }

        /// <summary>
        /// Sets the colour of the colour dialog shown in <paramref name="form"/> and closes it with the named button.
        /// </summary>
        private static void Choose(Form form, Color color, string button)
        {
            var dialog = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Select(f => f.GetValue(form)).OfType<ColorDialog>().Single();
            dialog.Color = color;
            Descendants(form).OfType<Button>().Single(b => b.Text == button).PerformClick();
        }
    }
}
