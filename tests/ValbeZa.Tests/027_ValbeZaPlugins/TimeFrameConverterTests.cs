using System.ComponentModel;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaPlugins
{
    public class TimeFrameConverterTests
    {
        [Fact]
        public void TimeFrameConvertsToItsTextAndBackToAnEqualTimeFrame()
        {
            var converter = TypeDescriptor.GetConverter(typeof(TimeFrame));
            foreach (var timeFrame in new[] { TimeFrame.Hour1, TimeFrame.Minute5 })
            {
                var text = converter.ConvertToString(timeFrame);

                Assert.Equal(timeFrame.ToString(), text);
                Assert.Equal(timeFrame, (ITimeFrame)converter.ConvertFromString(text));
            }
        }
    }
}
