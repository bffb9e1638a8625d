using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using DrawingTemplates;
using LinePropertiesUI;
using Moq;
using Nevron.UI.WinForm.Controls;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class DrawingPropertiesPanelTests
    {
        private static ChartTrendLine Line(Color color, float width)
        {
            return new ChartTrendLine(new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 10), 118) { Pen = new Pen(color, width) };
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void ALinesThicknessAndColourEditedInItsPanelChangeTheLine()
        {
            var line = Line(Color.Red, 2);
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

        [Fact]
        public void ATemplateSavedInTheEditorGivesAnotherLineTheLookSetInItsPanel()
        {
            TemplateItem saved = null;
            var templates = new Mock<ITemplateManager>();
            templates.Setup(t => t.IsValidName("Thick red")).Returns(true);
            templates.Setup(t => t.SaveTemplate(It.IsAny<string>(), "Thick red", It.IsAny<TemplateItem>())).Callback<string, string, TemplateItem>((c, n, t) => saved = t);
            var saves = 0;
            using (var form = new Form())
            {
                var editor = new DrawingTemplateEditor(new ValbeZa.ChartManager.ChartManager(), null) { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                editor.AddSaved((s, e) => saves++);
                editor.ApplyTemplate(Line(Color.Blue, 1), templates.Object, "Thick red", 1);
                var panel = All(editor).OfType<LinePropertiesControl>().Single();
                panel.Controls.OfType<NumericUpDown>().First().Value = 5;
                panel.Controls.OfType<AlroniaColorButton>().First().Color = Color.Red;
                All(editor).OfType<NButton>().Single(b => !(b is AlroniaColorButton)).PerformClick();
            }

            Assert.Equal(1, saves);
            var other = Line(Color.Green, 1);
            ((BaseDrawingTemplateItem)saved).ApplyToDrawing(other);
            Assert.Equal(Color.Red.ToArgb(), other.Pen.Color.ToArgb());
            Assert.Equal(5, other.Pen.Width);
        }
    }
}
