using System.Linq;
using Moq;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class TimeFrameSelectorTests
    {
        /// <summary>
        /// The core's time frames are offered without minute frames under 5; choosing one raises TimeFrameChanged with it.
        /// </summary>
        [Fact]
        public void OffersTheCoresTimeFramesFromFiveMinutesAndReportsTheChoice()
        {
            var core = new Mock<ICore>();
            core.Setup(c => c.TimeFrames).Returns(new ITimeFrame[]
            {
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 1), new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1)
            });
            using (var selector = new TimeFrameSelector())
            {
                selector.Init(core.Object);
                Assert.Equal(new[] { "Minute 5", "Hour 1" }, selector.Items.Select(i => i.Text).ToArray());

                ITimeFrame reported = null;
                selector.TimeFrameChanged += (s, e) => reported = e.TimeFrame;
                selector.TimeFrame = new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1);

                Assert.Equal(new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1), reported);
                Assert.Equal(new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1), selector.TimeFrame);
            }
        }
    }
}
