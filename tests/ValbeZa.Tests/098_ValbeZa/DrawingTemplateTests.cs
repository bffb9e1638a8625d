using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;
using DRASALIA;
using ValbeZa.ChartManager.DrawingTemplate;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class DrawingTemplateTests
    {
        [Fact]
        public void ATemplateSavedFromALineGivesAnotherLineItsPenAndItsEnd()
        {
            var source = new ChartTrendLine(new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 10), 118) { Pen = new Pen(Color.Red, 3) { DashStyle = DashStyle.Dash } };
            source.EndPen = new Pen(Color.Green, 2);
            var serializer = new XmlSerializer(typeof(TrendLineTemplateItem));
            var text = new StringWriter();
            serializer.Serialize(text, new TrendLineTemplateItem(source));
            var template = (TrendLineTemplateItem)serializer.Deserialize(new StringReader(text.ToString()));

            var target = new ChartTrendLine(new DateTime(2024, 1, 5), 110, new DateTime(2024, 1, 20), 130);
            template.ApplyToDrawing(target);
            Assert.Equal(Color.Red.ToArgb(), target.Pen.Color.ToArgb());
            Assert.Equal(3, target.Pen.Width);
            Assert.Equal(DashStyle.Dash, target.Pen.DashStyle);
            Assert.Equal(Color.Green.ToArgb(), target.EndPen.Color.ToArgb());
            Assert.Null(target.BeginPen);
        }
    }
}
