using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.TradingGui;
using Xunit;

namespace ValbeZa.Tests.ValbeZaTradingGui
{
    public class CtlOrdersLogTests
    {
        private sealed class LogSource : IExternalOrdersLogSource
        {
            public IEnumerable<OrdersLogRecord> Logs { get; set; }
        }

        [Fact]
        public void ShowsTheRecordsOfItsSourceUnderTheLocalizedHeaders()
        {
            using (var form = new Form())
            {
                var control = new CtlOrdersLog(true) { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();

                control.FillDgv(new LogSource
                {
                    Logs = new[]
                    {
                        new OrdersLogRecord { OrderNumber = "A-1", Quantity = 100 },
                        new OrdersLogRecord { OrderNumber = "A-2", Quantity = 5 }
                    }
                });

                var grid = control.Controls.OfType<DataGridView>().Single();
                Assert.Equal(new object[] { "A-1", "A-2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["column5"].Value).ToArray());
                Assert.Equal(5, grid.Rows[1].Cells["column12"].Value);
                Assert.Equal("Order Number", grid.Columns["column5"].HeaderText);
                Assert.Equal("Order Number", new ResourceManager(typeof(CtlOrdersLog)).GetString("column5.HeaderText"));
            }
        }

        [Fact]
        public void SavedStateRestoresTheCaptionSetting()
        {
            using (var control = new CtlOrdersLog { IsDefaultCaption = false })
            {
                var state = (OrdersLogWorkspaceItemState)control.Save(null);
                Assert.False(state.IsDefaultCaption);
                Assert.False(new CtlOrdersLog(state).IsDefaultCaption);
            }
        }
    }
}
