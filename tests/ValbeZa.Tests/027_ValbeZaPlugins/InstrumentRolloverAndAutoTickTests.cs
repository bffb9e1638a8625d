using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class InstrumentRolloverAndAutoTickTests
    {
        private static Instrument Future(Mock<ICore> core, DateTime expiry)
        {
            var instrument = new Instrument(core.Object) { Symbol = "ES", InstrumentType = InstrumentType.Future, Expiry = expiry, AutoRolloverContracts = true };
            var listed = new FutureExpiries(instrument, "ES", new ReadOnlyCollection<FutureExpiry>(new[] { new FutureExpiry(new DateTime(expiry.Year, expiry.Month, 1), expiry) }));
            var instrumentManager = new Mock<IInstrumentManager>();
            instrumentManager.Setup(m => m.FuturesExpiries).Returns(new FuturesExpiries { listed });
            core.Setup(c => c.InstrumentManager).Returns(instrumentManager.Object);
            return instrument;
        }

        [Fact]
        public void PastTheListedExpiriesTheContractRollsToTheNextMonthsExpiryWeekday()
        {
            // Friday 15 March 2024, 16:00: in April the 15th is a Monday, so the roll goes back to Friday the 12th.
            var instrument = Future(new Mock<ICore>(), new DateTime(2024, 3, 15, 16, 0, 0));

            var next = instrument.GetNextExpiry(new DateTime(2024, 3, 20));

            Assert.Equal(new DateTime(2024, 4, 12, 16, 0, 0), next.Expiry);
            Assert.Equal(new DateTime(2024, 4, 1), next.Contract);
            Assert.Equal(new DateTime(2024, 3, 15, 16, 0, 0), instrument.GetNextExpiry(new DateTime(2024, 3, 1)).Expiry);
        }

        [Fact]
        public void AnExpiryDayPastTheEndOfTheNextMonthRollsWithinThatMonth()
        {
            // Wednesday 31 January 2024: February has 29 days, the Wednesday before is the 28th.
            var instrument = Future(new Mock<ICore>(), new DateTime(2024, 1, 31));

            Assert.Equal(new DateTime(2024, 2, 28), instrument.GetNextExpiry(new DateTime(2024, 2, 1)).Expiry);
        }

        [Fact]
        public void AnAutoCalculatedTickFollowsTheLastDailyClose()
        {
            var core = new Mock<ICore>();
            var instrument = new Instrument(core.Object) { Symbol = "SPX", InstrumentType = InstrumentType.Stock, IsTickSizeAutoCalculated = true };
            var bars = new BarStore(instrument, TimeFrame.Day1) { new Bar(DateTime.Today, 2490, 2510, 2480, 2500, 100) };
            var history = new Mock<IHistoryManager>();
            history.Setup(h => h.GetHistoryAsync(It.IsAny<DatafeedHistoryRequest>(), It.IsAny<CancellationToken?>()))
                .Returns(Task.FromResult<IBarStore>(bars));
            core.Setup(c => c.HistoryManager).Returns(history.Object);

            // The finest power-of-ten tick that keeps 2500 / tick within an int.
            Assert.Equal(1e-5, instrument.GetMappedTickSize((IAccount)null), 12);
            history.Verify(h => h.GetHistoryAsync(It.Is<DatafeedHistoryRequest>(r => r.Instrument == instrument && r.TimeFrame.IsEod), It.IsAny<CancellationToken?>()));
        }
    }
}
