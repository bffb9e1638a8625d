using ValmeTor.Stop_PivotMedium;
using Xunit;

namespace ValbeZa.Tests.ValmeTorStopPivotMedium
{
    public class PivotMediumStopMarkerTests
    {
        /// <summary>
        /// Set up, the marker script starts its escort strategy: it is kept under its full name with the pivot-medium
        /// marker stop, and its trigger and escort-snail series are the strategy's third and fourth series.
        /// </summary>
        [Fact]
        public void TheMarkerStartsThePivotMediumStopStrategy()
        {
            var marker = new PivotMediumStopMarker();
            marker.SetUp();

            Assert.Equal(EscortStrategyDefinitions.PivotMedium_Marker_Stop, EscortParent.Started[typeof(PivotMediumStopMarker).FullName]);
            Assert.Same(marker.Outputs[2], marker.IsTrigger);
            Assert.Same(marker.Outputs[3], marker.EscortSnail);
        }
    }
}
