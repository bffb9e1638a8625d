using System.ComponentModel;
using System.Linq;
using ValbeZa.Plugins;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class OrderModeConverterTests
    {
        /// <summary>
        /// The order mode of an escort, as the Hedge Escort window's property grid shows it, offers each
        /// order mode once to pick from, and a picked name reads back as that mode.
        /// </summary>
        [Fact]
        public void EscortOrderModeOffersEachModeOnce()
        {
            var property = TypeDescriptor.GetProperties(new Stop_BarByBar())["OrderMode"];

            Assert.True(property.Converter.GetStandardValuesSupported());
            Assert.Equal(new[] { OrderMode.Direct, OrderMode.Synthetic, OrderMode.Dynamic }.Select(m => (int)m),
                property.Converter.GetStandardValues().Cast<OrderMode>().Select(m => (int)m));
            Assert.Equal(OrderMode.Synthetic, property.Converter.ConvertFromString("Synthetic"));
        }
    }
}
