using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Tests.RealtimeManager;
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
        /// The options manager builds a master instrument's chain from the connected option datafeed's option
        /// parameters: one contract each, paired by expiry and strike (ascending), the day-3 expiries regular; the
        /// chain is cached and handed out again to a cached-only request.
        /// </summary>
        [Fact]
        public void OptionsManagerBuildsTheChainFromTheDatafeedsOptions()
        {
            var core = LoadCore();
            var quotes = new QuotesManager(core);
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            DateTime june = new DateTime(2025, 6, 3), july = new DateTime(2025, 7, 18);
            quotes.Datafeed.OptionParameters = new AvailableOptionsParameters(new[]
            {
                new OptionParameter(june, 110, OptionType.Call), new OptionParameter(june, 100, OptionType.Put),
                new OptionParameter(june, 100, OptionType.Call), new OptionParameter(july, 100, OptionType.Put)
            });
            var master = new Instrument(core) { Symbol = "ABC", InstrumentType = InstrumentType.Stock };
            var options = core.InstrumentManager.OptionsManager;

            Assert.Null(options.GetOptionChainAsync(master, true).Result);
            var chain = options.GetOptionChainAsync(master).Result;

            Assert.True(chain.IsValid);
            Assert.Equal(new[] { june }, chain.RegularExpiryList);
            Assert.Equal(new[] { 100d, 110d }, chain.GetStrikes(june));
            var pair = chain.Options[june][0];
            Assert.Equal(OptionType.Call, pair.CallOption.OptionInfo.OptionType);
            Assert.Equal(new object[] { "ABC", 100d, OptionType.Put }, new object[] { pair.PutOption.Symbol, pair.PutOption.OptionInfo.Strike, pair.PutOption.OptionInfo.OptionType });
            Assert.Null(chain.Options[july].Single().CallOption);
            Assert.Same(chain, options.GetOptionChainAsync(master, true).Result);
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
            Assert.Contains("Information", message);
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
        /// The import's Settings > Datafeed list names the datafeeds the symbols can be mapped to by their display
        /// names; its first entry, for no mapping, shows as it is.
        /// </summary>
        [Fact]
        public void DatafeedListShowsTheDatafeedsNames()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            using (var import = CreateImportPanel(manager))
            {
                var list = Find<ComboBox>(import, "comboBoxDataFeed");
                var feeds = list.Items.OfType<IDatafeedManager>().ToList();
                Assert.NotEmpty(feeds);
                Assert.Equal(feeds.Select(f => f.Name), feeds.Select(list.GetItemText));
                Assert.Equal(list.Items[0], list.GetItemText(list.Items[0]));
            }
        }

        /// <summary>
        /// A datafeed mapping that the manager adds stands on the instrument (routing by mapping sees it), also
        /// after a restart.
        /// </summary>
        [Fact]
        public void MappingsStandOnTheInstruments()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var feed = Guid.NewGuid();
            var instrument = new Instrument(manager.Core) { Symbol = "ES", InstrumentType = InstrumentType.Future, Margin = 500 };
            manager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            manager.AddInstrumentMapping(instrument, feed, "ESZ4");

            Assert.Equal("ESZ4", instrument.GetMappedSymbol(feed));
            Assert.Equal(500, instrument.GetMappedRawMargin(feed));
            var restarted = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            Assert.Equal("ESZ4", restarted.GetInstrument("ES", InstrumentType.Future).GetMapItem(feed)?.Symbol);
        }

        /// <summary>
        /// A datafeed's import puts its symbol on the instrument as a map item and saves the instrument: the
        /// manager finds it by that symbol of that datafeed, also after a restart.
        /// </summary>
        [Fact]
        public void SavedMapItemsFindTheInstrumentByTheDatafeedsSymbol()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var feed = Guid.NewGuid();
            var instrument = new Instrument(manager.Core) { Symbol = "EURUSD.LOCAL", InstrumentType = InstrumentType.Currency };
            instrument.InsertMapItem(new InstrumentMapItem(feed) { Symbol = "EURUSD", IsActive = true });
            manager.SaveInstrument(instrument, null, ChangedInstrumentProperties.All);

            Assert.Same(instrument, manager.GetInstrument("EURUSD", feed));
            var restarted = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            Assert.Equal("EURUSD.LOCAL", restarted.GetInstrument("EURUSD", feed)?.Symbol);
            Assert.Null(restarted.GetInstrument("EURUSD", Guid.NewGuid()));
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
                    // Mono's message box draws its text itself and keeps it in a field, its icon's kind in another.
                    text = string.Join("\n", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string) || f.Name == "alert_type").Select(f => "" + f.GetValue(box)));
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

        /// <summary>
        /// File > Futures Expiration Calendar and the roll-over of passed futures are behind the FuturesCalendar and
        /// FuturesRollover licence features: on the demo licence the calendar is refused and a passed future stays.
        /// </summary>
        [Fact]
        public void FuturesCalendarAndRolloverStayBehindTheirLicenceFeatures()
        {
            var core = LoadCore();
            var manager = (InstrumentManagerPlugin)core.InstrumentManager;
            var passed = DateTime.Now.AddDays(-2);
            var future = SaveFuture(manager, "CL", passed, InstrumentExpiryMode.Month);

            Assert.False(core.FeatureManager.IsFeatureAvailable("FuturesCalendar"));
            Assert.Contains("FuturesCalendar", Assert.Throws<InvalidOperationException>(() => manager.CreateFuturesExpirationCalendar()).Message);
            manager.GetAndUpdateAllActiveContinuousExpiryDates().Wait();
            Assert.Equal(passed, manager.GetInstrument(future.Id).Expiry);
        }

        /// <summary>
        /// The manager lists this year's expiries of each future by its expiry rule (the weekday and time of its
        /// expiry, near its day of the month), the calendar's months and what a future's next expiry is taken from;
        /// a future set by hand lists its one expiry, and one without an expiry none.
        /// </summary>
        [Fact]
        public void ListsThisYearsExpiriesOfEachFutureByItsRule()
        {
            var manager = (InstrumentManagerPlugin)LoadCore().InstrumentManager;
            var year = DateTime.Today.Year;
            var march = new DateTime(year, 3, 15);
            while (march.DayOfWeek != DayOfWeek.Friday)
                march = march.AddDays(1);
            var monthly = SaveFuture(manager, "ES", march.AddHours(15.5), InstrumentExpiryMode.Month);
            var manual = SaveFuture(manager, "GC", new DateTime(year, 8, 27, 13, 0, 0), InstrumentExpiryMode.Manually);
            SaveFuture(manager, "NQ", default(DateTime), InstrumentExpiryMode.Month);

            var expiries = manager.FuturesExpiries.ToDictionary(e => e.GroupName, e => e.ThisYearExpiryDates.Select(x => x.Expiry).ToList());
            Assert.Equal(new[] { "ES", "GC" }, expiries.Keys.OrderBy(k => k));
            var es = expiries["ES"];
            Assert.Equal(Enumerable.Range(1, 12), es.Select(d => d.Month));
            Assert.All(es, d => Assert.True(d.Year == year && d.DayOfWeek == DayOfWeek.Friday && d.TimeOfDay == new TimeSpan(15, 30, 0) && Math.Abs(d.Day - march.Day) <= 6));
            Assert.Contains(monthly.Expiry, es);
            Assert.Equal(new[] { manual.Expiry }, expiries["GC"]);
            Assert.Equal(es[5], monthly.GetNextExpiry(es[4]).Expiry);
        }
    }
}
