using System;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class BarAggregationTests
    {
        [Fact]
        public void FiveMinuteBarsAreBuiltFromOneMinuteBars()
        {
            var bars = new MTFBarSeries(5);
            var start = new DateTime(2024, 3, 1, 9, 30, 0);
            double[] opens = { 10, 11, 12, 11, 10, 20, 21, 22, 23, 24 };
            var newBars = 0;

            for (var i = 0; i < opens.Length; i++)
            {
                // Each one-minute bar closes one above its open, spans one below and two above.
                bars.Set(start.AddMinutes(i), opens[i], opens[i] + 1, opens[i] + 2, opens[i] - 1);
                if (bars.IsNewBar())
                    newBars++;
            }

            Assert.Equal(2, newBars);
            Assert.Equal(2, bars.GetOpenSeries().Count());
            Assert.Equal(new[] { 10.0, 20.0 }, new[] { bars.GetOpenSeries().Get(0), bars.GetOpenSeries().Get(1) });
            Assert.Equal(new[] { 14.0, 26.0 }, new[] { bars.GetHighSeries().Get(0), bars.GetHighSeries().Get(1) });
            Assert.Equal(new[] { 9.0, 19.0 }, new[] { bars.GetLowSeries().Get(0), bars.GetLowSeries().Get(1) });
            Assert.Equal(new[] { 11.0, 25.0 }, new[] { bars.GetCloseSeries().Get(0), bars.GetCloseSeries().Get(1) });
        }
    }
}
