using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DRASALIA;
using Moq;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartBandFillTests : ChartTestBase
    {
        /// <summary>
        /// A Bollinger on a chart fills nothing between its bands until a fill colour is picked in its property grid;
        /// the colour picked (Middle&amp;Upper) and the transparency come back with the workspace's saved XML, and the
        /// restored chart fills that area at that alpha while the area of the colour left empty stays as it was.
        /// </summary>
        [Fact]
        public void BandFillPickedInTheGridIsPaintedAfterTheWorkspaceIsRestored()
        {
            var api = new Mock<IApiManager>();
            api.Setup(a => a.TASerializator).Returns(new ValbeZa.API.TASerializator(_core.Object));
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            var chart = OpenChart(manager);
            var bollinger = new Bollinger { Period = 5, NumStdDev = 2 };
            chart.AddIndicator(bollinger);
            // Half-way between bars 20 and 21 (where no candle stands): half-way between the middle band and each
            // outer band, and well under the bands.
            double upper = (bollinger.Upper.GetByIndex(20) + bollinger.Upper.GetByIndex(21)) / 2;
            double middle = (bollinger.Middle.GetByIndex(20) + bollinger.Middle.GetByIndex(21)) / 2;
            double lower = (bollinger.Lower.GetByIndex(20) + bollinger.Lower.GetByIndex(21)) / 2;
            var xml = new XmlSerializer(typeof(BaseWorkspaceItemState), BaseWorkspaceItemState.RegisteredTypes);
            var saved = new StringWriter();
            Color aboveMiddle, belowMiddle, underBands;
            int x;
            using ((IDisposable)chart)
            using (var image = (Bitmap)chart.Draw2Image(false, false))
            {
                var main = Market(chart).MainPanel;
                x = (int)((Market(chart).Projection.CoordForValue(20) + Market(chart).Projection.CoordForValue(21)) / 2);
                aboveMiddle = image.GetPixel(x, Geometry.GetYByPrice(main, (upper + middle) / 2));
                belowMiddle = image.GetPixel(x, Geometry.GetYByPrice(main, (middle + lower) / 2));
                underBands = image.GetPixel(x, Geometry.GetYByPrice(main, lower - 10));
                Assert.Equal(underBands, aboveMiddle);
                Assert.Equal(underBands, belowMiddle);

                var grid = TypeDescriptor.GetProperties(bollinger);
                grid["UpperMiddleBandsColor"].SetValue(bollinger, Color.Red);
                grid["Transparency"].SetValue(bollinger, 40m);
                xml.Serialize(saved, manager.SavePluginWorkspaceState(new Dictionary<IWorkspaceItem, WorkspaceItemState>()));
            }

            manager.RestorePluginState((BaseWorkspaceItemState)xml.Deserialize(new StringReader(saved.ToString())), new Dictionary<int, IWorkspaceItem>());

            var restored = manager.AllCharts.Single();
            for (var wait = DateTime.Now.AddSeconds(20); restored.Bars == null && DateTime.Now < wait; Thread.Sleep(10))
                Application.DoEvents();
            ((Control)restored).Size = new Size(600, 400);
            restored.Zoom(30);
            using ((IDisposable)restored)
            using (var image = (Bitmap)restored.Draw2Image(false, false))
            {
                var main = Market(restored).MainPanel;
                // Red at alpha 102 (40%) over what stood there.
                var filled = image.GetPixel(x, Geometry.GetYByPrice(main, (upper + middle) / 2));
                Func<int, int, int> blend = (fill, under) => (fill * 102 + under * (255 - 102)) / 255;
                Assert.InRange(filled.R, blend(255, aboveMiddle.R) - 2, blend(255, aboveMiddle.R) + 2);
                Assert.InRange(filled.G, blend(0, aboveMiddle.G) - 2, blend(0, aboveMiddle.G) + 2);
                Assert.Equal(belowMiddle, image.GetPixel(x, Geometry.GetYByPrice(main, (middle + lower) / 2)));
            }
        }
    }
}
