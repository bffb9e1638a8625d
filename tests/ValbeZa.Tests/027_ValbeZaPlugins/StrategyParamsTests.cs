using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class StrategyParamsTests
    {
        [Fact]
        public void AnEmptyExcludeListAuthorizesEveryInstrument()
        {
            var excludeNone = new StrategyParams();
            var includeNone = new StrategyParams { IsToExcludeInstruments = false };

            Assert.True(excludeNone.CheckInstrumentAuthorization("ABC"));
            Assert.False(includeNone.CheckInstrumentAuthorization("ABC"));
            Assert.False(new StrategyParams { RelevantInstruments = "S:ABC" }.CheckInstrumentAuthorization("ABC"));
        }
    }
}
