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

namespace ValbeZa.Tests.ValmeTor
{
    public class MobileNotifiersTests
    {
        /// <summary>
        /// The phone given in the user's preferences gets the mobile notifications (the enabled notifier without a
        /// device gets none), and the notifiers' settings are written back with the preferences and read again.
        /// </summary>
        [Fact]
        public void ThePreferencesPhoneGetsTheNotificationsAndIsKeptWithThePreferences()
        {
            var userDirectory = Path.Combine(Path.GetTempPath(), "valbeza-mobile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(userDirectory, "Config"));
            File.WriteAllText(Path.Combine(userDirectory, "Config", "Preferences.xml"),
                "<Preferences><MobileNotifiers><IsPriceAlerts>false</IsPriceAlerts>" +
                "<Android><IsEnabled>true</IsEnabled><DeviceId>phone-1</DeviceId></Android></MobileNotifiers></Preferences>");
            var service = new Mock<IAlroniaMainService>();
            var core = new Mock<ICore>();
            core.Setup(c => c.GetUserDirectory()).Returns(userDirectory);
            core.Setup(c => c.TelteNor).Returns(service.Object);
            var preferences = new ValmeTorPreferenceManager();
            preferences.Init(core.Object);
            core.Setup(c => c.PreferenceManager).Returns(preferences);
            var notifications = new MobileNotificationsManager();
            notifications.Init(core.Object);

            notifications.SendNotification(new MobileNotificationBodyTemplate { Title = "Add", Body = "ABC" });

            service.Verify(s => s.SendMobileNotification(It.Is<IMobileNotifierDesc>(d => d.DeviceType == MobileDeviceType.Android && d.DeviceId == "phone-1"),
                It.IsAny<MobileNotificationBodyTemplate>(), null, true, null), Times.Once);
            service.Verify(s => s.SendMobileNotification(It.Is<IMobileNotifierDesc>(d => d.DeviceType == MobileDeviceType.iOS),
                It.IsAny<MobileNotificationBodyTemplate>(), It.IsAny<DateTime?>(), It.IsAny<bool>(), It.IsAny<AsyncOperationResultHandler>()), Times.Never);

            preferences.Unload();
            var restored = new ValmeTorPreferenceManager();
            restored.Init(core.Object);
            var settings = restored.MobileNotifiers;
            Assert.True(settings.IsAnyNotifierAvailable());
            Assert.False(settings.IsPriceAlerts);
            Assert.True(settings.IsExecutions);
            Assert.Equal(new[] { "", "phone-1" }, settings.Notifiers.Select(n => n.Target.DeviceId ?? ""));
            Assert.All(settings.Notifiers, n => Assert.True(n.IsEnabled));
        }
    }
}
