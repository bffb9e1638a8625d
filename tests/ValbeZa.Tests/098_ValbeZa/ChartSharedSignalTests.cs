using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins.ZendaRia.Models;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartSharedSignalTests : ChartTestBase
    {
        /// <summary>
        /// The chart manager registers its signal provider with the community's sharing manager; a signal it parses
        /// for the chart's instrument and time frame shows on the open chart as an arrow at its time and price, and
        /// goes when the signal is dismissed. A signal for another time frame is not shown.
        /// </summary>
        [Fact]
        public void SharedSignalShowsOnItsChartAsAnArrowUntilDismissed()
        {
            var providers = new List<ISharedDataProvider>();
            var sharing = new Mock<ISharingManager>();
            sharing.Setup(s => s.RegisterProvider(It.IsAny<ISharedDataProvider>())).Callback<ISharedDataProvider>(providers.Add);
            sharing.Setup(s => s.GetSharedDataAsync(true, It.IsAny<IInstrument>(), It.IsAny<ITimeFrame>())).Returns(Task.FromResult(Enumerable.Empty<ISharedData>()));
            var community = new Mock<IZendaRiaManager>();
            community.Setup(m => m.SharingManager).Returns(sharing.Object);
            _core.Setup(c => c.ZendaRiaManager).Returns(community.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            manager.Load();
            var provider = providers.Single(p => p.GetSupportedMimeTypes().Contains(ZendaRiaMimeType.Signal));
            Assert.Null(provider.Parse(null, Mock.Of<IZendaRiaDocument>(d => d.MimeType == ZendaRiaMimeType.JPEG)));

            using (var chart = (IDisposable)OpenChart(manager))
            {
                var signal = provider.Parse(null, Signal(TimeFrame.Day1, 1));
                var other = provider.Parse(null, Signal(TimeFrame.Hour1, 2));
                sharing.Raise(s => s.NewSharedData += null, new SharedDataEventArgs(signal));
                sharing.Raise(s => s.NewSharedData += null, new SharedDataEventArgs(other));
                Application.DoEvents();

                var arrow = Assert.IsAssignableFrom<IArrowUp>(((IChart)chart).GetDrawObjects().Single());
                Assert.Equal(120, arrow.Y);
                Assert.Equal(new DateTime(2024, 1, 11), arrow.X);
                Assert.Equal(Color.Gold, arrow.Color);
                Assert.Equal("Breakout: Long @ 120", signal.ToString());

                sharing.Raise(s => s.SharedDataDismissed += null, new SharedDataEventArgs(signal));
                Application.DoEvents();
                Assert.Empty(((IChart)chart).GetDrawObjects());
            }
        }

        /// <summary>
        /// Share orders setup: the chart's post carries the trading setup of its working orders (symbol, time frame,
        /// orders), sent as JSON; its change description gives the entry order's price as it stands now.
        /// </summary>
        [Fact]
        public void OrdersSetupPostCarriesTheWorkingOrdersAndDescribesTheirChange()
        {
            var account = Mock.Of<IAccount>();
            var order = new Mock<ITradingOrder>();
            order.Setup(o => o.Id).Returns(7);
            order.Setup(o => o.Price).Returns(120);
            order.Setup(o => o.Quantity).Returns(3);
            var trading = new Mock<ITradingManager>();
            trading.Setup(t => t.GetAccount(_instrument)).Returns(account);
            trading.Setup(t => t.GetOpenedOrders(account, _instrument)).Returns(new[] { order.Object });
            trading.Setup(t => t.GetOrder(7)).Returns(order.Object);
            _core.Setup(c => c.TradingManager).Returns(trading.Object);
            _core.Setup(c => c.ZendaRiaDataService).Returns(new ZendaRiaDataService(_core.Object));
            var sn = new Mock<ISocialNetworksManager>();
            sn.Setup(m => m.PostCreator.GetPostForChart(It.IsAny<IChart>(), It.IsAny<IList<ITradingOrder>>(), true, false)).Returns(new SocialNetworkPost());
            _core.Setup(c => c.SnManager).Returns(sn.Object);

            using (var chart = (IDisposable)OpenChart())
            {
                var setup = Assert.IsType<ValbeZa.ChartManager.ZendaRia.SharedContentModels.TradingSetupSharedContent>(((IChart)chart).GetChartPostWithOrdersSetup(false).Document);
                Assert.Equal("TEST_Day_TradingSetup", setup.GetName());
                Assert.Equal(new[] { 7 }, setup.OrderIds);
                var sent = Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(setup.Serialize(_core.Object)));
                Assert.Equal(7, (int)sent["orders"][0]["orderId"]);
                Assert.Equal("TEST", (string)sent["symbol"]);
                order.Setup(o => o.Price).Returns(121);
                Assert.Equal("Entry: 121", setup.GetDescriptionOfChanges(_core.Object, setup));
            }
        }

        private IZendaRiaSignal Signal(ITimeFrame timeFrame, long id)
        {
            return Mock.Of<IZendaRiaSignal>(s => s.MimeType == ZendaRiaMimeType.Signal && s.Name == "Breakout" &&
                s.Instrument == _instrument && s.TimeFrame == timeFrame && s.Direction == SignalType.Long &&
                s.Price == 120 && s.Color == Color.Gold && s.Id == id &&
                s.Timestamp == new DateTime(2024, 1, 11, 0, 0, 0, DateTimeKind.Local));
        }
    }
}
