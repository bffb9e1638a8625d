using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaPlugins
{
    public class TooManyChartsExceptionTests
    {
        [Fact]
        public void MessageTellsHowManyChartsAreAllowed()
        {
            int limit = ValbeZaHelper.ChartWindowMaxChartsPerInstance;
            try
            {
                ValbeZaHelper.ChartWindowMaxChartsPerInstance = 4;
                Assert.Equal("Too many charts 5. 4 are allowed.", new TooManyChartsException(5).Message);
                ValbeZaHelper.ChartWindowMaxChartsPerInstance = 1;
                Assert.Equal("Too many charts 2. 1 is allowed.", new TooManyChartsException(2).Message);
            }
            finally
            {
                ValbeZaHelper.ChartWindowMaxChartsPerInstance = limit;
            }
        }
    }
}
