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
        /// order mode once to pick from, and the escort keeps the mode picked.
        /// </summary>
        [Fact]
        public void EscortOrderModeOffersEachModeOnce()
        {
            var escort = new Stop_BarByBar();
            var property = TypeDescriptor.GetProperties(escort)["OrderMode"];

            Assert.True(property.Converter.GetStandardValuesSupported());
            Assert.Equal(new[] { OrderMode.Direct, OrderMode.Synthetic, OrderMode.Dynamic }.Select(m => (int)m),
                property.Converter.GetStandardValues().Cast<OrderMode>().Select(m => (int)m));
            property.SetValue(escort, property.Converter.ConvertFromString("Synthetic"));
            Assert.Equal(OrderMode.Synthetic, escort.OrderMode);
        }
    }
}
