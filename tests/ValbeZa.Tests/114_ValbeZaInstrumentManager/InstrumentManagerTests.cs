using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;
using InstrumentManagerPlugin = ValbeZa.InstrumentManager.InstrumentManager;

namespace ValbeZa.Tests.InstrumentManager
{
    public class InstrumentManagerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "valbeza-instruments-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_root))
                Directory.Delete(_root, true);
        }

        private ACore LoadCore(params string[] args)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(_root, "User"), "-d", Path.Combine(_root, "Data"), "-s" }.Concat(args).ToArray());
            return core;
        }

        /// <summary>
        /// The core creates the instrument manager from ValbeZa.InstrumentManager.dll at the start and hands it
        /// out as ICore.InstrumentManager, with its database in the data directory.
        /// </summary>
        [Fact]
        public void CoreLoadsTheInstrumentManagerPlugin()
        {
            var core = LoadCore();

            var manager = Assert.IsType<InstrumentManagerPlugin>(core.InstrumentManager);
            Assert.Contains(manager, core.Plugins);
            Assert.Same(core, manager.Core);
            Assert.True(File.Exists(Path.Combine(_root, "Data", "Instruments.sdf")));
        }

        /// <summary>
        /// The import panel reads a CSV file of symbols and names, creates the instruments with the settings of
        /// its second tab and a list named after the file; the next start reads them back from the database.
        /// A faulty line stops the import and names its line.
        /// </summary>
        [Fact]
        public void ImportsInstrumentsFromCsvFile()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var file = Path.Combine(_root, "Tech.csv");
            File.WriteAllLines(file, new[] { "Symbol,Name", "AAPL,Apple Inc.", "", "MSFT;Microsoft", "IBM" });

            string message;
            using (var import = CreateImportPanel(manager))
            {
                Find<TextBox>(import, "textBoxImportFile").Text = file;
                Find<CheckBox>(import, "checkBoxCreateList").Checked = true;
                Find<NumericUpDown>(import, "numericPointValue").Value = 2;
                message = ClickCreate(import);
            }

            Assert.Contains("The instruments have been created.", message);
            var list = manager.GetInstrumentList("Tech");
            Assert.Equal(new[] { "AAPL", "MSFT", "IBM" }, list.Cast<Instrument>().Select(i => i.Symbol).ToArray());
            Assert.Equal("Microsoft", manager.GetInstrument("MSFT").Name);
            Assert.Equal("IBM", manager.GetInstrument("IBM").Name);

            var restarted = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var aapl = restarted.GetInstrument("AAPL", InstrumentType.Stock);
            Assert.Equal("Apple Inc.", aapl.Name);
            Assert.Equal(2, aapl.PointValue);
            Assert.Equal(3, restarted.GetInstruments("Tech").Count);

            File.WriteAllLines(file, new[] { "Symbol,Name", "BRK B,Berkshire" });
            using (var import = CreateImportPanel(restarted))
            {
                Find<TextBox>(import, "textBoxImportFile").Text = file;
                message = ClickCreate(import);
            }

            Assert.Contains("Line number 2", message);
            Assert.Null(restarted.GetInstrument("BRK B"));
        }

        /// <summary>
        /// The feedback panel sends the message and the instrument to the instrument service of the host that
        /// "-p ValbeZaServer=" names (here a listener on this machine); the service's failure is shown.
        /// </summary>
        [Fact]
        public void SendsInstrumentFeedbackToTheInstrumentService()
        {
            var port = 18000 + new Random().Next(1000);
            using (var listener = new System.Net.HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var received = System.Threading.Tasks.Task.Run(() =>
                {
                    var context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        var request = context.Request.Url.AbsolutePath + "\n" + reader.ReadToEnd();
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                        return request;
                    }
                });
                var manager = (InstrumentManagerPlugin)LoadCore("-p", "ValbeZaServer=127.0.0.1:" + port).InstrumentManager;
                var instrument = new Instrument(manager.Core) { Symbol = "AAPL", Name = "Apple Inc.", InstrumentType = InstrumentType.Stock };
                manager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));

                var type = typeof(InstrumentManagerPlugin).Assembly.GetType("ValbeZa.InstrumentManager.CtlInstrumentFeedback");
                string message;
                using (var feedback = (UserControl)Activator.CreateInstance(type, manager, instrument))
                {
                    Find<TextBox>(feedback, "messageTextBox").Text = "Wrong tick size";
                    message = Click(feedback, "SendButton", () => received.IsCompleted);
                }

                Assert.StartsWith("/v2.0/ValbeZaWebHost.svc/ValbeZaInstrumentsService\n", received.Result);
                Assert.Contains("SendInstrumentFeedback", received.Result);
                Assert.Contains("Wrong tick size", received.Result);
                Assert.Contains("AAPL", received.Result);
                Assert.Contains("An error occurred while sending feedback", message);
            }
        }

        private static UserControl CreateImportPanel(InstrumentManagerPlugin manager)
        {
            var type = typeof(InstrumentManagerPlugin).Assembly.GetType("ValbeZa.InstrumentManager.CtlInstrumentImport");
            return (UserControl)Activator.CreateInstance(type, new object[] { null, false, manager });
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true).Single();
        }

        private static string ClickCreate(UserControl import)
        {
            return Click(import, "buttonCreate", () => true);
        }

        /// <summary>
        /// Clicks the button in a shown form and returns the text of the message box it shows, which is closed.
        /// </summary>
        private static string Click(UserControl panel, string button, Func<bool> done)
        {
            string text = null;
            using (var form = new Form())
            using (var timer = new Timer { Interval = 100 })
            {
                form.Controls.Add(panel);
                form.Show();
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (box == null)
                        return;
                    // Mono's message box draws its text itself and keeps it in a field.
                    text = string.Join("\n", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                    box.Close();
                };
                timer.Start();
                Find<Button>(panel, button).PerformClick();
                var until = DateTime.Now.AddSeconds(30);
                while ((text == null || !done()) && DateTime.Now < until)
                    Application.DoEvents();
                form.Controls.Remove(panel);
            }

            return text;
        }

        private static Instrument SaveFuture(InstrumentManagerPlugin manager, string symbol, DateTime expiry, InstrumentExpiryMode mode)
        {
            var future = new Instrument(manager.Core) { Symbol = symbol, Name = symbol, InstrumentType = InstrumentType.Future, Expiry = expiry, ExpiryMode = mode };
            manager.SaveInstrument(future, null, default(ChangedInstrumentProperties));
            return future;
        }

        private static void PumpUntil(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The calendar lists the months of the future selected in the instrument manager, by its expiry rule (the
        /// weekday and time of its expiry), and marks the month it is at; Set expiry on another month puts the saved
        /// future at that month by hand, and the calendar then shows that one contract.
        /// </summary>
        [Fact]
        public void ListsTheMonthsOfTheSelectedFutureAndSetsItsExpiry()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var march = new DateTime(DateTime.Today.Year, 3, 15);
            while (march.DayOfWeek != DayOfWeek.Friday)
                march = march.AddDays(1);
            var future = SaveFuture(manager, "ES", march.AddHours(15.5), InstrumentExpiryMode.Month);

            using (var form = new Form())
            {
                var calendar = (Control)manager.CreateFuturesExpirationCalendar();
                form.Controls.Add(calendar);
                form.Show();
                Find<CheckBox>(calendar, "showExpiredCheckBox").Checked = true;
                manager.SelectInstrument(future);
                var grid = Find<DataGridView>(calendar, "dataGridView");
                PumpUntil(() => grid.Rows.Count == 12 && grid.Rows.Cast<DataGridViewRow>().All(r => r.Cells["Expires"].Value != null));

                var expiries = grid.Rows.Cast<DataGridViewRow>().Select(r => (DateTime)r.Cells["Expires"].Value).ToList();
                Assert.Equal(Enumerable.Range(1, 12), expiries.Select(d => d.Month).OrderBy(m => m));
                Assert.All(expiries, d => Assert.Equal(DayOfWeek.Friday, d.DayOfWeek));
                Assert.All(expiries, d => Assert.Equal(new TimeSpan(15, 30, 0), d.TimeOfDay));
                var current = grid.Rows.Cast<DataGridViewRow>().Single(r => r.DefaultCellStyle.BackColor == Color.FromArgb(0, 220, 255));
                Assert.Equal(future.Expiry, current.Cells["Expires"].Value);

                var showExpired = Find<CheckBox>(calendar, "showExpiredCheckBox");
                showExpired.Checked = false;
                Assert.Equal(expiries.Where(d => d >= DateTime.UtcNow.Date || d == future.Expiry).OrderBy(d => d),
                    grid.Rows.Cast<DataGridViewRow>().Select(r => (DateTime)r.Cells["Expires"].Value).OrderBy(d => d));
                showExpired.Checked = true;
                Find<Button>(calendar, "refreshButton").PerformClick();
                PumpUntil(() => grid.Rows.Count == 12);

                var june = grid.Rows.Cast<DataGridViewRow>().Single(r => ((DateTime)r.Cells["Expires"].Value).Month == 6);
                var juneExpiry = (DateTime)june.Cells["Expires"].Value;
                june.Selected = true;
                var menu = (ContextMenuStrip)calendar.GetType().GetField("PopUpMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(calendar);
                ((ToolStripMenuItem)menu.Items[0]).PerformClick();
                PumpUntil(() => grid.Rows.Count == 1);

                var saved = manager.GetInstrument(future.Id);
                Assert.Equal(juneExpiry, saved.Expiry);
                Assert.Equal(InstrumentExpiryMode.Manually, saved.ExpiryMode);
                Assert.Equal(juneExpiry, grid.Rows[0].Cells["Expires"].Value);
            }
        }

        /// <summary>
        /// A future that follows its expiry rule and whose expiry has passed rolls on to the next expiry by that
        /// rule; a future whose expiry was set by hand stays where it is.
        /// </summary>
        [Fact]
        public void RollsPassedFuturesOnToTheirNextExpiry()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var passed = DateTime.Now.AddDays(-2);
            var monthly = SaveFuture(manager, "CL", passed, InstrumentExpiryMode.Month);
            monthly.AutoRolloverContracts = true;
            var manual = SaveFuture(manager, "GC", passed, InstrumentExpiryMode.Manually);

            manager.GetAndUpdateAllActiveContinuousExpiryDates().Wait();

            var next = passed.AddMonths(1);
            Assert.Equal(new ExpiryCalendar(passed).GetExpiry(next.Year, next.Month, passed.Day), manager.GetInstrument(monthly.Id).Expiry);
            Assert.Equal(passed, manager.GetInstrument(manual.Id).Expiry);
        }
    }
}
