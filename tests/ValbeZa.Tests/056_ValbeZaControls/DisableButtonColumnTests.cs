using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Tests.TradingManager;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class DisableButtonColumnTests
    {
        private sealed class GrantedFeature : FeatureBase
        {
            public override string Name => "Trades";
            public override bool IsAvailable => true;
        }

        /// <summary>
        /// The trades panel, opened from the Trading menu after a buy on the simulation account: the trade has no
        /// snapshot, so its snapshot column shows the "Open" button greyed (a button's face, edges and grey text: many
        /// colours in the cell); the Total row hides the button and shows only its background and border.
        /// </summary>
        [Fact]
        public void TradesPanelShowsTheSnapshotButtonGreyedForATradeAndNoneInTheTotalRow()
        {
            int tradeColours = 0, totalColours = 0;
            RunProgram(core =>
            {
                core.FeatureManager.RegisterFeature(new GrantedFeature());
                var instrument = new Instrument(core) { Symbol = "SNP", Name = "SNP", PointValue = 1 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                TradingManagerTests.ConnectPaper(core, instrument, 100);
                core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);

                var trading = ((Form)core.GuiManager.MainWindow).MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Trading");
                trading.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == ValbeZa.TradingGui.Properties.Resources.TradingGui_msg4).PerformClick();
                Application.DoEvents();

                var grid = Application.OpenForms.Cast<Form>().SelectMany(Descendants).Where(c => c.GetType().Name == "CtlTrades")
                    .SelectMany(Descendants).OfType<AlroniaDataGridViewWithFooter>().Single(g => g.Visible);
                var column = grid.Columns["clmSnapShot"];
                grid.Columns.Cast<DataGridViewColumn>().Where(c => c != column && c.Index > 1).ToList().ForEach(c => c.Visible = false);
                var trade = grid.Rows.Cast<DataGridViewRow>().Single(r => !(r is AlroniaDataGridViewFooterRow) && !r.IsNewRow);
                Application.DoEvents();

                using (var bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                    tradeColours = Colours(bitmap, grid.GetCellDisplayRectangle(column.Index, trade.Index, false));
                    totalColours = Colours(bitmap, grid.GetCellDisplayRectangle(column.Index, grid.FooterRow.Index, false));
                }
            });

            Assert.True(tradeColours >= 4, $"{tradeColours} colours in the trade's snapshot cell");
            Assert.True(totalColours <= 2, $"{totalColours} colours in the Total row's snapshot cell");
        }

        /// <summary>The colours inside the cell, its border lines left aside.</summary>
        private static int Colours(Bitmap bitmap, Rectangle cell)
        {
            return Enumerable.Range(cell.Left + 1, cell.Width - 2)
                .SelectMany(x => Enumerable.Range(cell.Top + 1, cell.Height - 2).Select(y => bitmap.GetPixel(x, y).ToArgb()))
                .Distinct().Count();
        }
    }
}
