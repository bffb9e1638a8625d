using System;
using System.Collections.Generic;
using System.Threading;
using Moq;
using ValbeZa.OrderStream;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Indicators;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.OrderStream
{
    public class OrderStreamHistoryTests
    {
        /// <summary>
        /// A series with hours to load asks its instrument's datafeed for the ask/bid ticks of those hours, and the
        /// ticks build its bars.
        /// </summary>
        [Fact]
        public void HoursToLoadFillTheSeriesFromTheDatafeedsAskBidHistory()
        {
            var instrument = new Instrument((ICore)null) { Symbol = "ESOH", Name = "ESOH", InstrumentType = InstrumentType.Future, NativeTickSize = 0.25 };
            var t0 = DateTime.Now.AddMinutes(-30);
            DatafeedHistoryRequest asked = null;
            var feed = new Mock<IDatafeed>();
            feed.As<IDatafeedAskBidHistory>()
                .Setup(h => h.AsyncGetAskBidHistory(It.IsAny<int>(), It.IsAny<DatafeedHistoryRequest>()))
                .Callback<int, DatafeedHistoryRequest>((id, request) => asked = request)
                .ReturnsAsync(new AskBidHistoryData { AskBid = new List<TimeAndSalesData> { new TimeAndSalesData(instrument, t0, 100.0, 6, PriceKind.Ask) } });
            var realtime = new Mock<IRealtimeManager>();
            realtime.Setup(r => r.GetDatafeed(instrument)).Returns(feed.Object);
            var core = new Mock<ICore>();
            core.Setup(c => c.RealtimeManager).Returns(realtime.Object);
            var manager = new OrderStreamManager();
            manager.Attach(core.Object);

            var series = manager.GetData(instrument, typeof(TimeOrderStreamBarBuilder), 2, 2, VolumeBarsType.AskBidVolume, 0);
            var builder = (TimeOrderStreamBarBuilder)OrderStreamBarBuilderFactory.Create(TimeFrame.Minute1, instrument);
            for (var i = 0; i < 50 && series.GetBars(builder).Count == 0; i++)
                Thread.Sleep(100);

            Assert.Equal(OrderStreamSource.History, series.Source);
            Assert.Equal(DatafeedHistoryPeriodicity.Tick, asked.TimeFrame.Periodicity);
            var bar = Assert.Single(series.GetBars(builder));
            Assert.Equal(6, bar.Volume);
        }
    }
}
