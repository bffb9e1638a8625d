using System.Linq;
using System.Windows.Forms;
using ValbeZa.GuiManager;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class MainMenuWindowsTests
    {
        /// <summary>
        /// File > Time and Sales and File > Instrument Notes ask for an instrument and open a document on it in the
        /// main window: the time and sales of the DOM manager and the notes of the instrument.
        /// </summary>
        [Fact]
        public void TimeAndSalesAndInstrumentNotesOpenOnThePickedInstrument()
        {
            string timeSales = null, notes = null;
            RunProgram(core =>
            {
                core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                var main = (FrmMainHost)core.GuiManager.MainWindow;
                var file = (ToolStripMenuItem)main.MainMenuStrip.Items[0];
                foreach (var name in new[] { MainMenuItems.MenuTimesAndSales.ToString(), "InstrumentNotes" })
                {
                    WhenShown(window => Descendants(window).OfType<Button>().Single(b => b.Name == "buttonOk").PerformClick());
                    file.DropDownItems[name].PerformClick();
                }
                timeSales = Descendants(main).OfType<ITimeSalesControl>().Single().Instrument?.Symbol;
                var notesControl = main.SubItems.Single(item => item.GetType().Name == "NotesControl");
                notes = ((ValbeZa.Notes.NotesWorkspaceItemState)notesControl.Save(null)).Instrument?.Symbol;
            });

            Assert.Equal("AAA", timeSales);
            Assert.Equal("AAA", notes);
        }
    }
}
