using System.Globalization;
using System.Threading;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaPlugins
{
    public class InstrumentPriceFormatTests
    {
        [Fact]
        public void PriceFormatterShowsTheDecimalsOfTheTickSize()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var future = new Instrument((ICore)null) { Symbol = "ES", InstrumentType = InstrumentType.Future, NativeTickSize = 0.25 };
                var forex = new Instrument((ICore)null) { Symbol = "EURUSD", InstrumentType = InstrumentType.Currency, NativeTickSize = 0.0001 };

                Assert.Equal("4321.50", future.PriceFormatter.ToFormattedString(4321.5));
                Assert.Equal("1.0847", forex.PriceFormatter.ToFormattedString(1.08468));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
