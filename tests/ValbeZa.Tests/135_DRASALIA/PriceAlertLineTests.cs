using System;
using System.Drawing;
using DRASALIA;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.DRASALIA
{
    public class PriceAlertLineTests
    {
        /// <summary>
        /// A price alert's line shows its state: a waiting alert in the waiting line's blue, a fired one in a colour of its
        /// own, each with its price marked on the price axis.
        /// </summary>
        [Fact]
        public void FiredAlertsLineIsPaintedApartFromAWaitingOne()
        {
            using (var chart = new MarketChart { Size = new Size(400, 300) })
            {
                chart.ChartProperties = new MarketChartTests.ChartView { ShowCols = 40 };
                var data = new DataChart { Period = 60 };
                for (int i = 0; i < 100; i++)
                    data.Add(new CandleBar(new DateTime(2024, 1, 2, 9, 0, 0).AddMinutes(i), 100 + i, 101 + i, 99 + i, 100.5 + i));
                chart.MasterDataChart = data;
                ChartPanel panel = chart.AddPanel(1);
                panel.Objects.Add(data);
                chart.Draw2Image(false).Dispose();
                panel.Objects.Add(new ChartPriceAlert(170) { State = PriceAlertState.Waiting });
                panel.Objects.Add(new ChartPriceAlert(190) { State = PriceAlertState.Activated });

                using (Bitmap image = chart.Draw2Image(true))
                {
                    int x = panel.GetAxisRect().Right - 2;
                    Color waiting = image.GetPixel(x, Geometry.GetYByPrice(panel, 170));
                    Color fired = image.GetPixel(x, Geometry.GetYByPrice(panel, 190));
                    Assert.Equal(Color.Blue.ToArgb(), waiting.ToArgb());
                    Assert.NotEqual(Color.White.ToArgb(), fired.ToArgb());
                    Assert.NotEqual(waiting.ToArgb(), fired.ToArgb());
                }
            }
        }
    }
}
