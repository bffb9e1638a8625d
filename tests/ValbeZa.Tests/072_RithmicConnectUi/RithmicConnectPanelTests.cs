using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValbeZa.Tests.Rithmic
{
    public class RithmicConnectPanelTests
    {
        /// <summary>
        /// Shown as the Add New Account dialog shows it, the panel's groups stack their label/field rows one under
        /// the other, each group no taller than its rows, so the options below them stay in the visible panel.
        /// </summary>
        [Fact]
        public void GroupsStackTheirRowsCompactly()
        {
            using (var form = new Form { Width = 480, Height = 420 })
            {
                var panel = (Control)new ValbeZa.Rithmic.DatafeedManager().CreateConnectParamsControl();
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();

                var groups = panel.Controls[0].Controls.OfType<GroupBox>().ToList();
                Assert.Equal(3, groups.Count);
                foreach (var table in groups.Select(g => g.Controls.OfType<TableLayoutPanel>().Single()))
                    Assert.True(table.Height < table.RowCount * 35, table.Parent.Text + ": " + table.Height);
                var options = panel.Controls[0].Controls.OfType<TableLayoutPanel>().Single();
                Assert.True(options.Bottom <= panel.Height, "options at " + options.Bounds);
            }
        }

        /// <summary>
        /// The Add New Account dialog's defaults select the first system, so a login and password are enough to accept it.
        /// </summary>
        [Fact]
        public void DefaultsSelectASystem()
        {
            var panel = new ValbeZa.Rithmic.DatafeedManager().CreateConnectParamsControl();
            panel.SetUpDefaults(new ValbeZa.Plugins.AccountConnection());
            foreach (var name in new[] { "userTextBox", "passwordTextBox" })
                ((Control)panel.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel)).Text = "x";
            Assert.True(panel.CheckIsValid());
        }
    }
}
