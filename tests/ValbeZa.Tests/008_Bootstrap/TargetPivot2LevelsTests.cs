using ValbeZa.Custom;
using ValmeTor.Base;
using ValmeTor.TargetEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class TargetPivot2LevelsTests
    {
        /// <summary>
        /// Long: the targets are the nearest swing highs at least the given risks from the entry and
        /// from each other.
        /// </summary>
        [Fact]
        public void TheTargetsAreTheSwingHighsBeyondTheMinimumRisks()
        {
            var swings = new SwingHandler();
            foreach (var high in new[] { 108, 101, 103, 104.5, 106 })
                swings.swingsHigh.Add(new SwingHandler.SwingPoint { Value = high });
            var setup = new Setup { tradeDirection = TradeDirection.Buy, InitialStop = 98 };
            var feeder = new TargetFeeder(null) { entryPrice = 100, tradeDirection = TradeDirection.Buy, swingHandler = swings };

            new Target_Pivot2Levels { MinRisksToFirstTarget = 1, MinRisksBetweenTargets = 1 }.RetrieveTargets(setup, null, feeder);

            Assert.Equal(103, feeder.targetPrice1);
            Assert.Equal(106, feeder.targetPrice2);
        }
    }
}
