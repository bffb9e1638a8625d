using System;
using System.IO;
using System.Linq;
using Moq;
using ValbeZa.CoreComponents.MobileNotifications;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Server.DataModels;
using ValmeTor.PreferenceManager;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class MobileNotificationsTests
    {
        /// <summary>
        /// Starts the mobile notifications manager on a core whose user directory holds the given notifier
        /// settings (an Android phone enabled beside them); the caller sets up the core's other managers.
        /// </summary>
        private static Mock<IAlroniaMainService> StartNotifications(string notifierSettings, Action<Mock<ICore>> setUp)
        {
            var userDirectory = Path.Combine(Path.GetTempPath(), "valbeza-mobile-notes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(userDirectory, "Config"));
            File.WriteAllText(Path.Combine(userDirectory, "Config", "Preferences.xml"),
                "<Preferences><MobileNotifiers>" + notifierSettings + "<Android><IsEnabled>true</IsEnabled><DeviceId>phone-1</DeviceId></Android></MobileNotifiers></Preferences>");
            var service = new Mock<IAlroniaMainService>();
            var core = new Mock<ICore>();
            core.Setup(c => c.GetUserDirectory()).Returns(userDirectory);
            core.Setup(c => c.TelteNor).Returns(service.Object);
            setUp(core);
            var preferences = new ValmeTorPreferenceManager();
            preferences.Init(core.Object);
            core.Setup(c => c.PreferenceManager).Returns(preferences);
            var notifications = new MobileNotificationsManager();
            notifications.Init(core.Object);
            notifications.Load();
            return service;
        }

        /// <summary>
        /// A new trade goes to the user's phone while the notifier settings take executions, and not once the
        /// user left them out.
        /// </summary>
        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void ATradeGoesToThePhoneOnlyWhileExecutionsAreChosen(bool executions, int sent)
        {
            var trading = new Mock<ITradingManager>();
            trading.Setup(t => t.GetRegisteredOrders(It.IsAny<IAccount>(), It.IsAny<IInstrument>())).Returns(Enumerable.Empty<ITradingOrder>());
            ICore core = null;
            var service = StartNotifications("<IsExecutions>" + (executions ? "true" : "false") + "</IsExecutions>",
                c => { c.Setup(x => x.TradingManager).Returns(trading.Object); core = c.Object; });
            var trade = new Mock<ITradingTrade>();
            trade.Setup(t => t.Instrument).Returns(new Instrument(core) { Symbol = "ABC" });

            trading.Raise(t => t.NewTrade += null, new TradeEventArgs(trade.Object, true));

            service.Verify(s => s.SendMobileNotification(It.IsAny<IMobileNotifierDesc>(), It.IsAny<MobileNotificationBodyTemplate>(),
                It.IsAny<DateTime?>(), It.IsAny<bool>(), It.IsAny<AsyncOperationResultHandler>()), Times.Exactly(sent));
        }

        /// <summary>A wholly filled order goes to the user's phone as an execution; a working one does not.</summary>
        [Fact]
        public void AFilledOrderGoesToThePhone()
        {
            var trading = new Mock<ITradingManager>();
            ICore core = null;
            var service = StartNotifications("", c => { c.Setup(x => x.TradingManager).Returns(trading.Object); core = c.Object; });
            var working = new Mock<ITradingOrder>();
            var filled = new Mock<ITradingOrder>();
            filled.Setup(o => o.IsFilled).Returns(true);
            filled.Setup(o => o.FilledQuantity).Returns(3);
            filled.Setup(o => o.Instrument).Returns(new Instrument(core) { Symbol = "ABC" });

            trading.Raise(t => t.OrderStateChanged += null, new OrderEventArgs(working.Object));
            trading.Raise(t => t.OrderStateChanged += null, new OrderEventArgs(filled.Object));

            service.Verify(s => s.SendMobileNotification(It.IsAny<IMobileNotifierDesc>(),
                It.Is<MobileNotificationBodyTemplate>(b => b.Body.StartsWith("ABC, ") && b.Body.Contains(", 3 @ ") && b.Title == "Order filled"),
                It.IsAny<DateTime?>(), It.IsAny<bool>(), It.IsAny<AsyncOperationResultHandler>()), Times.Once());
            service.Verify(s => s.SendMobileNotification(It.IsAny<IMobileNotifierDesc>(), It.IsAny<MobileNotificationBodyTemplate>(),
                It.IsAny<DateTime?>(), It.IsAny<bool>(), It.IsAny<AsyncOperationResultHandler>()), Times.Once());
        }

        /// <summary>
        /// With connection changes switched on, a datafeed that disconnects is sent to the phone with the
        /// connections left (none here).
        /// </summary>
        [Fact]
        public void ADisconnectedDatafeedGoesToThePhone()
        {
            var realtime = new Mock<IRealtimeManager>();
            realtime.Setup(r => r.ConnectedConnections).Returns(new IDatafeed[0]);
            var service = StartNotifications("<IsConnectionStatusChange>true</IsConnectionStatusChange>",
                c => c.Setup(x => x.RealtimeManager).Returns(realtime.Object));
            var datafeed = new Mock<IDatafeed>();
            datafeed.Setup(d => d.Name).Returns("Yahoo");

            realtime.Raise(r => r.ConnectionStatusChanged += null, new RealTimeManagerDatafeedConnectionStatusEventArgs(datafeed.Object, DatafeedConnectionStatus.Disconnected));

            service.Verify(s => s.SendMobileNotification(It.IsAny<IMobileNotifierDesc>(),
                It.Is<MobileNotificationBodyTemplate>(b => b.Title == "Yahoo: Disconnected" && b.Body == "No active connections"),
                It.IsAny<DateTime?>(), It.IsAny<bool>(), It.IsAny<AsyncOperationResultHandler>()), Times.Once());
        }
    }
}
