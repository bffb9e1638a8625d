using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.AccountManager.Controls.AccountRequest;
using ValbeZa.Plugins.Configuration;
using Xunit;

namespace ValbeZa.Tests.AccountManager
{
    public class WorkspaceSelectorTests
    {
        /// <summary>
        /// The broker workspace picker lists the workspaces; picking one shows its name and keeps it as the
        /// choice when OK closes the window.
        /// </summary>
        [Fact]
        public void PickedWorkspaceIsShownAndKept()
        {
            // No picture server runs here: the previews' downloads fail and the picture stays empty.
            const string preview = "http://127.0.0.1:9/preview.png";
            var workspaces = new[]
            {
                new ValbeZaBrokerWorkspaceConfiguration { Name = "Futures", Preview = preview },
                new ValbeZaBrokerWorkspaceConfiguration { Name = "Stocks", Preview = preview }
            };

            using (var form = new Form())
            {
                form.Show();
                var selector = new CtlWorkspaceSelector(workspaces);
                form.Controls.Add(selector);
                var list = selector.Controls.Find("list", true).OfType<ListBox>().Single();
                var picture = selector.Controls.Find("pictureBox1", true).OfType<PictureBox>().Single();
                for (var i = 0; i < 100; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                    if (list.Items.Count < 2)
                        continue;
                    list.SelectedIndex = list.SelectedIndex == 1 ? 0 : 1;
                    if (list.SelectedIndex == 0)
                        break;
                }

                Assert.Same(workspaces[0], selector.SelectedWorkspace);
                Assert.Equal("Futures", selector.Controls.Find("label1", true).Single().Text);
                Assert.Null(picture.Image);
                var ok = selector.Controls.Find("ok", true).OfType<Button>().Single();
                Assert.True(ok.Enabled);
                ok.PerformClick();
                Assert.False(form.Visible);
            }
        }
    }
}
