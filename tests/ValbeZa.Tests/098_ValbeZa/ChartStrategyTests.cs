using System.Linq;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// A strategy's trading pad set on a chart stands at the chart's right, knows the chart, and is taken off when another replaces it.
    /// A strategy started on a chart runs on the chart's instrument, time frame and bars, stays with the chart, and is
    /// stopped when the chart's strategy is removed.
    /// </summary>
    public class ChartStrategyTests : ChartTestBase
    {
        [Fact]
        public void StrategyStartedOnTheChartRunsOnItsBarsUntilRemoved()
        {
            var chart = OpenChart();
            var strategy = new Mock<IStrategy>().Object;
            var running = new Mock<IRunningStrategy>();
            running.Setup(r => r.Strategy).Returns(strategy);
            var manager = new Mock<IStrategyManager>();
            manager.Setup(m => m.StartStrategy(_instrument, It.Is<ITimeFrame>(t => t.Equals(TimeFrame.Day1)), strategy, chart, chart.Bars)).Returns(running.Object);
            _core.Setup(c => c.StrategyManager).Returns(manager.Object);
            int changes = 0;
            chart.StrategyChanged += (s, e) => changes++;

            chart.StartStrategy(strategy);
            Assert.Same(running.Object, chart.RunningStrategies.Single());
            Assert.True(chart.IsSomeStrategyRunning());

            chart.RemoveStrategy();
            manager.Verify(m => m.StopStrategy(running.Object));
            Assert.False(chart.IsSomeStrategyRunning());
            Assert.Equal(2, changes);
        }
    
        class Pad : UserControl, IChartStrategyTradingPad
        {
            public IChart Chart;
            public IControlHost ControlHost { get; set; }
            public void SetParameters(IChart chart, Instrument instrument, TimeFrame tf) => Chart = chart;
        }

        [Fact]
        public void TradingPadSetOnTheChartStandsBesideItsBarsUntilReplaced()
        {
            var chart = OpenChart();
            var control = (Control)chart;
            int width = Market(chart).Width;
            Pad first = new Pad { Width = 150 }, second = new Pad { Width = 150 };
            IChartTradingPad changedTo = null;
            chart.TradingPadChanged += (s, e) => changedTo = e.ActiveTradingPad;

            chart.SetTradingPad(first);
            control.PerformLayout();
            Assert.Same(first, chart.GetTradingPad());
            Assert.Same(chart, first.Chart);
            Assert.Equal(width - 150, Market(chart).Width);

            chart.SetTradingPad(second);
            Assert.Same(second, changedTo);
            Assert.DoesNotContain(first, control.Controls.Cast<Control>());
        }
    }
}
