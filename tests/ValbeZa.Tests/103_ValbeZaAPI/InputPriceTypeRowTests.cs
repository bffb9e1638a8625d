using System;
using System.ComponentModel;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Custom;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class InputPriceTypeRowTests
    {
        /// <summary>
        /// The settings grid's "Input price type" row shows the set price type, offers the price series, and the picked
        /// text sets the indicator, which then calculates on that series.
        /// </summary>
        [Fact]
        public void TheInputPriceTypeRowShowsAndSetsTheSeriesAnIndicatorCalculatesOn()
        {
            var store = new BarStore(null, null);
            for (int i = 0; i < 6; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 10 + i, 14 + i, 8 + i, 12 + i, 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var sma = new SMA { Period = 3 };
            var row = TypeDescriptor.GetProperties(sma)["InputPriceType"];

            Assert.Equal("Close", row.Converter.ConvertToString(row.GetValue(sma)));
            var offered = row.Converter.GetStandardValues().Cast<object>().Select(row.Converter.ConvertToString);
            Assert.Equal(new[] { "Open", "High", "Low", "Close", "Median", "Typical", "Weighted" }, offered);

            row.SetValue(sma, row.Converter.ConvertFromString("Median"));
            sma.MultiBars = multiBars;
            sma.Update();

            Assert.Equal("Median", row.Converter.ConvertToString(row.GetValue(sma)));
            // Medians (high + low) / 2 of the last three bars are 16, 15, 14.
            Assert.Equal(15, sma[0], 10);
        }
    }
}
