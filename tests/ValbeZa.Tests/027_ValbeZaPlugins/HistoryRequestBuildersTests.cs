using System;
using System.Linq;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class HistoryRequestBuildersTests
    {
        [Fact]
        public void ARequestFromTheCoreCoversTheBarsOfTheChartInFront()
        {
            var core = new Mock<ICore>();
            var instrument = new Instrument(core.Object) { Symbol = "AAPL" };
            var first = new DateTime(2024, 5, 6, 9, 0, 0);
            var bars = new BarsList(Enumerable.Range(0, 10).Select(i => new Bar(first.AddHours(i), 1, 2, 0.5, 1.5, 10)));
            var series = new Mock<IBarsSeries>();
            series.Setup(s => s.LoadData(null)).Returns(bars);
            var barsData = new Mock<IBarsData>();
            barsData.Setup(b => b.Instrument).Returns(instrument);
            barsData.Setup(b => b.TimeFrame).Returns(TimeFrame.Hour1);
            barsData.Setup(b => b[0]).Returns(series.Object);
            core.Setup(c => c.BarsData).Returns(barsData.Object);
            core.Setup(c => c.GetBarTime(TimeFrame.Hour1, 9)).Returns(first.AddHours(9));

            var request = new DatafeedHistoryRequest(core.Object);

            Assert.Same(instrument, request.Instrument);
            Assert.Equal(first, request.FromDate);
            Assert.Equal(first.AddHours(9), request.ToDate);
            Assert.Equal(10, request.BarsCount);

            // Without a chart in front the default is an indefinite request on daily bars.
            core.Setup(c => c.BarsData).Returns((IBarsData)null);
            var fallback = DatafeedHistoryRequest.CreateDefault(core.Object);
            Assert.Equal(HistoryRequestKind.Indefinite, fallback.Kind);
            Assert.Equal(TimeFrame.Day1, fallback.TimeFrame);

            // Updates run up to now, and never for zero bars.
            var update = new DatafeedHistoryRequest(instrument, TimeFrame.Minute1, HistoryRequestKind.Update, 5);
            Assert.True((DateTime.Now - update.ToDate).TotalSeconds < 5);
            Assert.Throws<ArgumentException>(() => new DatafeedHistoryRequest(instrument, TimeFrame.Minute1, HistoryRequestKind.History, 0));
        }
    }
}
