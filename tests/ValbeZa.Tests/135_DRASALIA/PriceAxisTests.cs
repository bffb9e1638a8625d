using System;
using System.Drawing;
using DRASALIA;
using Xunit;

namespace ValbeZa.Tests.DRASALIA
{
    public class PriceAxisTests
    {
        /// <summary>
        /// A price panel fewer pixels high than its prices (about 393 to 455 on 150 pixels) still labels its axis.
        /// </summary>
        [Fact]
        public void ShortPanelLabelsPricesAboveItsHeightInPixels()
        {
            using (var chart = new MarketChart { Size = new Size(400, 150) })
            {
                chart.ChartProperties = new MarketChartTests.ChartView { ShowCols = 40 };
                var data = new DataChart { Period = 60 };
                for (int i = 0; i < 20; i++)
                    data.Add(new CandleBar(new DateTime(2024, 1, 2, 9, 0, 0).AddMinutes(i), 393 + 3 * i, 395 + 3 * i, 393 + 3 * i, 395 + 3 * i));
                chart.MasterDataChart = data;
                chart.AddPanel(1).Objects.Add(data);
                using (Bitmap image = chart.Draw2Image(false))
                {
                    int dark = 0;
                    ChartPanel panel = chart.MainPanel;
                    for (int x = 0; x < image.Width; x++)
                        for (int y = panel.AbsoluteTop; y < panel.AbsoluteTop + panel.AbsoluteHeight; y++)
                        {
                            Color c = image.GetPixel(x, y);
                            if (c.R < 80 && c.G < 80 && c.B < 80)
                                dark++;
                        }
                    Assert.True(dark > 20, "dark pixels " + dark);
                }
            }
        }
    }
}
