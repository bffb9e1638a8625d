using System;
using System.IO;
using System.Linq;
using System.Threading;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.AlertManager
{
    public class AlertManagerTests
    {
        /// <summary>
        /// The core loads the alert manager; a repeating time alert that is due fires and moves on by
        /// its iteration, a one-off one fires once; the alerts are saved and a manager loaded afterwards
        /// has them; a removed alert is the one removed.
        /// </summary>
        [Fact]
        public void DueTimeAlertsFireAndAreKept()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-alerts-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });
                var alerts = core.AlertManager;
                Assert.NotNull(alerts);

                var due = DateTime.Now.AddMinutes(-1);
                var hits = new System.Collections.Concurrent.ConcurrentQueue<IAlert>();
                alerts.Alert += (s, e) => { if (e.Action == AlertEventArgs.AlertAction.Hit) hits.Enqueue(e.Alert); };
                var hourly = alerts.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = due, Reason = "hourly", Iteration = 1, IterationType = IterationType.Hour, IsActive = true });
                var once = alerts.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = due, Reason = "once", IsActive = true });
                var later = alerts.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = DateTime.Now.AddDays(1), Reason = "later", IsActive = true });

                for (var i = 0; i < 50 && hits.Count < 2; i++)
                    Thread.Sleep(100);
                Thread.Sleep(1500);

                Assert.Equal(new[] { "hourly", "once" }, hits.Select(a => ((ITimeAlert)a).Reason).OrderBy(r => r).ToArray());
                Assert.Equal(due.AddHours(1), hourly.OccurrenceDateTime);

                alerts.RemoveTimeAlert(once);
                Assert.Equal(new[] { "hourly", "later" }, alerts.TimeAlerts.Select(a => a.Reason).ToArray());

                var loaded = new ValbeZa.AlertManager.AlertManager();
                loaded.Init(core);
                loaded.Load();
                Assert.Equal(new[] { due.AddHours(1), later.OccurrenceDateTime }, loaded.TimeAlerts.Select(a => a.OccurrenceDateTime).ToArray());
                loaded.Unload();
            }
        }
    }
}
