using System.Linq;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.Plugins
{
    public class PluginStateTests
    {
        /// <summary>
        /// The core's steps give each plug-in its state: loaded while the program runs, unloaded once the
        /// main window has closed, and the GUI manager counts itself invalid from the shutdown on.
        /// </summary>
        [Fact]
        public void PluginsAreLoadedWhileTheProgramRunsAndUnloadedAfter()
        {
            IPlugin tradingManager = null;
            IGuiManager guiManager = null;
            PluginState running = PluginState.PreInit;
            bool invalidWhileRunning = true;
            RunProgram(core =>
            {
                tradingManager = (IPlugin)core.TradingManager;
                guiManager = core.GuiManager;
                running = tradingManager.State;
                invalidWhileRunning = guiManager.IsInvalid;
            });

            Assert.Equal(PluginState.Loaded, running);
            Assert.False(invalidWhileRunning);
            Assert.Equal(PluginState.Unloaded, tradingManager.State);
            Assert.True(((IPlugin)guiManager).State >= PluginState.PreUnloaded);
        }
    }
}
