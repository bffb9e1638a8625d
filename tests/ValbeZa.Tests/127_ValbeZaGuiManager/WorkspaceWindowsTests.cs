using System;
using System.IO;
using System.Linq;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class WorkspaceWindowsTests
    {
        /// <summary>
        /// A DOM, a time and sales window and a time alerts panel open in the main window when the
        /// program closes open again at the next start, the first two on their instrument.
        /// </summary>
        [Fact]
        public void DomTimeSalesAndAlertPanelsOpenAgainAfterARestart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-windows-" + Guid.NewGuid().ToString("N"));
            string dom = null, timeSales = null;
            int alertPanels = 0;
            try
            {
                RunProgramIn(root, core =>
                {
                    core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                    var instrument = core.InstrumentManager.GetInstrument("AAA");
                    var domManager = core.Plugins.OfType<IDOMManager>().Single();
                    var pad = domManager.CreateTradingPad(Guid.NewGuid(), null, null);
                    pad.SetParameters(null, instrument, null);
                    core.GuiManager.HostManager.AddControl(pad, "DOM", "AAA");
                    var sales = domManager.CreateTimeSalesControl();
                    sales.Instrument = instrument;
                    core.GuiManager.HostManager.AddControl(sales, "Time and Sales", "AAA");
                    ((IPluginWorkspace)core.AlertManager).Restore(new ValbeZa.AlertManager.TimeAlertsWorkspaceItemState(), null);
                });
                RunProgramIn(root, core =>
                {
                    var controls = core.GuiManager.HostManager.RootControls.SelectMany(Descendants).ToList();
                    dom = controls.OfType<ValbeZa.DOM.DomTradingPad>().Single().Instrument?.Symbol;
                    timeSales = controls.OfType<ValbeZa.DOM.TimeSalesControl>().Single(c => !(c.Parent is ValbeZa.DOM.DomTradingPad)).Instrument?.Symbol;
                    alertPanels = controls.Count(c => c.GetType().Name == "TimeAlertsPanel");
                });
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }

            Assert.Equal("AAA", dom);
            Assert.Equal("AAA", timeSales);
            Assert.Equal(1, alertPanels);
        }
    }
}
