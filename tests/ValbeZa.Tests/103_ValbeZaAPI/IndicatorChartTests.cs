using System;
using System.Drawing;
using Moq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class IndicatorChartTests
    {
        /// <summary>
        /// An indicator that spaces its own painting by the bars its chart shows (the Ichimoku cloud, turned on in its
        /// settings) paints over the chart's width.
        /// </summary>
        [Fact]
        public void IchimokuCloudIsPaintedAcrossTheBarsItsChartShows()
        {
            var store = new BarStore(null, TimeFrame.Day1);
            for (int i = 0; i < 100; i++)
                store.Add(new Bar(new DateTime(2026, 1, 1).AddDays(i), 100 + i, 102 + i, 98 + i, 101 + i, 10));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var chart = new Mock<IChart>();
            chart.Setup(c => c.BarsVisible).Returns(100);
            var cloud = new IchimokuCloud { ShowCloud = true, CloudColorUp = Color.Green, CloudColorDown = Color.Red, MultiBars = multiBars };
            cloud.SetChart(chart.Object, 0);
            cloud.Update();

            using (var bitmap = new Bitmap(400, 200))
            {
                using (var g = Graphics.FromImage(bitmap))
                    cloud.OnPaint(g, new Rectangle(0, 0, 400, 200), 90, 210);
                int painted = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        painted += bitmap.GetPixel(x, y).A != 0 ? 1 : 0;
                Assert.True(painted > 0);
            }
        }
    }
}
