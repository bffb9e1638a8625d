using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.Plugins;
using System.Reflection;
using System.Windows.Forms;
using EconomicCalendarControls;
using LoadRequests;
using Nevron.UI.WinForm.Controls;
using ValbeZa.FinancialCalendars;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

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

        /// <summary>
        /// A time alert set on an economic calendar's release fires in the session that set it, without a box (it asks for
        /// none; an alert that asks shows its message in one), and, kept as fired, not again after a restart.
        /// </summary>
        [Fact]
        public void CalendarTimeAlertFiresOnceAndABoxShowsWhenAsked()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-alerts-" + Guid.NewGuid().ToString("N"));
            File.WriteAllLines(root + ".csv", new[] { "EventId,Currency,Importance,Name,Time,Actual,Forecast,Previous,Unit",
                "1,USD,high,Payrolls," + DateTime.UtcNow.AddSeconds(5).ToString("s") + "Z,1,1,1,K" });
            var hits = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var boxes = new List<string>();
            var refired = true;
            using (var server = new CalendarServer.CalendarServer(root + ".csv"))
            {
                EconomicCalendarControl.Host = server.Address;
                RunProgramIn(root, core =>
                {
                    core.AlertManager.Alert += (s, e) => { if (e.Action == AlertEventArgs.AlertAction.Hit) hits.Enqueue(((ITimeAlert)e.Alert).Reason); };
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) => Application.OpenForms.OfType<NTaskDialog>().Where(f => f.Visible).ToList().ForEach(f => { boxes.Add(f.Content); f.Close(); });
                    timer.Start();
                    var boxed = core.AlertManager.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = DateTime.Now, Reason = "boxed", Is2ShowMessageBox = true, IsActive = true });
                    Pump(() => boxes.Count == 1);
                    core.AlertManager.RemoveTimeAlert(boxed);
                    using (var calendar = new EconomicCalendarControl(core))
                    {
                        calendar.CreateControl();
                        calendar.LoadData(new LoadRequest(CalendarPeriodType.Today));
                        Pump(() => calendar.IsOnceLoaded);
                        ((DataGridView)calendar.GetType().GetProperty("DataGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(calendar)).Rows[0].Selected = true;
                        calendar.GetType().GetMethod("CreateTimeAlertCommand_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calendar, new object[] { null, null });
                    }
                    Pump(() => hits.Count == 2);
                    timer.Dispose();
                });
                RunProgramIn(root, core =>
                {
                    Thread.Sleep(2000);
                    refired = core.AlertManager.TimeAlerts.Any(a => a.LastTriggerTime != default(DateTime));
                });
            }
            // The calendar's client keeps this stand-in's session token; the next stand-in issues another.
            typeof(EconomicCalendarControl).Assembly.GetType("Settings.HttpClientHelper").GetField("_cachedToken", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            Assert.Equal(new[] { "boxed", "USD Payrolls" }, hits.ToArray());
            Assert.Equal(new[] { "boxed" }, boxes);
            Assert.False(refired);
        }

        private static void Pump(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < until; Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>
        /// A price alert on the last price fires when a realtime quote crosses its price, not before,
        /// and only once.
        /// </summary>
        [Fact]
        public void PriceAlertFiresWhenTheLastPriceCrossesIt()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-alerts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var quotes = new ValbeZa.Tests.RealtimeManager.QuotesManager(core);
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };

            var hits = new List<IAlert>();
            core.AlertManager.Alert += (s, e) => { if (e.Action == AlertEventArgs.AlertAction.Hit) hits.Add(e.Alert); };
            var alert = core.AlertManager.AddPriceAlert(new PriceAlertParams { Instrument = instrument, Price = 102, TriggerOn = TriggerOnPriceType.Last, Reason = "above 102" });

            var feed = quotes.Datafeed;
            feed.Push(instrument, 101.25, DateTime.Now);
            feed.Push(instrument, 101.9, DateTime.Now);
            Assert.Empty(hits);
            feed.Push(instrument, 102.4, DateTime.Now);
            feed.Push(instrument, 101.0, DateTime.Now);
            feed.Push(instrument, 102.6, DateTime.Now);

            Assert.Same(alert, Assert.Single(hits));
            Assert.Equal(PriceAlertState.Activated, alert.State);

            // The price alerts panel the manager restores shows it; Delete on its row removes it.
            using (var panel = (System.Windows.Forms.Control)((IPluginWorkspace)core.AlertManager).Restore(new ValbeZa.AlertManager.PriceAlertsWorkspaceItemState(), null))
            {
                var handle = panel.Handle;
                var grid = panel.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                var row = grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single();
                Assert.Equal(new object[] { "Last", "above 102", PriceAlertState.Activated }, new[] { row.Cells["referenceCol"].FormattedValue, row.Cells["messageCol"].Value, row.Cells["triggerAtCol"].Value });
                row.Selected = true;
                panel.GetType().GetMethod("grdAlert_KeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { grid, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete) });
                Assert.Equal(0, grid.Rows.Count);
                Assert.Empty(core.AlertManager.PriceAlerts);
            }
        }

        /// <summary>
        /// The time alerts panel that the alert manager restores lists the alerts; a one-off alert's row goes when it
        /// fires, and the delete button removes its alert from the manager.
        /// </summary>
        [Fact]
        public void TimeAlertsPanelFollowsTheAlerts()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-alerts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var alerts = core.AlertManager;
            var daily = alerts.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = DateTime.Now.AddDays(1), Reason = "daily", Iteration = 1, IterationType = IterationType.Day, IsActive = true });
            alerts.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = DateTime.Now.AddSeconds(2), Reason = "once", IsActive = true });

            using (var panel = (System.Windows.Forms.Control)((IPluginWorkspace)alerts).Restore(new ValbeZa.AlertManager.TimeAlertsWorkspaceItemState(), null))
            {
                var handle = panel.Handle;
                var grid = panel.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                Func<string[]> messages = () => grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray();
                Assert.Equal(new[] { "daily", "once" }, messages());
                Assert.Equal("Day", grid.Rows[0].Cells[3].Value);

                for (var i = 0; i < 100 && messages().Length > 1; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(new[] { "daily" }, messages());

                panel.GetType().GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { grid, new System.Windows.Forms.DataGridViewCellEventArgs(grid.Columns.Count - 1, 0) });
                Assert.Empty(messages());
                Assert.DoesNotContain(daily, alerts.TimeAlerts);
            }
        }
    

        /// <summary>
        /// The time alerts panel's Add new opens the alert settings dialog and OK adds the alert as set there; its Settings
        /// edits the selected alert, a "once next day" repeat making it a one-off a day later.
        /// </summary>
        [Fact]
        public void TimeAlertDialogAddsAndEditsTheAlert()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-alerts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var time = DateTime.Today.AddDays(2).AddHours(9);
            using (var panel = (Control)((IPluginWorkspace)core.AlertManager).Restore(new ValbeZa.AlertManager.TimeAlertsWorkspaceItemState(), null))
            {
                var handle = panel.Handle;
                Func<string, object> command = name => panel.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                AnswerDialog(form =>
                {
                    Find<TextBox>(form, t => t.Location.Y == 72).Text = "lunch";
                    Find<DateTimePicker>(form, d => true).Value = time;
                    Find<NumericUpDown>(form, n => true).Value = 2;
                    Select(Find<ComboBox>(form, c => true), "Hour");
                });
                ((ToolStripItem)command("commandAddNew")).PerformClick();
                var alert = Assert.Single(core.AlertManager.TimeAlerts);
                Assert.Equal(Tuple.Create("lunch", time, 2, IterationType.Hour), Tuple.Create(alert.Reason, alert.OccurrenceDateTime, alert.Iteration, alert.IterationType));

                Find<DataGridView>(panel, g => true).Rows[0].Selected = true;
                AnswerDialog(form => Select(Find<ComboBox>(form, c => true), "OnceNextDay"));
                ((ToolStripItem)command("commandSettings")).PerformClick();
                Assert.Equal(Tuple.Create("lunch", time.AddDays(1), 0), Tuple.Create(alert.Reason, alert.OccurrenceDateTime, alert.Iteration));
            }
        }

        /// <summary>
        /// The price alert dialog the chart opens on an alert line (GuiHandler.ShowEditPriceAlert) edits its price, trigger and
        /// message; Cancel leaves it as it was.
        /// </summary>
        [Fact]
        public void PriceAlertDialogEditsTheAlert()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-alerts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var alert = core.AlertManager.AddPriceAlert(new PriceAlertParams { Instrument = new Instrument(core) { Symbol = "ABC" }, Price = 102, Reason = "a", IsActive = true });
            string trigger = null;
            AnswerDialog(form =>
            {
                trigger = Find<ComboBox>(form, c => true).Text;
                Find<NumericUpDown>(form, n => true).Value = 105.5m;
                Find<TextBox>(form, t => t.Text == "a").Text = "b";
                Select(Find<ComboBox>(form, c => true), "Bid");
            });
            core.AlertManager.GuiHandler.ShowEditPriceAlert(null, alert);
            Assert.Equal(Tuple.Create("Last", 105.5, TriggerOnPriceType.Bid, "b"), Tuple.Create(trigger, alert.Price, alert.TriggerOn, alert.Reason));

            AnswerDialog(form => Find<NumericUpDown>(form, n => true).Value = 90, DialogResult.Cancel);
            core.AlertManager.GuiHandler.ShowEditPriceAlert(null, alert);
            Assert.Equal(105.5, alert.Price);
        }

        /// <summary>
        /// Fills the next modal dialog once it shows, then presses its OK (or Cancel) button.
        /// </summary>
        private static void AnswerDialog(Action<Form> fill, DialogResult press = DialogResult.OK)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                fill(form);
                Find<Button>(form, b => b.DialogResult == press).PerformClick();
            };
            timer.Start();
        }

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                var found = control as T != null && match((T)control) ? (T)control : Find(control, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void Select(ComboBox box, string item)
        {
            box.SelectedItem = box.Items.Cast<object>().Single(i => Enum.GetName(i.GetType(), i) == item);
        }
    }
}
