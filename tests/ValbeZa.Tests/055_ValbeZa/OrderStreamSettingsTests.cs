using System;
using System.ComponentModel;
using System.Drawing;
using ValbeZa.OrderStream;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.OrderStream
{
    public class OrderStreamSettingsTests
    {
        /// <summary>
        /// The indicator dialog edits the footprint in a property grid: turning off "Fill cells of bars by
        /// color" there leaves the cells unfilled.
        /// </summary>
        [Fact]
        public void FillCellsSettingEditedInTheGridTurnsTheCellFillOff()
        {
            var instrument = new Instrument((ICore)null) { Symbol = "NQOF", Name = "NQOF", InstrumentType = InstrumentType.Future, NativeTickSize = 0.25 };
            var manager = OrderStreamManager.Instance;
            manager.GetData(instrument, typeof(TimeOrderStreamBarBuilder), 2, 0, VolumeBarsType.AskBidVolume, 0);
            var t0 = new DateTime(2026, 12, 2, 10, 0, 10);
            manager.OnLevel1(new Level1Quote(instrument, 100.25, 100.0, 100.0, 5, 5, 0, t0, Exchanges.Cme, Level1Quote.UpdateType.Ask, t0.Date, true));
            manager.OnTimeSales(new DatafeedTimeSalesInfo(instrument, t0, 100.25, 10, Exchanges.Cme));

            var store = new BarStore(instrument, TimeFrame.Minute1);
            store.Add(new Bar(t0.Date.AddHours(10), 100, 101, 99, 100, 10));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var footprint = new ValbeZa.OrderStream.Indicators.OrderStream { QuotesPerLevel = 2, BarsType = VolumeBarsType.AskBidVolume, MultiBars = multiBars };
            footprint.Update();

            Color Painted()
            {
                using (var bitmap = new Bitmap(200, 100))
                using (var g = Graphics.FromImage(bitmap))
                {
                    footprint.OnPaint(g, new Rectangle(0, 0, 200, 100), 99.5, 101);
                    return bitmap.GetPixel(150, 60);
                }
            }
            Assert.Equal(footprint.GrowColor.ToArgb(), Painted().ToArgb());
            TypeDescriptor.GetProperties(footprint)["ColorizeCells"].SetValue(footprint, false);
            Assert.Equal(0, Painted().ToArgb());
        }
    }
}
