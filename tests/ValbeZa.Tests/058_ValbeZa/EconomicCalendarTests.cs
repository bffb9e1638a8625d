using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EconomicCalendarControls;
using LoadRequests;
using ValbeZa.FinancialCalendars;
using Xunit;

namespace ValbeZa.Tests.FinancialCalendars
{
    public class EconomicCalendarTests
    {
        /// <summary>
        /// The economic calendar grid loads, through the calendar's address setting, today's releases that the
        /// stand-in serves from its data file (over several pages, events joined to their releases), and its
        /// country filter keeps one currency's rows.
        /// </summary>
        [Fact]
        public void LoadsTheStandInsReleasesAndFiltersThemByCurrency()
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-calendar-" + Guid.NewGuid().ToString("N") + ".csv");
            var today = DateTime.UtcNow.Date.AddHours(12);
            File.WriteAllLines(csv, new[] { "EventId,Currency,Importance,Name,Time,Actual,Forecast,Previous,Unit",
                    "9,USD,low,Old release," + today.AddDays(-1).ToString("s") + "Z,1,1,1," }
                .Concat(Enumerable.Range(0, 40).Select(i => i % 2 == 0
                    ? "1,USD,high,Nonfarm Payrolls," + today.AddMinutes(i).ToString("s") + "Z,150,140,130,K"
                    : "2,EUR,medium,CPI y/y," + today.AddMinutes(i).ToString("s") + "Z,2.4,,2.2,%")));
            using (var server = new CalendarServer.CalendarServer(csv))
            using (var control = new EconomicCalendarControl(null))
            {
                EconomicCalendarControl.Host = server.Address;
                control.CreateControl();
                control.LoadData(new LoadRequest(CalendarPeriodType.Today));
                var clock = Stopwatch.StartNew();
                while (control.IsLoading && clock.Elapsed < TimeSpan.FromSeconds(20))
                    Application.DoEvents();

                Assert.True(control.IsOnceLoaded);
                Assert.Equal(40, control.Rows.Count);
                var payrolls = control.Rows.Cast<System.Data.DataRowView>().First(r => (string)r["Currency"] == "USD");
                Assert.Equal("Nonfarm Payrolls", payrolls["Event"]);
                Assert.Equal(150m, payrolls["Actual"]);

                control.CountriesFilter = "EUR";
                Assert.Equal(20, control.Rows.Count);
                Assert.All(control.Rows.Cast<System.Data.DataRowView>(), r => Assert.Equal("CPI y/y", r["Event"]));
                Assert.Equal(DBNull.Value, control.Rows[0]["Forecast"]);
            }
        }
    }
}
