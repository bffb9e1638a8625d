using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;
using DRASALIA;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.ChartManager.DrawingWorkspace;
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

        /// <summary>
        /// A Fibonacci retracement or projection kept with the chart's drawings comes back from the saved workspace
        /// with its logarithmic-scale setting, on or off.
        /// </summary>
        [Fact]
        public void AFibonacciDrawingSavedWithTheChartKeepsItsLogarithmicScale()
        {
            var retracement = new ChartFibonacciRetracements(new DateTime(2024, 1, 3), 100, new DateTime(2024, 1, 10), 120) { UseLogarithmicScale = true };
            var projections = new ChartFibonacciProjections(new DateTime(2024, 1, 3), 100, new DateTime(2024, 1, 10), 120, new DateTime(2024, 1, 15), 110) { UseLogarithmicScale = false };
            var kept = new ChartDrawingsForInstrument((ValbeZa.Plugins.Instrument)null);
            var serializer = new XmlSerializer(typeof(BaseDrawingWorkspaceItem));
            foreach (IChartDrawing drawing in new IChartDrawing[] { retracement, projections })
            {
                var text = new StringWriter();
                serializer.Serialize(text, kept.AddDrawing(drawing, null, null, false));
                var item = (BaseDrawingWorkspaceItem)serializer.Deserialize(new StringReader(text.ToString()));
                IChartDrawing restored = item.CreateDrawing(null);
                Assert.Equal(drawing.GetType(), restored.GetType());
                Assert.Equal(drawing == retracement, restored is ChartFibonacciRetracements r ? r.UseLogarithmicScale : ((ChartFibonacciProjections)restored).UseLogarithmicScale);
            }
        }
    }
}
