using ValbeZa.API;
using ValbeZa.Custom;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class SavedStateTests
    {
        /// <summary>
        /// The price type chosen for an indicator is kept in its saved state (a chart template) and comes back with it.
        /// </summary>
        [Fact]
        public void AnIndicatorsPriceTypeComesBackFromItsSavedState()
        {
            var serializator = new TASerializator(null);
            var state = serializator.Save(new SMA { Period = 5, InputPriceType = PriceType.Median });

            var restored = (SMA)serializator.Restore(state);

            Assert.Equal(PriceType.Median, restored.InputPriceType);
            Assert.Equal(5, restored.Period);
        }
    }
}
