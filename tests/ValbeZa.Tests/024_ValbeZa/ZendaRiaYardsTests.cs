using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia.Controls.Groups;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaYardsTests
    {
        /// <summary>
        /// The yards grid, restored by the plug-in, loads the user's yards when shown; the stand-in refuses the list
        /// (nobody is signed in), so the grid stays empty and its paging comes back for another try.
        /// </summary>
        [Fact]
        public void RefusedYardsLeaveAnEmptyGridReadyForAnotherPage()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            using (new TestThreadContext())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var grid = (Control)((IPluginWorkspace)core.ZendaRiaManager).Restore(new ZendaRiaYardsWorkspaceState(), null);
                using (var form = new Form())
                {
                    form.Controls.Add(grid);
                    form.Show();
                    var paging = grid.Controls.OfType<PagingPanel>().Single();
                    Assert.False(paging.Enabled);
                    for (var until = DateTime.Now.AddSeconds(20); !paging.Enabled && DateTime.Now < until;)
                        Application.DoEvents();

                    Assert.True(paging.Enabled);
                    Assert.Empty(grid.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>());
                }
            }
        }
    }
}
