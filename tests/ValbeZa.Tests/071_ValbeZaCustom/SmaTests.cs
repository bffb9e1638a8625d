using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class SmaTests
    {
        [Fact]
        public void SmaThroughTheIndicatorShortcutAveragesTheLastCloses()
        {
            // Ten daily bars closing at 10, 11, ... 19.
            var store = new BarStore(null, null);
            for (int i = 0; i < 10; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 10 + i, 11 + i, 9 + i, 10 + i, 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));

            var lead = new EmptyIndicator { MultiBars = multiBars };
            lead.Update();
            SMA sma = lead.SMA(3);

            Assert.Same(sma, lead.SMA(3));
            Assert.Equal(10, sma.Count);
            // The first average stands on bar Period (index 3), the ones after it roll on.
            Assert.False(sma.OutSeries.IsElementVisibleByIndex(2));
            Assert.Equal(12, sma.GetByIndex(3), 10);
            Assert.Equal(18, sma[0], 10);
            Assert.Equal(17, sma[1], 10);
        }
    }
}
