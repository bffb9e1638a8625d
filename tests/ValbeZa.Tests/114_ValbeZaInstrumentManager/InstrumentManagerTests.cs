using System;
using System.IO;
using System.Linq;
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

        private ACore LoadCore()
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(_root, "User"), "-d", Path.Combine(_root, "Data"), "-s" });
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

        private static UserControl CreateImportPanel(InstrumentManagerPlugin manager)
        {
            var type = typeof(InstrumentManagerPlugin).Assembly.GetType("ValbeZa.InstrumentManager.CtlInstrumentImport");
            return (UserControl)Activator.CreateInstance(type, new object[] { null, false, manager });
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks Create in a shown form and returns the text of the message box it shows, which is closed.
        /// </summary>
        private static string ClickCreate(UserControl import)
        {
            string text = null;
            using (var form = new Form())
            using (var timer = new Timer { Interval = 100 })
            {
                form.Controls.Add(import);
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
                Find<Button>(import, "buttonCreate").PerformClick();
                form.Controls.Remove(import);
            }

            return text;
        }
    }
}
