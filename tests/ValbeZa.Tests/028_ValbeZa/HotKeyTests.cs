using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Tests.TradingManager;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.KeyboardManager
{
    public class HotKeyTests
    {
        /// <summary>
        /// F2 set as the trading category's Buy Market key: pressed on the main window with a chart in
        /// front (in the chart group that File > Create 'Chart' opens), it buys the chart's instrument on
        /// the simulation account at the current price.
        /// </summary>
        [Fact]
        public void HotKeyRunsItsCommandOnTheMainWindow()
        {
            ITradingPosition position = null;
            RunProgram(core =>
            {
                var instrument = new Instrument(core) { Symbol = "HKY", Name = "HKY", PointValue = 1 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                TradingManagerTests.ConnectPaper(core, instrument, 100);

                core.KeyboardManager.ChangeKeyAction(core.TradingManager.TradingKeyboardCategory, Keys.F2, (int)TradingActions.BuyMarket, "Buy Market", true);
                ((ValbeZa.GuiManager.FrmMainHost)core.GuiManager.MainWindow).CreateSingleTabChartGroup(instrument);
                Application.DoEvents();
                var key = Message.Create(core.GuiManager.MainWindow.Handle, 0x100, (IntPtr)Keys.F2, IntPtr.Zero);
                core.GuiManager.MainWindow.PreProcessMessage(ref key);
                position = core.TradingManager.GetOpenedPositions().SingleOrDefault();
            });

            Assert.NotNull(position);
            Assert.Equal(1, position.Quantity);
            Assert.Equal(100, position.EntryPrice, 6);
        }
    }
}
