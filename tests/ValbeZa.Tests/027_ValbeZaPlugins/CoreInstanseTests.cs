using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaPlugins
{
    public class CoreInstanseTests
    {
        [Fact]
        public void TestRunIsToldFromTheLoadedTestFramework()
        {
            Assert.True(CoreInstanse.IsInUnitTest);
            Assert.False(CoreInstanse.IsInBddTest);
        }
    }
}
