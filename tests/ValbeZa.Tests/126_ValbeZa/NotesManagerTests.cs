using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Notes;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Notes
{
    public class NotesManagerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "valbeza-notes-" + Guid.NewGuid().ToString("N"));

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
        /// The core creates the notes plug-in at the start; a note it stores for an instrument is in the notes
        /// database, and after a restart the notes window opened for that instrument shows it.
        /// </summary>
        [Fact]
        public void NoteIsReadBackForItsInstrumentAfterRestart()
        {
            var core = LoadCore();
            var instrument = new Instrument(core) { Symbol = "AAPL", Name = "Apple Inc.", InstrumentType = InstrumentType.Stock };
            core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            var other = new Instrument(core) { Symbol = "MSFT", Name = "Microsoft", InstrumentType = InstrumentType.Stock };
            core.InstrumentManager.SaveInstrument(other, null, default(ChangedInstrumentProperties));

            var manager = Assert.IsType<NotesManager>(core.GetPluginById(new Guid("33365087-E6B8-4516-982E-D917AA4790CB")));
            var store = typeof(NotesManager).GetMethod("GetNoteStore", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
            var note = Activator.CreateInstance(typeof(NotesManager).Assembly.GetType("NoteData.NoteEntry"), 1, instrument, new DateTime(2024, 3, 1, 9, 30, 0), "Earnings after the close");
            store.GetType().GetMethod("AddEntry").Invoke(store, new[] { note });

            var next = LoadCore();
            var restarted = (NotesManager)next.GetPluginById(manager.Id);
            foreach (var symbol in new[] { "AAPL", "MSFT" })
            {
                var state = new NotesWorkspaceItemState { InstrumentId = next.InstrumentManager.GetInstrument(symbol, InstrumentType.Stock).Id };
                using (var window = (Control)restarted.Restore(state, null))
                {
                    var rows = window.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().ToList();
                    if (symbol == "AAPL")
                    {
                        Assert.Equal("Earnings after the close", rows.Single().Cells[1].Value);
                        Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0), rows.Single().Cells[2].Value);
                    }
                    else
                        Assert.Empty(rows);
                }
            }
        }

        /// <summary>
        /// After an edited note is saved, a key press in the grid brings "The note was saved." four seconds later.
        /// </summary>
        [Fact]
        public void SavedNoteIsConfirmedAfterAKeyPress()
        {
            var core = LoadCore();
            var instrument = new Instrument(core) { Symbol = "AAPL", Name = "Apple Inc.", InstrumentType = InstrumentType.Stock };
            core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            var manager = (NotesManager)core.GetPluginById(new Guid("33365087-E6B8-4516-982E-D917AA4790CB"));
            var store = typeof(NotesManager).GetMethod("GetNoteStore", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
            store.GetType().GetMethod("AddEntry").Invoke(store, new[] { Activator.CreateInstance(typeof(NotesManager).Assembly.GetType("NoteData.NoteEntry"), 1, instrument, new DateTime(2024, 3, 1, 9, 30, 0), "Earnings") });

            string message = null;
            using (var form = new Form())
            {
                var window = (Control)manager.Restore(new NotesWorkspaceItemState { InstrumentId = instrument.Id }, null);
                form.Controls.Add(window);
                form.Show();
                var grid = window.Controls.OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows[0].Cells[1];
                grid.BeginEdit(false);
                grid.CurrentCell.Value = "Earnings moved";
                grid.EndEdit();
                GuiManager.GuiManagerTests.WhenShown(box =>
                {
                    // Mono's message box paints its text: it is read from the box's string fields.
                    message = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).FirstOrDefault(t => t != null && t.Contains("note"));
                    box.Close();
                });
                grid.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
                for (var end = DateTime.Now.AddSeconds(6); DateTime.Now < end && message == null; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
            }

            Assert.Equal("The note was saved.", message);
        }

        /// <summary>
        /// The notes window opened from File > Notes is kept with the workspace when the program closes and is
        /// open again at the next start.
        /// </summary>
        [Fact]
        public void NotesWindowOpensAgainAtTheNextStart()
        {
            GuiManager.GuiManagerTests.RunProgramIn(_root, core =>
                ((Form)core.GuiManager.MainWindow).MainMenuStrip.Items.OfType<ToolStripMenuItem>().First()
                    .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "Notes").PerformClick());

            var reopened = false;
            GuiManager.GuiManagerTests.RunProgramIn(_root, core =>
                reopened = ((ValbeZa.GuiManager.FrmMainHost)core.GuiManager.MainWindow).SubItems.Any(item => item.GetType().Name == "NotesControl"));
            Assert.True(reopened);
        }
    }
}
