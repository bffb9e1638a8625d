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
