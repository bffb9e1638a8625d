using System;
using System.Threading;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.JobsScheduling;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class InstrumentMappingAndFilterTests
    {
        private static IDatafeed Datafeed(Guid mappingsId)
        {
            var manager = new Mock<IDatafeedManager>();
            manager.Setup(m => m.MappingsId).Returns(mappingsId);
            var datafeed = new Mock<IDatafeed>();
            datafeed.Setup(d => d.DatafeedManager).Returns(manager.Object);
            return datafeed.Object;
        }

        /// <summary>
        /// Only a mapping whose additional data names the USX currency divides the instrument's values by 100.
        /// </summary>
        [Fact]
        public void OnlyAUsxMappingDividesValuesByHundred()
        {
            var id = Guid.NewGuid();
            var instrument = new Instrument(new Mock<ICore>().Object) { Symbol = "ZC", NativeTickSize = 25 };
            instrument.InsertMapItem(new InstrumentMapItem(id) { Symbol = "ZC", TickSize = 25 });

            Assert.False(instrument.AffectedByUsx(Datafeed(id)));

            instrument.GetMapItem(id).AddtData = "{\"Currency\":\"USX\"}";
            Assert.True(instrument.AffectedByUsx(Datafeed(id)));
            Assert.False(instrument.AffectedByUsx(Datafeed(Guid.NewGuid())));
        }

        /// <summary>
        /// A mapped symbol's suffix follows its last '.': ES.C is the continuous contract (the Rithmic datafeed's check);
        /// a symbol without one has no suffix.
        /// </summary>
        [Fact]
        public void TheMappedSymbolsSuffixFollowsItsLastDot()
        {
            var id = Guid.NewGuid();
            var instrument = new Instrument(new Mock<ICore>().Object) { Symbol = "ES", InstrumentType = InstrumentType.Future };
            instrument.InsertMapItem(new InstrumentMapItem(id) { Symbol = "ES.C" });
            Assert.True(Instrument.IsMappedSymbolSuffixIsContinuousContract(instrument.GetMappedSymbolSuffix(id)));

            instrument.GetMapItem(id).Symbol = "ESZ4";
            Assert.Equal("", instrument.GetMappedSymbolSuffix(id));
        }

        /// <summary>
        /// A clone copies the instrument and its own copies of the mappings; one without mappings clones too.
        /// </summary>
        [Fact]
        public void CloneCopiesTheInstrumentAndItsMappings()
        {
            var id = Guid.NewGuid();
            var instrument = new Instrument(new Mock<ICore>().Object) { Symbol = "ES", InstrumentType = InstrumentType.Future };
            Assert.Equal("ES", ((Instrument)instrument.Clone()).Symbol);

            instrument.InsertMapItem(new InstrumentMapItem(id) { Symbol = "ESZ4", Margin = 500 });
            var clone = (Instrument)instrument.Clone();
            clone.GetMapItem(id).Margin = 600;

            Assert.Equal(InstrumentType.Future, clone.InstrumentType);
            Assert.Equal("ESZ4", clone.GetMappedSymbol(id));
            Assert.Equal(500, instrument.GetMappedRawMargin(id));
        }

        /// <summary>
        /// The filter matches by instrument type (none set: all) and by exchange (none set: all).
        /// </summary>
        [Fact]
        public void FilterMatchesByTypeAndExchange()
        {
            var future = new Instrument(new Mock<ICore>().Object) { Symbol = "ES", InstrumentType = InstrumentType.Future, Exchange = Exchanges.Globex };
            var stock = new Instrument(new Mock<ICore>().Object) { Symbol = "IBM", InstrumentType = InstrumentType.Stock, Exchange = Exchanges.Nyse };
            var filter = new InstrumentsFilter(InstrumentTypes.Future | InstrumentTypes.Option);

            Assert.True(filter.IsMatch(future));
            Assert.False(filter.IsMatch(stock));
            Assert.False(filter.IsMatch(null));
            Assert.True(new InstrumentsFilter().IsMatch(stock));

            filter.Exchanges = new[] { Exchanges.Nyse };
            Assert.False(filter.IsMatch(future));
            Assert.True(new InstrumentsFilter().Contains(filter));
            Assert.False(filter.Contains(new InstrumentsFilter()));
        }

        [Fact]
        public void ConnectionsAreEqualByIdAndName()
        {
            Assert.Equal(new AccountConnection { Id = 1, ConnectionName = "IB" }, new AccountConnection { Id = 1, ConnectionName = "IB" });
            Assert.NotEqual(new AccountConnection { Id = 1, ConnectionName = "IB" }, new AccountConnection { Id = 2, ConnectionName = "IB" });
            Assert.False(new AccountConnection().Equals(null));
        }

        /// <summary>
        /// The scheduler polls at its resolution: a job due between two polls runs at the next one, neither
        /// earlier (no busy loop) nor never (the polling goes on).
        /// </summary>
        [Fact]
        public void SchedulerPollsAtItsResolution()
        {
            var ran = new ManualResetEventSlim();
            var job = new Mock<IJob>();
            job.Setup(j => j.Run(It.IsAny<IJobDescriptor>())).Callback(() => ran.Set());
            using (var scheduler = new JobsScheduler(TimeSpan.FromMilliseconds(600)))
            {
                Thread.Sleep(50);
                scheduler.EnqueueJob(job.Object, DateTime.Now.AddMilliseconds(100));
                Assert.False(ran.Wait(300));
                Assert.True(ran.Wait(2000));
            }
        }
    }
}
