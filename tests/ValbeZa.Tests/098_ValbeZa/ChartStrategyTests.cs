using System.Linq;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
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
    }
}
