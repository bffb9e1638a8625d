using System;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtlDateRangeFilterTests
    {
        [Fact]
        public void GivesTheRangeAndPeriodOfTheLoadedStateAndSavesThem()
        {
            using (var filter = new CtlDateRangeFilter())
            {
                filter.FilterTypeItems = new[] { DateRangeFilterType.EntryTime, DateRangeFilterType.ExitTime };
                filter.FilterType = DateRangeFilterType.ExitTime;
                var applied = 0;
                filter.ApplyFilter += (sender, e) => applied++;

                filter.LoadState(new DateRangeFilterState
                {
                    FromDate = new DateTime(2024, 1, 5), ToDate = new DateTime(2024, 2, 10), FilterType = DateRangeFilterType.EntryTime
                });

                Assert.Equal(new DateTime(2024, 1, 5), filter.From.Date);
                Assert.Equal(new DateTime(2024, 2, 10), filter.To.Date);
                Assert.Equal(DateRangeFilterType.EntryTime, filter.FilterType);
                Assert.True(applied > 0);

                var saved = filter.SaveState();
                Assert.Equal(new DateTime(2024, 2, 10), saved.ToDate.Date);
                Assert.Equal(DateRangeFilterType.EntryTime, saved.FilterType);
            }
        }
    }
}
