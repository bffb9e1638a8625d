using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.AlertManager;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.AlertManager
{
    public class AdvancedAlertTests
    {
        /// <summary>
        /// The advanced alerts editor lists the manager's alerts, counts the active ones, and a click on a
        /// row's delete cell removes that alert from the manager.
        /// </summary>
        [Fact]
        public void EditorListsAlertsAndDeletesTheClickedOne()
        {
            var manager = new ValbeZa.AlertManager.AlertManager();
            manager.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = DateTime.Now.AddHours(1), Reason = "first", IsActive = true });
            manager.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = DateTime.Now.AddHours(2), Reason = "second", IsActive = true });
            using (var form = new Form())
            {
                var editor = new CtlAdvancedAlert(manager);
                form.Controls.Add(editor);
                form.Show();
                var grid = (DataGridView)editor.Controls.Find("dataGridViewAlerts", true)[0];
                Assert.Equal(new[] { "first", "second" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray());
                Assert.Equal("2 active alert(s)", editor.Controls.Find("textBoxStatus", true)[0].Text);

                typeof(CtlAdvancedAlert).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(editor, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["columnDelete"].Index, 0) });
                Assert.Equal(new[] { "second" }, manager.Alerts.Select(a => a.Message).ToArray());
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("1 active alert(s)", editor.Controls.Find("textBoxStatus", true)[0].Text);
            }
        }
    }
}
