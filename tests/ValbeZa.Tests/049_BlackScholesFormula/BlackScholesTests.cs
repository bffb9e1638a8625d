using BlackScholesFormula;
using Xunit;

namespace ValbeZa.Tests.BlackScholesFormula
{
    public class BlackScholesTests
    {
        private static double Price(double spot, double time, double vol, bool isCall)
        {
            return new BlackScholes(spot, 100, time, vol, 0.05, 0.02, isCall).GetOptionPrice();
        }

        [Fact]
        public void PriceMatchesKnownValueAndGreeksMatchPriceChanges()
        {
            Assert.Equal(10.4506, new BlackScholes(100, 100, 1, 0.2, 0.05, 0, true).GetOptionPrice(), 4);
            Assert.Equal(5.5735, new BlackScholes(100, 100, 1, 0.2, 0.05, 0, false).GetOptionPrice(), 4);

            foreach (bool isCall in new[] { true, false })
            {
                var model = new BlackScholes(105, 100, 0.5, 0.3, 0.05, 0.02, isCall);
                Assert.Equal((Price(105.1, 0.5, 0.3, isCall) - Price(104.9, 0.5, 0.3, isCall)) / 0.2, model.GetDelta(), 1e-4);
                Assert.Equal(Price(106, 0.5, 0.3, isCall) - 2 * Price(105, 0.5, 0.3, isCall) + Price(104, 0.5, 0.3, isCall), model.GetGamma(), 1e-4);
                Assert.Equal((Price(105, 0.5, 0.31, isCall) - Price(105, 0.5, 0.29, isCall)) / 2, model.GetVega(), 1e-4);
                Assert.Equal((Price(105, 0.5 - 1.0 / 365, 0.3, isCall) - Price(105, 0.5 + 1.0 / 365, 0.3, isCall)) / 2, model.GetTheta(), 1e-4);
            }
        }
    }
}
