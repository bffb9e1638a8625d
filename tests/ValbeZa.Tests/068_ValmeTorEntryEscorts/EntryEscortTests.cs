using ValmeTor.Base;
using ValmeTor.EntryEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class EntryEscortTests
    {
        /// <summary>
        /// A long or short signal sets the escort's entry: its direction and price.
        /// </summary>
        [Fact]
        public void ASignalSetsTheEntryDirectionAndPrice()
        {
            var entry = new Entry_ManualMode();

            entry.SetLong(101.5);
            Assert.Equal(TradeDirection.Buy, entry.TradeDirection);
            Assert.Equal(101.5, entry.GetEntryPrice());

            entry.SetShort(99.25);
            Assert.Equal(TradeDirection.Sell, entry.TradeDirection);
            Assert.Equal(99.25, entry.GetEntryPrice());
        }
    }
}
