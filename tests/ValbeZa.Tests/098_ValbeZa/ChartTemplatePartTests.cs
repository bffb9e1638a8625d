using System;
using System.Linq;
using Moq;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartTemplatePartTests : ChartTestBase
    {
        [Fact]
        public void APartOfATemplateBringsOnlyThatPartToTheChart()
        {
            var api = new Mock<IApiManager>();
            api.Setup(a => a.TASerializator).Returns(new ValbeZa.API.TASerializator(_core.Object));
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            TemplateItem template;
            using (var first = (IDisposable)OpenChart(manager))
            {
                ((IChart)first).AddIndicator(new SMA { Period = 5 });
                ((IChart)first).Zoom(12);
                template = ((ITemplatable)first).GetTemplate();
            }
            var chart = OpenChart(manager);
            using ((IDisposable)chart)
            {
                chart.ApplyTemplatePart(template, ChartTemplatePart.Indicators);
                Assert.Equal(5, Assert.IsType<SMA>(chart.Indicators.Single()).Period);
                Assert.Equal(30, chart.ZoomFactor);

                chart.ApplyTemplatePart(template, ChartTemplatePart.ZoomFactor);
                Assert.Equal(12, chart.ZoomFactor);
                Assert.Single(chart.Indicators);
            }
        }
    }
}
