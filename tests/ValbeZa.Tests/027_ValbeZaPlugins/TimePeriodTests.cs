using System;
using ValbeZa.Plugins.Utils;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class TimePeriodTests
    {
        [Fact]
        public void AWindowAcrossMidnightConvertsBetweenZonesAndShifts()
        {
            // 22:00 to 02:00 UTC; three hours east it runs 01:00 to 05:00.
            var period = new TimePeriod { StartTime = TimeSpan.FromHours(22), EndTime = TimeSpan.FromHours(2) };
            var east = TimeZoneInfo.CreateCustomTimeZone("UTC+3", TimeSpan.FromHours(3), "UTC+3", "UTC+3");

            Assert.Equal(period, period.Convert(TimeZoneInfo.Utc, TimeZoneInfo.Utc));
            Assert.Equal(new TimePeriod(TimeSpan.FromHours(1), TimeSpan.FromHours(5)), period.Convert(TimeZoneInfo.Utc, east));
            // 20:00 to 23:00 UTC crosses midnight three hours east.
            var crossing = new TimePeriod(TimeSpan.FromHours(20), TimeSpan.FromHours(23)).Convert(TimeZoneInfo.Utc, east);
            Assert.True(crossing.IsCrossDay);
            Assert.Equal(TimeSpan.FromHours(2), crossing.EndTime);
            Assert.Equal(new TimePeriod { StartTime = TimeSpan.FromHours(21), EndTime = TimeSpan.FromHours(3) },
                period.ApplyDiff(TimeSpan.FromHours(-1), TimeSpan.FromHours(1)));
        }
    }
}
