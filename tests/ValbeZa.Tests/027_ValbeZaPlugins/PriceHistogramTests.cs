using System.Collections.Generic;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class PriceHistogramTests
    {
        [Fact]
        public void ATickAtAKnownLevelReportsTheLevelsSummedVolume()
        {
            var instrument = new Mock<IInstrument>();
            instrument.Setup(i => i.Round2TickSize(It.IsAny<double>())).Returns((double p) => p);
            var histogram = new PriceHistogram(instrument.Object);
            var updates = new List<PriceHistogramUpdate?>();

            histogram.AddTick(100, 3, (h, u) => updates.Add(u));
            histogram.AddTick(100, 2, (h, u) => updates.Add(u));

            Assert.Equal(Operation.Update, updates[1].Value.Operation);
            Assert.Equal(new PriceHistogramEntry(100, 5), updates[1].Value.AffectedEntry);
            Assert.Equal(5, histogram.GetVolume(100));
        }
    }
}
