using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.AccountManager
{
    public class AccountManagerTests
    {
        /// <summary>
        /// A new account connection to the simulation account is kept in the user directory; the next start
        /// connects it again, and its account trades.
        /// </summary>
        [Fact]
        public void NewConnectionIsKeptAndConnectedAtTheNextStart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-accounts-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            var simulationId = new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810");

            var first = new ACore();
            first.Load(args);
            first.AccountManager.SaveNewConnection(new AccountConnection
            {
                ConnectionName = "Paper",
                DatafeedManager = (IDatafeedManager)first.GetPluginById(simulationId),
                DatafeedParameters = new DatafeedConnectParameters(),
                IsActiveBroker = true
            });

            var next = new ACore();
            next.Load(args);
            var connection = next.AccountManager.AccountConnections.Single();
            Assert.Equal("Paper", connection.ConnectionName);
            Assert.Same(next.GetPluginById(simulationId), connection.DatafeedManager);
            for (var i = 0; i < 50 && next.TradingManager.GetAccount("Paper") == null; i++)
                Thread.Sleep(100);
            Assert.True(next.TradingManager.CanTrade(null));
            Assert.Equal("Paper", next.TradingManager.GetAccount((IInstrument)null).Name);
        }
    

        /// <summary>
        /// Trading > Add New Account: the Name box follows the chosen datafeed until the user types a name of his own.
        /// </summary>
        [Fact]
        public void NewConnectionNameFollowsTheChosenDatafeed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-accounts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var type = core.AccountManager.GetType().Assembly.GetType("ValbeZa.AccountManager.FrmAccountConnectionCreate");
            using (var form = (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new object[] { core, core.AccountManager.AvailableDatafeedProviders, null, null }, null))
            {
                var datafeed = form.Controls.OfType<ComboBox>().Single();
                var name = form.Controls.OfType<TextBox>().Single();
                datafeed.SelectedIndex = 1;
                Assert.Equal(((IDatafeedManager)datafeed.SelectedItem).Name, name.Text);
                name.Text = "Mine";
                datafeed.SelectedIndex = 0;
                Assert.Equal("Mine", name.Text);
            }
        }

        /// <summary>
        /// A connect-parameters control taller than the dialog's panel is scrolled to whole: Tradier's order polling
        /// frequency, at the bottom of its control, can be reached, and its label leaves the box free.
        /// </summary>
        [Fact]
        public void TallConnectParamsControlScrollsToItsLastField()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-accounts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var type = core.AccountManager.GetType().Assembly.GetType("ValbeZa.AccountManager.FrmAccountConnectionCreate");
            var tradier = core.AccountManager.AvailableDatafeedProviders.Single(m => m.Name == "Tradier");
            using (var form = (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new object[] { core, core.AccountManager.AvailableDatafeedProviders, tradier, null }, null))
            {
                form.Show();
                Application.DoEvents();
                var panel = form.Controls.OfType<Panel>().Single(p => p.AutoScroll && !(p is FlowLayoutPanel));
                var frequency = panel.Controls.Find("textBoxTradierOrderPollingFrequencyMS", true).Single();
                var bottom = frequency.Bottom;
                for (var parent = frequency.Parent; parent != panel; parent = parent.Parent)
                    bottom += parent.Top;
                Assert.True(panel.DisplayRectangle.Height >= bottom, panel.DisplayRectangle.Height + " < " + bottom);
                Assert.DoesNotContain(frequency.Parent.Controls.Cast<Control>(), c => c != frequency && c.Bounds.IntersectsWith(frequency.Bounds));
            }
        }
    }
}
